using System;
using UnityEngine;

/// <summary>
/// Offroad variant: three slowed opponents plus the player, each with its own start target.
/// </summary>
[Serializable]
public class raceruleroffroad : MonoBehaviour
{
	public int playernumber = 1;

	private int minimumezekazautok;

	private int maximumezekazautok;

	public int ellenfelekszama;

	public GameObject[] players;

	public GameObject[] enemys;

	public Transform[] startpoz;

	public Transform[] starttarget;

	public virtual void Awake()
	{
		playernumber = PlayerPrefs.GetInt("vehicle");
		ellenfelekszama = 3;
		maximumezekazautok = enemys.Length;
		int num = 0;
		while ((num < ellenfelekszama))
		{
			// The bounds 0 and enemys.Length let every opponent be any of the prefabs.
			GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(enemys[UnityEngine.Random.Range(minimumezekazautok, maximumezekazautok)], startpoz[(num + 1)].transform.position, startpoz[(num + 1)].transform.rotation);
			gameObject.name = "ellenfel" + (num + 1);
			gameObject.tag = "ellenfel" + (num + 1);
			((enemi_traktors)gameObject.GetComponent(typeof(enemi_traktors))).target = starttarget[(num + 1)];
			((enemi_traktors)gameObject.GetComponent(typeof(enemi_traktors))).lastcheckpoint = starttarget[(num + 1)];
			((enemi_traktors)gameObject.GetComponent(typeof(enemi_traktors))).maxSpeed *= 0.65f;
			((enemi_traktors)gameObject.GetComponent(typeof(enemi_traktors))).atlagspeed *= 0.65f;
			((enemi_traktors)gameObject.GetComponent(typeof(enemi_traktors))).speed *= 0.65f;
			num++;
		}
		// startpoz and starttarget need ellenfelekszama + 1 entries, with index 0 for the player.
		GameObject gameObject2 = (GameObject)UnityEngine.Object.Instantiate(players[playernumber], startpoz[0].transform.position, startpoz[0].transform.rotation);
		gameObject2.name = "Player";
		((new_traki_control)gameObject2.GetComponent(typeof(new_traki_control))).target = starttarget[0];
		((new_traki_control)gameObject2.GetComponent(typeof(new_traki_control))).lastcheckpoint = starttarget[0];
	}
}
