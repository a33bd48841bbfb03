/*
 * Race-selection menu: Start restores the saved race number, treating 0 as 1, and marks the level
 * button whose GameObject is named with that number. Each GUI pass shows the race name, best time
 * and best position read from PlayerPrefs, and offers OPTIONS, NEXT (car selection) and BACK (main
 * menu). It also toggles racetype between 1 and 2. Randomlevel picks a race and an opponent count,
 * then hands off to selectcar's Randomcar.
 */
using UnityEngine;
public class selectrace : MonoBehaviour
{
    public GUISkin TrakiSkin480;
    public GUISkin TrakiSkin800;
    public GUISkin TrakiSkin1024;
    public GUISkin TrakiSkin1280;
    public GUISkin TrakiSkin1920;
    public GUISkin TrakiSkin2560;
    public GUISkin TrakiSkin;
    private float raceminutes;
    private float raceseconds;
    private float racefraction;
    public GameObject bestracegui;
    public GameObject bestpos;
    public GameObject racenamegui;
    public float bestraceido;
    public float bestracepos;
    /// <summary>
    /// Shown until Converttime first fills in the stored best time.
    /// </summary>
    private string bestracetext = "10:00:00";
    public string[] racename;
    public string[] scenenames;
    public GUITexture selectedracetext;
    /// <summary>
    /// Race numbers start at 1; racename is read at selectedrace - 1, while scenenames is read at
    /// selectedrace directly.
    /// </summary>
    public int selectedrace = 1;
    public GameObject selectcar;
    public GameObject mainmenu;
    public GameObject options;

    public void Start()
    {
        selectedrace = PlayerPrefs.GetInt("raceselected");
        // Copies the value stored under "racenametemp" into "racename" whenever the menu starts.
        PlayerPrefs.SetString("racename", PlayerPrefs.GetString("racenametemp"));

        TrakiSkin = TrakiSkin480;
        if (Screen.width > 610) TrakiSkin = TrakiSkin800;
        if (Screen.width > 910) TrakiSkin = TrakiSkin1024;
        if (Screen.width > 1100) TrakiSkin = TrakiSkin1280;
        if (Screen.width > 1500) TrakiSkin = TrakiSkin1920;
        if (Screen.width > 2300) TrakiSkin = TrakiSkin2560;

        // 0 is what GetInt returns when nothing is stored, so it is turned into race 1 and saved.
        if (selectedrace == 0)
        {
            selectedrace = 1;
            PlayerPrefs.SetInt("raceselected", 1);
        }

        GameObject.Find(selectedrace.ToString()).GetComponent<levelseelctbuttons>().selectthis = true;
    }

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            this.mainmenu.SetActive(true);
            this.gameObject.SetActive(false);
        }
    }

    public void OnGUI()
    {
        //windowleft
        int wl = Screen.width/20;
        int wlt = Screen.height/20;
        int wlx = Screen.width/2-Screen.width/20-Screen.height/20/2;
        int wly = Screen.height-Screen.height/20*4;
        //windowright
        int wrl = Screen.width/2;
        int wrlt = Screen.height/20;
        int wrlx = Screen.width/2-Screen.height/20-Screen.height/20/2;
        int wrly = Screen.height-Screen.height/20*4;

        GUI.skin = TrakiSkin;
        GUI.color = Color.white;
        GUI.Box(new Rect(wrl,wrlt,wrlx,wrly),"");

        GUI.contentColor = Color.green;
        GUI.Button(new Rect(Screen.width/2-Screen.width/8,Screen.height/64,Screen.width/4,Screen.height/8), "SELECT RACE");
        GUI.contentColor = Color.white;
        GUI.color = Color.white;

        // Queues Converttime through Invoke with no delay instead of calling it directly; each
        // OnGUI pass queues another call.
        Invoke("Converttime",0);

        // For example, selectedrace 1 shows racename[0].
        racenamegui.guiText.text = "<color=white>" + racename[selectedrace-1] + "</color>";
        if (GUI.Button(new Rect(Screen.width/2-Screen.width/8,Screen.height-Screen.height/8*2,Screen.width/4,Screen.height/8), "OPTIONS"))
        {
            // Any "highlight" object is destroyed before leaving this menu, and the same is done
            // for NEXT and BACK.
            if (GameObject.Find("highlight"))
                Object.DestroyObject(GameObject.Find("highlight"));
            this.options.SetActive(true);
            this.gameObject.SetActive(false);
        }

        if (GUI.Button(new Rect(Screen.width/2 + Screen.width/4,Screen.height-Screen.height/8*2,Screen.width/4,Screen.height/8), "NEXT"))
        {
            if (GameObject.Find("highlight"))
                Object.DestroyObject(GameObject.Find("highlight"));
            this.selectcar.SetActive(true);
            this.gameObject.SetActive(false);
        }

        if (GUI.Button(new Rect(0,Screen.height-Screen.height/8*2,Screen.width/4,Screen.height/8), "BACK"))
        {
            if (GameObject.Find("highlight"))
                Object.DestroyObject(GameObject.Find("highlight"));
            PlayerPrefs.SetInt("racemode", 1);
            this.mainmenu.SetActive(true);
            this.gameObject.SetActive(false);
        }

        // racetype is read again for each block, so a click that sets 2 here also lets the next
        // block draw its button in the same pass. A value other than 1 or 2 shows neither button.
        if (PlayerPrefs.GetInt("racetype") == 1)
        {
            if (GUI.Button(new Rect(Screen.width/2 - Screen.width/4 - Screen.width/16,Screen.height-Screen.height/8*3,Screen.width/4,Screen.height/8), "Normal Direction"))
                PlayerPrefs.SetInt("racetype", 2);
        }

        if (PlayerPrefs.GetInt("racetype") == 2)
        {
            if (GUI.Button(new Rect(Screen.width/2 - Screen.width/4 - Screen.width/16,Screen.height-Screen.height/8*3,Screen.width/4,Screen.height/8), "Reverse Direction"))
                PlayerPrefs.SetInt("racetype", 1);
        }
    }

    /// <summary>
    /// Splits the stored seconds into minutes, seconds and hundredths, e.g. 125.37 gives 2, 5 and
    /// 37.
    /// </summary>
    public void Converttime()
    {
        // Best position and best time are stored per race under keys built from the race number.
        bestracepos = PlayerPrefs.GetInt("level" + selectedrace + "bestpospos");
        bestraceido = PlayerPrefs.GetFloat("race" + selectedrace + "highscore");
        raceminutes = Mathf.Floor(bestraceido / 60);
        raceseconds = Mathf.Floor(bestraceido % 60);
        // Another example: 61.5 seconds gives 1 minute, 1 second and 50 hundredths.
        racefraction = Mathf.Floor((bestraceido * 100) % 100);

        // The seconds are truncated above, so they stay below 60 and no minute is carried here.
        if (Mathf.Round(raceseconds) == 60)
        {
            raceseconds = 0;
            raceminutes += 1;
        }

        // Any best time from 360 seconds up to just under 420 has 6 minutes and is shown as
        // dashes.
        if (raceminutes == 6)
            bestracetext = string.Format("{0:00}:{1:00}:{2:00}", " - ", " - ", " - ");
        else
            bestracetext = string.Format("{0:00}:{1:00}:{2:00}", raceminutes, raceseconds, racefraction);

        bestracegui.guiText.text = "Best Time: <color=orange>" + bestracetext + "</color>";
        bestpos.guiText.text = "Best Position: <color=orange>" + bestracepos + "</color>";
    }

    public void Randomlevel()
    {
        // The integer Random.Range excludes 16, so the race is 1 to 15.
        selectedrace = Random.Range(1,16);
        if (GameObject.Find("highlight"))
            Object.DestroyObject(GameObject.Find("highlight"));
        PlayerPrefs.SetInt("raceselected", selectedrace);
        PlayerPrefs.SetString("racename", scenenames[selectedrace]);
        // Stores a random whole number from 3 to 6 under "ellenfelekszama".
        PlayerPrefs.SetInt("ellenfelekszama", Random.Range(3,7));
        // selectcar is activated before the message so its Randomcar runs on an active object, and
        // Randomcar then switches to the race launcher.
        this.selectcar.SetActive(true);
        this.selectcar.SendMessage("Randomcar");
        this.gameObject.SetActive(false);
    }
}
