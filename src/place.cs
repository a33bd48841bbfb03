/*
 * Finish place panel: finishzaszlo sets placenumber, Update then saves it once as the track's best
 * place if it is better, and OnGUI shows it with a MENU button that returns to the selecting
 * screen.
 */
using UnityEngine;

/// <summary>
/// Shows the player's finishing place once finishzaszlo sets it, keeps the best place of the race,
/// and leads back to the menus.
/// </summary>
[System.Serializable]
public class place : MonoBehaviour {

	public GUISkin TrakiSkin480;
	public GUISkin TrakiSkin800;
	public GUISkin TrakiSkin1024;
	public GUISkin TrakiSkin1280;
	public GUISkin TrakiSkin1920;
	public GUISkin TrakiSkin2560;
	public GUISkin TrakiSkin;
	public int placenumber;
	private int raceselected;
	private bool saved;

	public virtual void Start() {
		TrakiSkin = TrakiSkin480;
		if (Screen.width > 610) TrakiSkin = TrakiSkin800;
		if (Screen.width > 910) TrakiSkin = TrakiSkin1024;
		if (Screen.width > 1100) TrakiSkin = TrakiSkin1280;
		if (Screen.width > 1500) TrakiSkin = TrakiSkin1920;
		if (Screen.width > 2300) TrakiSkin = TrakiSkin2560;

		// The track number is read once at Start, so the best place is saved under the track that
		// was loaded.
		raceselected = PlayerPrefs.GetInt("raceselected");
	}

	public virtual void Update() {
		// A place of 0 means none has been set yet; saved keeps the check to one pass per race.
		if (placenumber > 0 && !saved) {
			int best = PlayerPrefs.GetInt("level" + raceselected + "bestpospos");
			// A lower place is better, and 0 means nothing is saved yet: with a saved best of 3
			// and a place of 2, 2 is stored.
			if (best == 0 || best > placenumber)
				PlayerPrefs.SetInt("level" + raceselected + "bestpospos", placenumber);
			saved = true;
		}
	}

	public virtual void OnGUI() {
		if (placenumber <= 0)
			return;
		GUI.skin = TrakiSkin;
		GUI.color = Color.white;
		GUI.Box(new Rect(Screen.width / 2 - Screen.width / 8, Screen.height / 8, Screen.width / 4, Screen.height / 8), "Place: " + placenumber);
		if (GUI.Button(new Rect(Screen.width / 2 - Screen.width / 8, Screen.height - Screen.height / 8 * 2, Screen.width / 4, Screen.height / 8), "MENU")) {
			// timeScale is reset to 1, in case it was changed, before the loading screen takes
			// over; that screen uses "racename" to know the next scene.
			Time.timeScale = 1;
			PlayerPrefs.SetString("racename", "selectingscreen");
			GameObject.Find("loadinghelper").GetComponent<loadinghelper>().loadingscreen.SetActive(true);
		}
	}
}
