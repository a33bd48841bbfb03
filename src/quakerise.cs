using UnityEngine;

/// <summary>
/// Once emelkedhet is set, raises the object at sebesseg units a second until it has risen magassag.
/// </summary>
[System.Serializable]
public class quakerise : MonoBehaviour {

	public bool emelkedhet;
	public float sebesseg = 2;
	public float magassag = 10;
	private float risen;

	public virtual void Update() {
		if (emelkedhet && risen < magassag) {
			float step = Mathf.Min(sebesseg * Time.deltaTime, magassag - risen);
			transform.position += Vector3.up * step;
			risen += step;
		}
	}
}
