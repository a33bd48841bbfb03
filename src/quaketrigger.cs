/*
 * Arms itself after a per-frame delay. When the player or an opponent tagged ellenfel1 to
 * ellenfel18 enters the trigger while it is armed, it rolls a chance to set emelkedhet on
 * quakeobject's quakerise and destroy magam. Every armed entry, hit or miss, disarms it and
 * restarts the delay.
 */
using System;
using UnityEngine;

[Serializable]
public class quaketrigger : MonoBehaviour
{
	public Transform quakeobject;

	public GameObject magam;

	public float veletlen1;

	public bool johetarenges;

	public int triggercounter;

	public virtual void Update()
	{
		// Counts frames, not seconds, so it is armed again from the 71st Update after each reset.
		triggercounter++;
		if ((triggercounter > 70))
		{
			johetarenges = true;
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if ((other.gameObject.CompareTag("Player") || other.gameObject.CompareTag("ellenfel1") || other.gameObject.CompareTag("ellenfel2") || other.gameObject.CompareTag("ellenfel3") || other.gameObject.CompareTag("ellenfel4") || other.gameObject.CompareTag("ellenfel5") || other.gameObject.CompareTag("ellenfel6") || other.gameObject.CompareTag("ellenfel7") || other.gameObject.CompareTag("ellenfel8") || other.gameObject.CompareTag("ellenfel9") || other.gameObject.CompareTag("ellenfel10") || other.gameObject.CompareTag("ellenfel11") || other.gameObject.CompareTag("ellenfel12") || other.gameObject.CompareTag("ellenfel13") || other.gameObject.CompareTag("ellenfel14") || other.gameObject.CompareTag("ellenfel15") || other.gameObject.CompareTag("ellenfel16") || other.gameObject.CompareTag("ellenfel17") || other.gameObject.CompareTag("ellenfel18")) && johetarenges)
		{
			// Range(0, 15f) is a float roll, so only values below 1 fire, about one entry in
			// fifteen.
			veletlen1 = UnityEngine.Random.Range(0, 15f);
			if (veletlen1 < 1f)
			{
				((quakerise)quakeobject.GetComponent(typeof(quakerise))).emelkedhet = true;
				UnityEngine.Object.DestroyObject(magam);
			}
			triggercounter = 0;
			johetarenges = false;
		}
	}
}
