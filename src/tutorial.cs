/*
 * Picks a GUI skin by screen width, then each OnGUI pass draws the control keys and a CLOSE
 * button; CLOSE sets race_menu's startbubbonvisible and deactivates this object, so its OnGUI
 * stops.
 */
using UnityEngine;
/// <summary>
/// Shows the controls before a race; CLOSE hides it and gives race_menu its START button back.
/// </summary>
public class tutorial : MonoBehaviour
{
    public GUISkin TrakiSkin480;
    public GUISkin TrakiSkin800;
    public GUISkin TrakiSkin1024;
    public GUISkin TrakiSkin1280;
    public GUISkin TrakiSkin1920;
    public GUISkin TrakiSkin2560;
    public GUISkin TrakiSkin;
    public race_menu racemenu;

    public void Start()
    {
        // The widest threshold passed wins: an 800-pixel-wide screen passes 610 but not 910,
        // giving TrakiSkin800.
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

        GUI.Box(new Rect(Screen.width/8,Screen.height/8,Screen.width/4*3,Screen.height/2),
            "Arrow keys Up, Down, Left, Right: drive\nC: change the camera\nV: change the control set\nSpace or START: start the race");

        if (GUI.Button(new Rect(Screen.width/2-Screen.width/8,Screen.height-Screen.height/8*2,Screen.width/4,Screen.height/8), "CLOSE"))
        {
            // racemenu must be assigned; if it is null, the press throws before the object is
            // hidden.
            this.racemenu.startbubbonvisible = true;
            this.gameObject.SetActive(false);
        }
    }
}
