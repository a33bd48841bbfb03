using UnityEngine;

/// <summary>
/// Ends the countdown: releases the player and the opponents and shows the race HUD again.
/// </summary>
[System.Serializable]
public class go : MonoBehaviour {

	public race_menu racemenu;

	public virtual void Start() {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		GameObject player = GameObject.Find("Player");
		player.GetComponent<new_traki_control>().enabled = true;
		player.GetComponent<freeze>().release = true;
		for (int i = 1; i <= 5; i++) {
			GameObject ellenfel = GameObject.Find("ellenfel" + i);
			if (ellenfel != null)
				ellenfel.GetComponent<enemi_traktors>().enabled = true;
		}
		racemenu.guitop.SetActive(true);
		racemenu.guibottom.SetActive(true);
		racemenu.controls.SetActive(true);
	}
}
