/*
 * Spawns three opponents and the player for the offroad race, giving each its own start target and
 * cutting the opponents' speed values to 65 percent.
 */
using System;
using UnityEngine;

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
		// Opponents use startpoz and starttarget entries 1 to 3 and the player uses entry 0, so
		// both arrays need at least four items.
		ellenfelekszama = 3;
		maximumezekazautok = enemys.Length;
		int i = 0;
		while (i < ellenfelekszama)
		{
			// The bounds 0 and enemys.Length let every opponent be any of the prefabs.
			GameObject enemy = (GameObject)UnityEngine.Object.Instantiate(enemys[UnityEngine.Random.Range(minimumezekazautok, maximumezekazautok)], startpoz[i + 1].transform.position, startpoz[i + 1].transform.rotation);
			enemy.name = "ellenfel" + (i + 1);
			enemy.tag = "ellenfel" + (i + 1);
			((enemi_traktors)enemy.GetComponent(typeof(enemi_traktors))).target = starttarget[i + 1];
			((enemi_traktors)enemy.GetComponent(typeof(enemi_traktors))).lastcheckpoint = starttarget[i + 1];
			((enemi_traktors)enemy.GetComponent(typeof(enemi_traktors))).maxSpeed *= 0.65f;
			((enemi_traktors)enemy.GetComponent(typeof(enemi_traktors))).atlagspeed *= 0.65f;
			((enemi_traktors)enemy.GetComponent(typeof(enemi_traktors))).speed *= 0.65f;
			i++;
		}
		GameObject player = (GameObject)UnityEngine.Object.Instantiate(players[playernumber], startpoz[0].transform.position, startpoz[0].transform.rotation);
		// race_menu looks up the name Player to enable control.
		player.name = "Player";
		((new_traki_control)player.GetComponent(typeof(new_traki_control))).target = starttarget[0];
		((new_traki_control)player.GetComponent(typeof(new_traki_control))).lastcheckpoint = starttarget[0];
	}
}
