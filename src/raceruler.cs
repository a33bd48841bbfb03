/*
 * Spawns the player and the opponents at race start. In the selectingscreen level it only places
 * the chosen vehicle at the startingpoz object and removes itself. Otherwise racetype calls
 * Szakasz1 or Szakasz2, which supply the spawn points and first target. Five random opponents and
 * the player vehicle are then created and aimed at that target.
 */
using System;
using UnityEngine;

[Serializable]
public class raceruler : MonoBehaviour
{
	public bool testsetup;

	public int playernumber = 1;

	public int racetype;

	public GameObject[] players;

	public GameObject[] enemys;

	private Transform[] startpoz;

	private Transform starttarget;

	public GameObject startpoz1;

	public GameObject startpoz2;

	public GameObject[] startzaszlo;

	public GameObject[] finishzaszlo;

	public virtual void Awake()
	{
		if ((!testsetup))
		{
			racetype = PlayerPrefs.GetInt("racetype");
		}
		// The return after Destroy(this) is what stops the rest of Awake, because Destroy takes
		// effect only later in the frame.
		if ((Application.loadedLevelName == "selectingscreen"))
		{
			playernumber = PlayerPrefs.GetInt("playerselectedvehicle");
			UnityEngine.Object.Instantiate(players[playernumber], GameObject.FindWithTag("startingpoz").transform.position, GameObject.FindWithTag("startingpoz").transform.rotation);
			UnityEngine.Object.Destroy(this);
			return;
		}
		playernumber = PlayerPrefs.GetInt("vehicle");
		if ((racetype == 1))
		{
			Szakasz1();
		}
		if ((racetype == 2))
		{
			Szakasz2();
		}
		int i = 0;
		// The player takes startpoz[0] and opponents take 1 to 5, so the start group needs at
		// least six points; the tags ellenfel1 to ellenfel5 are among those quaketrigger checks.
		while (i < 5)
		{
			GameObject enemy = (GameObject)UnityEngine.Object.Instantiate(enemys[UnityEngine.Random.Range(0, enemys.Length)], startpoz[i + 1].transform.position, startpoz[i + 1].transform.rotation);
			enemy.name = "ellenfel" + (i + 1);
			enemy.tag = "ellenfel" + (i + 1);
			((enemi_traktors)enemy.GetComponent(typeof(enemi_traktors))).target = starttarget;
			((enemi_traktors)enemy.GetComponent(typeof(enemi_traktors))).lastcheckpoint = starttarget;
			i++;
		}
		GameObject player = (GameObject)UnityEngine.Object.Instantiate(players[playernumber], startpoz[0].transform.position, startpoz[0].transform.rotation);
		// Named Player so race_menu can find it by name.
		player.name = "Player";
		((new_traki_control)player.GetComponent(typeof(new_traki_control))).target = starttarget;
		((new_traki_control)player.GetComponent(typeof(new_traki_control))).lastcheckpoint = starttarget;
	}

	public virtual void Update()
	{
	}

	public virtual void Szakasz1()
	{
		// Szakasz1 and Szakasz2 mirror each other: one keeps the start group and flags at index 0,
		// the other those at index 1, and each destroys the unused set.
		UnityEngine.Object.DestroyObject(startpoz2);
		startpoz = ((pozhelper)startpoz1.GetComponent(typeof(pozhelper))).poziciok;
		starttarget = ((pozhelper)startpoz1.GetComponent(typeof(pozhelper))).kezdetiitany;
		if ((startzaszlo[0] != null))
		{
			startzaszlo[0].SetActive(true);
		}
		if ((startzaszlo[1] != null))
		{
			UnityEngine.Object.DestroyObject(startzaszlo[1]);
		}
		if ((this.finishzaszlo[0] != null))
		{
			this.finishzaszlo[0].SetActive(true);
		}
		if ((this.finishzaszlo[1] != null))
		{
			UnityEngine.Object.DestroyObject(this.finishzaszlo[1]);
		}
	}

	public virtual void Szakasz2()
	{
		UnityEngine.Object.DestroyObject(startpoz1);
		startpoz = ((pozhelper)startpoz2.GetComponent(typeof(pozhelper))).poziciok;
		starttarget = ((pozhelper)startpoz2.GetComponent(typeof(pozhelper))).kezdetiitany;
		if ((startzaszlo[0] != null))
		{
			UnityEngine.Object.DestroyObject(startzaszlo[0]);
		}
		if ((startzaszlo[1] != null))
		{
			startzaszlo[1].SetActive(true);
		}
		if ((this.finishzaszlo[0] != null))
		{
			UnityEngine.Object.DestroyObject(this.finishzaszlo[0]);
		}
		if ((this.finishzaszlo[1] != null))
		{
			this.finishzaszlo[1].SetActive(true);
		}
	}
}
