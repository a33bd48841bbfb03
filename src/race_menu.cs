/*
 * Runs the pre-race screen: it keeps the race HUD hidden, may ask whether to show a tutorial, and
 * waits for Start, Back or Escape. Awake gets the tutorial and loading screen from helper
 * components, may start music and reads the tutorial setting; Start then finds the HUD objects by
 * name. On Start, OnGUI hands the camera to SmoothFollow and launches the race through
 * countdownstarter, or in the offroad level by enabling the player and opponents directly.
 */
using System;
using UnityEngine;

[Serializable]
public class race_menu : MonoBehaviour
{
    /*--------------TRAKI SKIN--------------*/

    public GUISkin TrakiSkin480;
    public GUISkin TrakiSkin800;
    public GUISkin TrakiSkin1024;
    public GUISkin TrakiSkin1280;
    public GUISkin TrakiSkin1920;
    public GUISkin TrakiSkin2560;
    public GUISkin TrakiSkin;

    /*--------------END TRAKI SKIN--------------*/

    public AudioClip[] myMusic;

	public GameObject kamera1;

	public bool startbubbonvisible = true;

	public bool restartmusic;

	public GameObject countdownstarter;

	public GameObject loadingobject;

	public GameObject guitop;

	public GameObject guibottom;

	public GameObject controls;

	public bool tutorialquestion;

	public GUIText tutortext;

	public GameObject tutorial;

	public virtual void Start()
	{
        /*--------------TRAKI SKIN--------------*/

        TrakiSkin = TrakiSkin480;

        if (Screen.width > 610)
            TrakiSkin = TrakiSkin800;

        if (Screen.width > 910)
            TrakiSkin = TrakiSkin1024;

        if (Screen.width > 1100)
            TrakiSkin = TrakiSkin1280;

        if (Screen.width > 1500)
            TrakiSkin = TrakiSkin1920;

        if (Screen.width > 2300)
            TrakiSkin = TrakiSkin2560;

        /*--------------END TRAKI SKIN--------------*/

        guitop = GameObject.Find("GUI_top");
		guibottom = GameObject.Find("GUI_bottom");
		controls = GameObject.Find("controllcontroller");
		tutortext = (GUIText)GameObject.Find("tutorialtext").GetComponent(typeof(GUIText));
	}

	public virtual void Awake()
	{
		tutorial = ((tutorialhelper)GameObject.Find("tutorialhelper").GetComponent(typeof(tutorialhelper))).tutorial;
		loadingobject = ((loadinghelper)GameObject.Find("loadinghelper").GetComponent(typeof(loadinghelper))).loadingscreen;
		// GetInt yields 0 for a missing key, so music plays only once the setting is stored as 1
		// or more.
		if (PlayerPrefs.GetInt("music") > 0.5f)
		{
			playRandomMusic();
		}
		((AudioSource)this.gameObject.GetComponent(typeof(AudioSource))).volume = 0.75f;
		// With no stored therewasatutorial the 0 default brings up the tutorial question, and only
		// the decline button stores 1.
		if (PlayerPrefs.GetInt("therewasatutorial") > 0.5f)
		{
			tutorialquestion = false;
		}
		if (PlayerPrefs.GetInt("therewasatutorial") < 0.5f)
		{
			tutorialquestion = true;
		}
		// Awake runs before Start, so here these fields hold only what was set on the component;
		// Start assigns the found objects afterwards.
		if ((guitop != null))
		{
			guitop.SetActive(false);
		}
		if ((guibottom != null))
		{
			guibottom.SetActive(false);
		}
		if ((controls != null))
		{
			controls.SetActive(false);
		}
	}

	public virtual void Update()
	{
		// Escape behaves like the Back button, but only while START is showing, not during the
		// tutorial question or after the race has begun.
		if ((!tutorialquestion) && startbubbonvisible)
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				Time.timeScale = 1;
				PlayerPrefs.SetString("racename", "selectingscreen");
				if ((GameObject.Find("flycambuttons") != null))
				{
					GameObject.Find("flycambuttons").SetActive(false);
				}
				if ((GameObject.Find("powerupbutton") != null))
				{
					GameObject.Find("powerupbutton").SetActive(false);
					GameObject.Find("powerupname").SetActive(false);
				}
				loadingobject.SetActive(true);
				this.gameObject.SetActive(false);
			}
			// Rehidden every frame while the start screen is up.
			if ((guitop != null))
			{
				guitop.SetActive(false);
			}
			if ((guibottom != null))
			{
				guibottom.SetActive(false);
			}
			if ((controls != null))
			{
				controls.SetActive(false);
			}
		}
		if (tutorialquestion)
		{
			if ((guitop != null))
			{
				guitop.SetActive(false);
			}
			if ((guibottom != null))
			{
				guibottom.SetActive(false);
			}
			if ((controls != null))
			{
				controls.SetActive(false);
			}
		}
	}

	public virtual void OnGUI()
	{
        GUI.skin = TrakiSkin;
		GUI.color = Color.white;
		if ((!tutorialquestion) && startbubbonvisible)
		{
			GUI.contentColor = Color.green;
			// Holding space counts as pressing START, and clearing startbubbonvisible at the end
			// stops the block from running again on later OnGUI calls.
			if (GUI.Button(new Rect(Screen.width / 2 - Screen.width / 8, Screen.height - Screen.height / 8 * 2.7f, Screen.width / 4, Screen.height / 8), "START") || Input.GetKey("space"))
			{
				if (PlayerPrefs.GetInt("music") > 0.5f)
				{
					playRandomMusic();
				}
				// Detaching the camera and removing its followdummy leaves SmoothFollow alone to
				// drive it.
				kamera1.transform.parent = null;
				UnityEngine.Object.DestroyObject(GameObject.Find("semmitarget"));
				UnityEngine.Object.Destroy((followdummy)kamera1.GetComponent(typeof(followdummy)));
				((SmoothFollow)kamera1.GetComponent(typeof(SmoothFollow))).enabled = true;
				// Other levels start through the countdown object; offroad starts at once by
				// enabling the Player's control and the opponents named ellenfel1 to ellenfel3.
				if ((Application.loadedLevelName != "offroad"))
				{
					countdownstarter.SetActive(true);
					((countdowner)countdownstarter.GetComponent(typeof(countdowner))).enabled = true;
				}
				if ((Application.loadedLevelName == "offroad"))
				{
					// Keeps the screen awake during the race.
					Screen.sleepTimeout = SleepTimeout.NeverSleep;
					((new_traki_control)GameObject.Find("Player").GetComponent(typeof(new_traki_control))).enabled = true;
					((freeze)GameObject.Find("Player").GetComponent(typeof(freeze))).release = true;
					if ((GameObject.Find("ellenfel1") != null))
					{
						((enemi_traktors)GameObject.Find("ellenfel1").GetComponent(typeof(enemi_traktors))).enabled = true;
					}
					if ((GameObject.Find("ellenfel2") != null))
					{
						((enemi_traktors)GameObject.Find("ellenfel2").GetComponent(typeof(enemi_traktors))).enabled = true;
					}
					if ((GameObject.Find("ellenfel3") != null))
					{
						((enemi_traktors)GameObject.Find("ellenfel3").GetComponent(typeof(enemi_traktors))).enabled = true;
					}
					guitop.SetActive(true);
					guibottom.SetActive(true);
					controls.SetActive(true);
				}
				startbubbonvisible = false;
			}
			GUI.contentColor = Color.white;
			// Like Escape, it resets the time scale, stores selectingscreen as racename, hides any
			// race buttons and shows the loading screen before hiding this menu.
			if (GUI.Button(new Rect(0, Screen.height - Screen.height / 8 * 2, Screen.width / 4, Screen.height / 8), "Back"))
			{
				Time.timeScale = 1;
				PlayerPrefs.SetString("racename", "selectingscreen");
				if ((GameObject.Find("flycambuttons") != null))
				{
					GameObject.Find("flycambuttons").SetActive(false);
				}
				if ((GameObject.Find("powerupbutton") != null))
				{
					GameObject.Find("powerupbutton").SetActive(false);
					GameObject.Find("powerupname").SetActive(false);
				}
				loadingobject.SetActive(true);
				this.gameObject.SetActive(false);
			}
		}
		if (tutorialquestion)
		{
			tutortext.text = "You Want To See A Tutorial?";
			// Accepting shows the tutorial and clears both flags, so neither the question nor
			// START is drawn; therewasatutorial is not stored, so the question comes back next
			// time.
			if (GUI.Button(new Rect(Screen.width / 2 + Screen.width / 8 - Screen.width / 8, Screen.height - Screen.height / 2, Screen.width / 4, Screen.height / 8), "Of course I am!"))
			{
				tutortext.text = string.Empty;
				tutorial.SetActive(true);
				tutorialquestion = false;
				startbubbonvisible = false;
			}
			// Declining stores therewasatutorial as 1, so later Awake calls skip the question, and
			// it reveals START.
			if (GUI.Button(new Rect(Screen.width / 2 - Screen.width / 8 - Screen.width / 8, Screen.height - Screen.height / 2, Screen.width / 4, Screen.height / 8), "The Hell With It!"))
			{
				PlayerPrefs.SetInt("therewasatutorial", 1);
				tutortext.text = string.Empty;
				tutorialquestion = false;
				startbubbonvisible = true;
			}
		}
		// Acts as a one-shot request: a new clip plays on the next OnGUI call and the flag is
		// cleared.
		if (restartmusic)
		{
			playRandomMusic();
			restartmusic = false;
		}
	}

	public virtual void playRandomMusic()
	{
		// The int overload of Range excludes its upper bound, so with four clips the index is 0 to
		// 3.
		audio.clip = myMusic[UnityEngine.Random.Range(0, myMusic.Length)];
		audio.Play();
	}
}
