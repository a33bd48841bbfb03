/*
 * Start picks a GUI skin by screen width. For the race number stored in raceselected, it saves
 * osszido as that race's highscore when it is lower than the stored value. Each OnGUI pass shows
 * the three lap times and the total through Korido.Ido. The MENU button resets the time scale,
 * sets racename and shows the loading screen.
 */
using UnityEngine;

/// <summary>
/// Race results: saves a better total time, shows the lap times and the total, and leads back to
/// the menus.
/// </summary>
[System.Serializable]
public class savehighscore : MonoBehaviour {

	public GUISkin TrakiSkin480;
	public GUISkin TrakiSkin800;
	public GUISkin TrakiSkin1024;
	public GUISkin TrakiSkin1280;
	public GUISkin TrakiSkin1920;
	public GUISkin TrakiSkin2560;
	public GUISkin TrakiSkin;
	public float korido1;
	public float korido2;
	public float korido3;
	public float osszido;
	private int raceselected;

	public virtual void Start() {
		// Each later test overrides the one before, so the widest threshold passed wins: a
		// 1024-pixel-wide screen passes 610 and 910 but not 1100, so it gets TrakiSkin1024.
		TrakiSkin = TrakiSkin480;
		if (Screen.width > 610) TrakiSkin = TrakiSkin800;
		if (Screen.width > 910) TrakiSkin = TrakiSkin1024;
		if (Screen.width > 1100) TrakiSkin = TrakiSkin1280;
		if (Screen.width > 1500) TrakiSkin = TrakiSkin1920;
		if (Screen.width > 2300) TrakiSkin = TrakiSkin2560;

		raceselected = PlayerPrefs.GetInt("raceselected");
		if (osszido < PlayerPrefs.GetFloat("race" + raceselected + "highscore"))
			PlayerPrefs.SetFloat("race" + raceselected + "highscore", osszido);
	}

	public virtual void OnGUI() {
		GUI.skin = TrakiSkin;
		GUI.color = Color.white;
		GUI.Box(new Rect(Screen.width / 4, Screen.height / 8, Screen.width / 2, Screen.height / 2),
			"Lap 1: " + Korido.Ido(korido1) + "\nLap 2: " + Korido.Ido(korido2) + "\nLap 3: " + Korido.Ido(korido3) + "\nTotal: " + Korido.Ido(osszido));
		if (GUI.Button(new Rect(Screen.width / 2 - Screen.width / 8, Screen.height - Screen.height / 8 * 2, Screen.width / 4, Screen.height / 8), "MENU")) {
			Time.timeScale = 1;
			PlayerPrefs.SetString("racename", "selectingscreen");
			GameObject.Find("loadinghelper").GetComponent<loadinghelper>().loadingscreen.SetActive(true);
		}
	}
}
