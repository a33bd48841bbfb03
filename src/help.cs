/*
 * Help screen over the car menu: Start picks a skin by screen width, and OnGUI draws the text and
 * a BACK button that swaps this screen back for the car menu.
 */
using UnityEngine;
/// <summary>
/// Tells how locked cars are unlocked; BACK returns to the car menu.
/// </summary>
public class help : MonoBehaviour
{
    public GUISkin TrakiSkin480;
    public GUISkin TrakiSkin800;
    public GUISkin TrakiSkin1024;
    public GUISkin TrakiSkin1280;
    public GUISkin TrakiSkin1920;
    public GUISkin TrakiSkin2560;
    public GUISkin TrakiSkin;
    public GameObject selectcar;

    public void Start()
    {
        // The width tests run in order, so the last one passed wins: a width of 1280 passes 610,
        // 910 and 1100 but not 1500, and gets TrakiSkin1280.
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

        // The box starts one eighth in from the left and top, and is three quarters of the width
        // and half the height, using integer division.
        GUI.Box(new Rect(Screen.width/8,Screen.height/8,Screen.width/4*3,Screen.height/2),
            "How to unlock a car:\nWin a race in Career mode,\nor pick up the unlock pickup during a race.");

        if (GUI.Button(new Rect(0,Screen.height-Screen.height/8*2,Screen.width/4,Screen.height/8), "BACK"))
        {
            // The car menu is activated before this screen deactivates itself, so only one of the
            // two is shown.
            this.selectcar.SetActive(true);
            this.gameObject.SetActive(false);
        }
    }
}
