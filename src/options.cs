/*
 * Options screen: each button reads one saved PlayerPrefs value for its label and changes it when
 * pressed, and BACK returns to the track menu and reselects the saved track.
 */
using UnityEngine;
/// <summary>
/// Options screen: each button flips one saved setting and shows its current value.
/// </summary>
public class options : MonoBehaviour
{
    public GUISkin TrakiSkin480;
    public GUISkin TrakiSkin800;
    public GUISkin TrakiSkin1024;
    public GUISkin TrakiSkin1280;
    public GUISkin TrakiSkin1920;
    public GUISkin TrakiSkin2560;
    public GUISkin TrakiSkin;
    public GameObject selectlevel;
    /// <summary>
    /// These labels are indexed by the saved "texturequality", which must be 0..2.
    /// </summary>
    private string[] qualitynames = { "Low", "Medium", "High" };

    public void Start()
    {
        TrakiSkin = TrakiSkin480;
        if (Screen.width > 610) TrakiSkin = TrakiSkin800;
        if (Screen.width > 910) TrakiSkin = TrakiSkin1024;
        if (Screen.width > 1100) TrakiSkin = TrakiSkin1280;
        if (Screen.width > 1500) TrakiSkin = TrakiSkin1920;
        if (Screen.width > 2300) TrakiSkin = TrakiSkin2560;
    }

    public void OnGUI()
    {
        GUI.skin = TrakiSkin;
        GUI.color = Color.white;
        GUI.contentColor = Color.white;

        if (GUI.Button(new Rect(Screen.width/4,Screen.height/8*1,Screen.width/2,Screen.height/8), "Music: " + OnOff("music")))
            Toggle("music");
        if (GUI.Button(new Rect(Screen.width/4,Screen.height/8*2,Screen.width/2,Screen.height/8), "Sound Effects: " + OnOff("sfx")))
            Toggle("sfx");
        if (GUI.Button(new Rect(Screen.width/4,Screen.height/8*3,Screen.width/2,Screen.height/8), "Shadows: " + OnOff("trakishadows")))
            Toggle("trakishadows");
        if (GUI.Button(new Rect(Screen.width/4,Screen.height/8*4,Screen.width/2,Screen.height/8), "Texture Quality: " + qualitynames[PlayerPrefs.GetInt("texturequality")]))
            PlayerPrefs.SetInt("texturequality", (PlayerPrefs.GetInt("texturequality") + 1) % 3);
        if (GUI.Button(new Rect(Screen.width/4,Screen.height/8*5,Screen.width/2,Screen.height/8), "Opponents' Pimps: " + OnOff("playwithpimps")))
            Toggle("playwithpimps");

        if (GUI.Button(new Rect(0,Screen.height-Screen.height/8*2,Screen.width/4,Screen.height/8), "BACK"))
        {
            this.selectlevel.SetActive(true);
            // This needs "raceselected" to name an existing track button (1..15); setting
            // selectthis makes that button reapply the saved track and highlight.
            GameObject.Find(PlayerPrefs.GetInt("raceselected").ToString()).GetComponent<levelseelctbuttons>().selectthis = true;
            this.gameObject.SetActive(false);
        }
    }

    private string OnOff(string key)
    {
        // Only the value 1 reads as "On"; an unset key reads as 0 and shows "Off".
        return PlayerPrefs.GetInt(key) == 1 ? "On" : "Off";
    }

    private void Toggle(string key)
    {
        // 1 - x swaps 0 and 1, so a key never set before turns on with the first press.
        PlayerPrefs.SetInt(key, 1 - PlayerPrefs.GetInt(key));
    }
}
