/*
 * Car-selection menu drawn with immediate-mode GUI: arrow buttons step playernumber through
 * vehicles, and each step swaps the preview car tagged "Player" at the starting point. Colour and
 * difficulty are cycled the same way and written to PlayerPrefs at once. A locked vehicle shows
 * the big lock texture and an UnLock button that opens help. RACE activates racelauncher, and BACK
 * returns to the main menu or to level select depending on racemode, first restoring the saved
 * vehicle through UpdateSelected. Randomcar is the entry point used when selectrace sends the
 * "Randomcar" message.
 */
using UnityEngine;
public class selectcar : MonoBehaviour
{
    public GUISkin TrakiSkin480;
    public GUISkin TrakiSkin800;
    public GUISkin TrakiSkin1024;
    public GUISkin TrakiSkin1280;
    public GUISkin TrakiSkin1920;
    public GUISkin TrakiSkin2560;
    public GUISkin TrakiSkin;
    public Transform startingpoint;
    public GameObject[] vehicles;
    public string[] vehiclenames;
    public GameObject biglock;
    public Texture biglocktexture;
    private GameObject choosed;
    /// <summary>
    /// Index into vehicles and vehiclenames; Start overwrites the initial 1 with the saved value,
    /// which is 0 when the key is missing.
    /// </summary>
    private int playernumber = 1;
    private int choosedcolor;
    public int difficulty;
    public GameObject selectlevel;
    public GameObject racelauncher;
    public GameObject mainmenu;
    public GameObject help;
    /// <summary>
    /// When set, the next Update starts an offroad race straight away and clears the flag.
    /// </summary>
    public bool instantoffroad;
    private string levelnametemp;

    public void Start()
    {
        choosedcolor = PlayerPrefs.GetInt("choosedcolor");
        difficulty = PlayerPrefs.GetInt("difficulty");
        playernumber = PlayerPrefs.GetInt("playerselectedvehicle");

        // A scene object tagged "startingpoz" must exist, because every preview car is spawned at
        // its position and rotation.
        startingpoint = GameObject.FindWithTag("startingpoz").transform;
        TrakiSkin = TrakiSkin480;
        if (Screen.width > 610) TrakiSkin = TrakiSkin800;
        if (Screen.width > 910) TrakiSkin = TrakiSkin1024;
        if (Screen.width > 1100) TrakiSkin = TrakiSkin1280;
        if (Screen.width > 1500) TrakiSkin = TrakiSkin1920;
        if (Screen.width > 2300) TrakiSkin = TrakiSkin2560;
        // Spawns the preview for the restored playernumber, replacing any existing car tagged
        // "Player".
        Trakiupdate();
    }

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            this.mainmenu.SetActive(true);
            // Puts back the car saved under "vehicle", so a locked car the player was only
            // browsing is not left on display.
            UpdateSelected();
            this.gameObject.SetActive(false);
        }
        if (instantoffroad)
        {
            Time.timeScale = 1;
            // racemode 2 also makes BACK lead to the main menu instead of level select.
            PlayerPrefs.SetInt("racemode", 2);
            PlayerPrefs.SetString("racename", "offroad");
            PlayerPrefs.SetInt("cleareallpimp", 1);
            this.racelauncher.SetActive(true);
            instantoffroad = false;
            this.gameObject.SetActive(false);
        }
    }

    public void OnGUI()
    {
        //windowleft
        int wl = Screen.width/20;
        int wlt = Screen.height/20;
        // Sizes use integer division; at 1280x720 the left box is at (64, 36) and is 558 by 576,
        // and the right box is at (640, 36) and is 586 by 576.
        int wlx = Screen.width/2-Screen.width/20-Screen.height/20/2;
        int wly = Screen.height-Screen.height/20*4;
        //windowright
        int wrl = Screen.width/2;
        int wrlt = Screen.height/20;
        int wrlx = Screen.width/2-Screen.height/20-Screen.height/20/2;
        int wrly = Screen.height-Screen.height/20*4;

        GUI.skin = TrakiSkin;
        GUI.color = Color.white;
        GUI.Box(new Rect(wl,wlt,wlx,wly),"");
        GUI.Box(new Rect(wrl,wrlt,wrlx,wrly),"");

        GUI.contentColor = Color.green;
        GUI.Button(new Rect(Screen.width/2-Screen.width/8,Screen.height/64,Screen.width/4,Screen.height/8), "SELECT CAR");
        GUI.contentColor = Color.white;
        GUI.color = Color.white;

        // The ">" button is hidden on the last vehicle, so playernumber never goes past
        // vehicles.Length - 1.
        if (playernumber < vehicles.Length - 1)
        {
            if (GUI.Button(new Rect(Screen.width/16*7,Screen.height/16*3,Screen.width/8,Screen.height/8), ">"))
            {
                playernumber++;

                Trakiupdate();
            }
        }

        if (playernumber > 0)
        {
            if (GUI.Button(new Rect(Screen.width/16*1,Screen.height/16*3,Screen.width/8,Screen.height/8), "<"))
            {
                playernumber--;

                Trakiupdate();
            }
        }

        GUI.color = Color.white;
        // Unlock state is kept per vehicle under "vehicle{n}unlocked". While an unlocked car is
        // shown, it is saved as both the selected and the racing vehicle on every GUI pass. A
        // stored value other than 0 or 1 runs neither branch.
        if (PlayerPrefs.GetInt("vehicle" + playernumber + "unlocked") == 1)
        {
            biglock.GetComponent<GUITexture>().texture = null;
            GUI.contentColor = Color.white;
            PlayerPrefs.SetInt("playerselectedvehicle", playernumber);
            PlayerPrefs.SetInt("vehicle", playernumber);
            if (GUI.Button(new Rect(Screen.width/16*3,Screen.height/16*3,Screen.width/4,Screen.height/8), vehiclenames[playernumber]))
            {
            }
            GUI.contentColor = Color.white;
        }
        if (PlayerPrefs.GetInt("vehicle" + playernumber + "unlocked") == 0)
        {
            biglock.GetComponent<GUITexture>().texture = biglocktexture;
            GUI.contentColor = Color.red;
            if (GUI.Button(new Rect(Screen.width/16*3,Screen.height/16*3,Screen.width/4,Screen.height/8), "UnLock"))
            {
                help.SetActive(true);
                this.gameObject.SetActive(false);
                PlayerPrefs.SetInt("UnlockHelp", 1);
            }
            GUI.contentColor = Color.white;
        }

        // choosedcolor is an int, so this test means 1 or more; the button is drawn first, and the
        // extra "> 0" check only runs after a click.
        if (choosedcolor > 0.5f)
        {
            if (GUI.Button(new Rect(Screen.width/16*1,Screen.height/16*5,Screen.width/8,Screen.height/8), "<") && choosedcolor > 0)
            {
                choosedcolor--;
                // The skin comes from the new_traki_control on the current preview car, indexed by
                // choosedcolor.
                GameObject.FindWithTag("Player").renderer.material.mainTexture = GameObject.FindWithTag("Player").GetComponent<new_traki_control>().textureoriginal[choosedcolor];
                PlayerPrefs.SetInt("choosedcolor", choosedcolor);
            }
        }

        // Allows ">" up to colour 3, and the click is also capped at textureoriginal.Length - 1;
        // with five or more textures, pressing at 3 reaches 4, the highest colour.
        if (choosedcolor < 3.5f)
        {
            if (GUI.Button(new Rect(Screen.width/16*7,Screen.height/16*5,Screen.width/8,Screen.height/8), ">") && choosedcolor < GameObject.FindWithTag("Player").GetComponent<new_traki_control>().textureoriginal.Length-1)
            {
                choosedcolor++;
                GameObject.FindWithTag("Player").renderer.material.mainTexture = GameObject.FindWithTag("Player").GetComponent<new_traki_control>().textureoriginal[choosedcolor];
                PlayerPrefs.SetInt("choosedcolor", choosedcolor);
            }
        }

        // These buttons only act as labels; a value outside 0 to 4 shows no label.
        if (choosedcolor == 0)
            GUI.Button(new Rect(Screen.width/16*3,Screen.height/16*5,Screen.width/4,Screen.height/8), "Blue");
        if (choosedcolor == 1)
            GUI.Button(new Rect(Screen.width/16*3,Screen.height/16*5,Screen.width/4,Screen.height/8), "Green");
        if (choosedcolor == 2)
            GUI.Button(new Rect(Screen.width/16*3,Screen.height/16*5,Screen.width/4,Screen.height/8), "Grey");
        if (choosedcolor == 3)
            GUI.Button(new Rect(Screen.width/16*3,Screen.height/16*5,Screen.width/4,Screen.height/8), "Red");
        if (choosedcolor == 4)
            GUI.Button(new Rect(Screen.width/16*3,Screen.height/16*5,Screen.width/4,Screen.height/8), "Yellow");

        // The two arrow buttons keep difficulty from 0 (Easy) to 3 (Very Hard) as long as it
        // starts in that range.
        if (difficulty != 0)
        {
            if (GUI.Button(new Rect(Screen.width/16*1,Screen.height/16*9,Screen.width/8,Screen.height/8), "<"))
            {
                difficulty--;
                PlayerPrefs.SetInt("difficulty", difficulty);
            }
        }

        if (difficulty != 3)
        {
            if (GUI.Button(new Rect(Screen.width/16*7,Screen.height/16*9,Screen.width/8,Screen.height/8), ">"))
            {
                difficulty++;
                PlayerPrefs.SetInt("difficulty", difficulty);
            }
        }

        if (difficulty == 0)
            GUI.Button(new Rect(Screen.width/16*3,Screen.height/16*9,Screen.width/4,Screen.height/8), "Easy");
        if (difficulty == 1)
            GUI.Button(new Rect(Screen.width/16*3,Screen.height/16*9,Screen.width/4,Screen.height/8), "Normal");
        if (difficulty == 2)
            GUI.Button(new Rect(Screen.width/16*3,Screen.height/16*9,Screen.width/4,Screen.height/8), "Hard");
        if (difficulty == 3)
            GUI.Button(new Rect(Screen.width/16*3,Screen.height/16*9,Screen.width/4,Screen.height/8), "Very Hard");

        if (GUI.Button(new Rect(Screen.width/2 + Screen.width/4,Screen.height-Screen.height/8*2,Screen.width/4,Screen.height/8), "RACE"))
        {
            // Sets normal time speed before the race launcher becomes active.
            Time.timeScale = 1;
            PlayerPrefs.SetInt("cleareallpimp", 1);
            this.racelauncher.SetActive(true);
            this.gameObject.SetActive(false);
        }

        // In racemode 2, BACK returns to the main menu; in any other mode it reopens level select
        // and marks the stored race's button, which is the object named with that race number.
        if (PlayerPrefs.GetInt("racemode") == 2)
        {
            if (GUI.Button(new Rect(0,Screen.height-Screen.height/8*2,Screen.width/4,Screen.height/8), "BACK"))
            {
                this.mainmenu.SetActive(true);
                UpdateSelected();
                this.gameObject.SetActive(false);
            }
        }
        else
        {
            if (GUI.Button(new Rect(0,Screen.height-Screen.height/8*2,Screen.width/4,Screen.height/8), "BACK"))
            {
                selectlevel.SetActive(true);
                UpdateSelected();
                levelnametemp = PlayerPrefs.GetInt("raceselected").ToString();
                GameObject.Find(levelnametemp).GetComponent<levelseelctbuttons>().selectthis = true;
                this.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Removes the current car tagged "Player" and spawns vehicles[playernumber] at the starting
    /// point.
    /// </summary>
    public void Trakiupdate()
    {
        Object.DestroyObject(GameObject.FindWithTag("Player"));
        Object.Instantiate(vehicles[playernumber], startingpoint.transform.position, startingpoint.transform.rotation);
    }

    /// <summary>
    /// Like Trakiupdate, but spawns the index saved under "vehicle" rather than the one currently
    /// browsed.
    /// </summary>
    public void UpdateSelected()
    {
        Object.DestroyObject(GameObject.FindWithTag("Player"));
        Object.Instantiate(vehicles[PlayerPrefs.GetInt("vehicle")], startingpoint.transform.position, startingpoint.transform.rotation);
    }

    public void Randomcar()
    {
        // The integer Random.Range excludes its maximum, so with 5 vehicles this picks 0 to 4.
        playernumber = Random.Range(0,vehicles.Length);
        PlayerPrefs.SetInt("vehicle", playernumber);
        this.racelauncher.SetActive(true);
        this.gameObject.SetActive(false);
    }
}
