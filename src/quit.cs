/*
 * Shows a two-button exit screen: Leave quits the application, while Continue or Escape switch
 * back to mainmenu and hide this object once it has been open for over a second. Start messages
 * the AD_Manager and TR_Manager objects if they exist and picks the GUI skin from the screen
 * width.
 */
using System;
using UnityEngine;

[Serializable]
public class quit : MonoBehaviour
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

	private float timer;

	public GameObject mainmenu;

	public virtual void Start()
	{
		if (GameObject.Find("AD_Manager"))
		{
			GameObject.Find("AD_Manager").GetComponent("AD_Manager").SendMessage("Show");
		}
		if (GameObject.Find("TR_Manager"))
		{
			GameObject.Find("TR_Manager").GetComponent("TR_Manager").SendMessage("InterstitialCalled", "MainMenu");
		}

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
    }

	public virtual void OnGUI()
	{
        GUI.skin = TrakiSkin;
		GUI.color = Color.yellow;
		GUI.color = Color.white;
		GUI.contentColor = Color.green;
		// Both buttons are a quarter screen wide with their tops at mid-height, and Continue sits
		// just left of Leave, so at width 800 they span 200 to 400 and 400 to 600.
		if (GUI.Button(new Rect(Screen.width / 2, Screen.height - Screen.height / 2, Screen.width / 4, Screen.height / 8), "LEAVE"))
		{
			Application.Quit();
		}
		if (GUI.Button(new Rect(Screen.width / 2 - Screen.width / 8 - Screen.width / 8, Screen.height - Screen.height / 2, Screen.width / 4, Screen.height / 8), "CONTINUE") && timer > 1f)
		{
			timer = 0;
			this.mainmenu.SetActive(true);
			this.gameObject.SetActive(false);
		}
	}

	public virtual void Update()
	{
		timer += Time.deltaTime;
		// Same one-second guard as Continue, and the timer is reset the same way, so reopening
		// the screen gives the delay again.
		if (Input.GetKey(KeyCode.Escape) && timer > 1f)
		{
			timer = 0;
			this.mainmenu.SetActive(true);
			this.gameObject.SetActive(false);
		}
	}
}
