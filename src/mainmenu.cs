using UnityEngine;
/// <summary>
/// Main menu: career opens the track menu, offroad launches the offroad race through the car menu,
/// random race picks a track and car; Escape opens the quit screen.
/// </summary>
public class mainmenu : MonoBehaviour
{
    public GUISkin TrakiSkin480;
    public GUISkin TrakiSkin800;
    public GUISkin TrakiSkin1024;
    public GUISkin TrakiSkin1280;
    public GUISkin TrakiSkin1920;
    public GUISkin TrakiSkin2560;
    public GUISkin TrakiSkin;
    public GameObject selectlevel;
    public GameObject selectcar;
    public GameObject quit;

    public void Start()
    {
        TrakiSkin = TrakiSkin480;
        if (Screen.width > 610) TrakiSkin = TrakiSkin800;
        if (Screen.width > 910) TrakiSkin = TrakiSkin1024;
        if (Screen.width > 1100) TrakiSkin = TrakiSkin1280;
        if (Screen.width > 1500) TrakiSkin = TrakiSkin1920;
        if (Screen.width > 2300) TrakiSkin = TrakiSkin2560;
    }

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            this.quit.SetActive(true);
            this.gameObject.SetActive(false);
        }
    }

    public void OnGUI()
    {
        GUI.skin = TrakiSkin;
        GUI.color = Color.white;
        GUI.contentColor = Color.white;

        if (GUI.Button(new Rect(Screen.width/2-Screen.width/8,Screen.height/16*4,Screen.width/4,Screen.height/8), "CAREER"))
        {
            PlayerPrefs.SetInt("racemode", 1);
            this.selectlevel.SetActive(true);
            // Before the track menu's first start no track is saved; its Start then selects one.
            if (PlayerPrefs.GetInt("raceselected") != 0)
                GameObject.Find(PlayerPrefs.GetInt("raceselected").ToString()).GetComponent<levelseelctbuttons>().selectthis = true;
            this.gameObject.SetActive(false);
        }

        if (GUI.Button(new Rect(Screen.width/2-Screen.width/8,Screen.height/16*7,Screen.width/4,Screen.height/8), "OFFROAD"))
        {
            this.selectcar.SetActive(true);
            this.selectcar.GetComponent<selectcar>().instantoffroad = true;
            this.gameObject.SetActive(false);
        }

        if (GUI.Button(new Rect(Screen.width/2-Screen.width/8,Screen.height/16*10,Screen.width/4,Screen.height/8), "RANDOM RACE"))
        {
            this.selectlevel.GetComponent<selectrace>().Randomlevel();
            this.gameObject.SetActive(false);
        }
    }
}
