// The engine's part for the scenes: builds each scene the scripts load by name from the real classes, with
// their fields set as an editor would. Art is blank placeholders; prefabs are kept outside the scene.
using System.Linq;
using StandIn;
using UnityEngine;

/// <summary>
/// Each scene name registered here is bound to a builder that creates that scene's objects and
/// wires their fields when the host loads it.
/// </summary>
public static class Scenes
{
    /// <summary>The track is a circle of this radius round "hub": a lap of 1500 units, 75 s at top speed.</summary>
    public const float Radius = 238.7f;
    /// <summary>Degrees turned per unit travelled, so that full steering drives the track's circle.</summary>
    const float Curve = 0.24f;
    /// <summary>
    /// These are the display names "Track 1" to "Track 15", in the same order as the scene names
    /// below.
    /// </summary>
    public static readonly string[] TrackNames = Enumerable.Range(1, 15).Select(n => "Track " + n).ToArray();
    /// <summary>
    /// Index 0 is an empty string, so index n holds "palya" + n for n = 1..15; this matches the
    /// track button names and the saved "raceselected" value.
    /// </summary>
    public static readonly string[] SceneNames = new[] { "" }.Concat(Enumerable.Range(1, 15).Select(n => "palya" + n)).ToArray();
    /// <summary>
    /// There are 22 names, "Traktor 0" to "Traktor 21"; the index of a name matches its car in the
    /// Cars() array.
    /// </summary>
    public static readonly string[] CarNames = Enumerable.Range(0, 22).Select(n => "Traktor " + n).ToArray();

    public static void Register()
    {
        // The firststart object's magam field points back at the object that carries it.
        Host.Register("firststart", () => { GameObject g = Make("firststart"); g.AddComponent<firststart>().magam = g; });
        Host.Register("selectingscreen", SelectingScreen);
        for (int n = 1; n < SceneNames.Length; n++)
        {
            // The track number is copied per pass, because a for-loop variable is shared by every
            // lambda; without the copy, every track would be built with n = 16.
            int track = n;
            Host.Register(SceneNames[n], () => Track(track));
        }
        Host.Register("offroad", Offroad);
    }

    /// <summary>
    /// Parent, tag and text are set before SetActive, so an object made inactive gets its
    /// components while it is still active.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = null, string text = null)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.parent = parent.transform;
        if (tag != null) g.tag = tag;
        if (text != null) g.AddComponent<GUIText>().text = text;
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Art is an empty Texture2D that carries only a name.
    /// </summary>
    static Texture Art(string name) => new Texture2D { name = name };

    /// <summary>
    /// The collider size is in units centred on the position; trigger boxes only report overlaps
    /// and do not block cars.
    /// </summary>
    static GameObject Box(GameObject g, Vector3 position, Vector3 size, bool trigger)
    {
        g.transform.position = position;
        Collider box = g.AddComponent<Collider>();
        box.size = size;
        box.isTrigger = trigger;
        return g;
    }

    /// <summary>The 22 cars as prefabs, tagged Player, their drive disabled until the race starts.</summary>
    static GameObject[] Cars() => CarNames.Select(n =>
    {
        // Every car gets the Player tag and starts at the origin with a 2 x 2 x 4 solid box.
        GameObject car = Box(Make(n, tag: "Player"), Vector3.zero, new Vector3(2, 2, 4), false);
        car.AddComponent<Renderer>();
        car.AddComponent<Rigidbody>();
        car.AddComponent<freeze>();
        var drive = car.AddComponent<new_traki_control>();
        drive.enabled = false;
        drive.turnSpeed = Curve;
        // new_traki_control.Awake indexes this five-entry array by the saved "choosedcolor", so
        // that value must be 0..4.
        drive.textureoriginal = new[] { "blue", "green", "grey", "red", "yellow" }.Select(Art).ToArray();
        // The arrays hold what Host.Prefab returns, not the object that was built.
        return Host.Prefab(car);
    }).ToArray();

    /// <summary>
    /// Three opponents are built, with their drive disabled; each has a "pimps" child holding three
    /// inactive "pimp" objects.
    /// </summary>
    static GameObject[] Opponents() => Enumerable.Range(0, 3).Select(n =>
    {
        GameObject car = Box(Make("opponent" + n), Vector3.zero, new Vector3(2, 2, 4), false);
        car.AddComponent<Renderer>();
        car.AddComponent<Rigidbody>();
        var drive = car.AddComponent<enemi_traktors>();
        drive.enabled = false;
        drive.turnSpeed = Curve;
        GameObject pimps = Make("pimps", car);
        pimps.AddComponent<enemypimp>().pimek = Enumerable.Range(0, 3).Select(k => Make("pimp" + k, pimps, false)).ToArray();
        return Host.Prefab(car);
    }).ToArray();

    /// <summary>
    /// Each call makes a new inactive "loading" object with a racelauncher, so the car menu and
    /// each race get their own.
    /// </summary>
    static GameObject Loading()
    {
        GameObject loading = Make("loading", active: false, text: "Loading...");
        loading.AddComponent<racelauncher>();
        return loading;
    }

    /// <summary>
    /// Only "mainmenu" starts active; the menu scripts move between the inactive sibling screens by
    /// switching SetActive on and off.
    /// </summary>
    static void SelectingScreen()
    {
        GameObject[] cars = Cars();
        Make("startingpoz", tag: "startingpoz");
        GameObject rig = Make("camrig");
        rig.AddComponent<selectcamrotator>();
        GameObject camera = Make("Camera", rig, tag: "MainCamera");
        camera.AddComponent<Camera>();
        camera.transform.localPosition = new Vector3(0, 3, -10);
        // The raceruler and the car menu share the same car array, so a car index means the same
        // car in both.
        Make("raceruler").AddComponent<raceruler>().players = cars;
        GameObject main = Make("mainmenu"), track = Make("selectrace", active: false), settings = Make("options", active: false),
            carmenu = Make("selectcar", active: false), helpscreen = Make("help", active: false), quitscreen = Make("quit", active: false);
        var menu = main.AddComponent<mainmenu>();
        menu.selectlevel = track;
        menu.selectcar = carmenu;
        menu.quit = quitscreen;
        var races = track.AddComponent<selectrace>();
        races.racename = TrackNames;
        races.scenenames = SceneNames;
        races.selectcar = carmenu;
        races.mainmenu = main;
        races.options = settings;
        races.bestracegui = Make("besttime", track, text: "");
        races.bestpos = Make("bestpos", track, text: "");
        races.racenamegui = Make("trackname", track, text: "");
        // levelseelctbuttons instantiates copies of this prefab and names each copy "highlight";
        // before making a new copy, it destroys the old one it finds by that name.
        GameObject highlight = Host.Prefab(Make("highlight"));
        for (int n = 1; n < SceneNames.Length; n++)
        {
            // Each button is named by its number, because levelseelctbuttons parses that name as
            // an index into scenenames, and mainmenu and options find the button by the saved
            // number; the buttons sit 3 units apart on x.
            var button = Make(n.ToString(), track).AddComponent<levelseelctbuttons>();
            button.transform.localPosition = new Vector3(n * 3, 0, 0);
            button.selectlevel = track;
            button.highlight = highlight;
        }
        settings.AddComponent<options>().selectlevel = track;
        var chooser = carmenu.AddComponent<selectcar>();
        chooser.vehicles = cars;
        chooser.vehiclenames = CarNames;
        chooser.biglock = Make("biglock", carmenu);
        chooser.biglock.AddComponent<GUITexture>();
        chooser.biglocktexture = Art("lock");
        chooser.selectlevel = track;
        chooser.racelauncher = Loading();
        chooser.mainmenu = main;
        chooser.help = helpscreen;
        helpscreen.AddComponent<help>().selectcar = carmenu;
        quitscreen.AddComponent<quit>().mainmenu = main;
    }

    /// <summary>What every race shares: camera, dummy, pre-race menu with its helpers, HUD and control buttons.</summary>
    static race_menu RaceMenu(GameObject hub, Vector3 view)
    {
        // The follow camera starts disabled, and followdummy keeps the camera aimed at the object
        // tagged "dummy", which is placed 20 units ahead of the view on z.
        GameObject camera = Make("Main Camera", tag: "MainCamera");
        camera.transform.position = view;
        camera.AddComponent<Camera>();
        camera.AddComponent<SmoothFollow>().enabled = false;
        camera.AddComponent<followdummy>();
        GameObject flyer = Make("dummy", tag: "dummy");
        flyer.transform.position = view + new Vector3(0, 0, 20);
        flyer.AddComponent<dummy>().target = hub.transform;
        Make("semmitarget");
        Make("tutorialtext", text: "");
        GameObject tutorialscreen = Make("tutorial", active: false);
        Make("tutorialhelper").AddComponent<tutorialhelper>().tutorial = tutorialscreen;
        Make("loadinghelper").AddComponent<loadinghelper>().loadingscreen = Loading();
        GameObject holder = Make("racemenu");
        holder.AddComponent<AudioSource>();
        var menu = holder.AddComponent<race_menu>();
        menu.myMusic = new[] { new AudioClip { name = "music1" }, new AudioClip { name = "music2" } };
        menu.kamera1 = camera;
        tutorialscreen.AddComponent<tutorial>().racemenu = menu;
        // GUI_top is found by name after this method returns, so Track and Offroad can hang the
        // clock and lap text under it.
        Make("GUI_top");
        Make("GUI_bottom");
        GameObject sets = Make("controllcontroller");
        var check = sets.AddComponent<controllcheck>();
        // There are three control sets, matching the indices 0..2 that controllcheck compares with
        // the saved "controlset".
        check.controlsets = Enumerable.Range(0, 3).Select(n => Make("controlset" + n, sets, text: "Control set " + n)).ToArray();
        GameObject cambutton = Make("cambutton");
        cambutton.AddComponent<Joystick>();
        cambutton.AddComponent<kameragomb>();
        GameObject controlbutton = Make("controlbutton");
        controlbutton.AddComponent<Joystick>();
        controlbutton.AddComponent<changecontrolls>().kontrols = check;
        return menu;
    }

    /// <summary>
    /// A slot is an empty object at (x, 0, z), turned about the vertical axis by turn degrees.
    /// </summary>
    static Transform Slot(GameObject grid, float x, float z, float turn)
    {
        GameObject slot = Make("slot", grid);
        slot.transform.position = new Vector3(x, 0, z);
        slot.transform.rotation = Quaternion.Euler(0, turn, 0);
        return slot.transform;
    }

    /// <summary>A grid just past the line: way 1 drives the circle anticlockwise (left), -1 clockwise.</summary>
    static GameObject Grid(string name, int way, GameObject hub)
    {
        // For way 1, the offset (-6, 12) becomes (Radius - 6, 0, 12) facing +z; for way -1 it
        // becomes (Radius - 6, 0, -12) facing -z, with rotation 180. Each grid has six slots.
        GameObject grid = Make(name);
        var slots = grid.AddComponent<pozhelper>();
        slots.kezdetiitany = hub.transform;
        slots.poziciok = new[] { (0, 6), (-6, 12), (6, 12), (-6, 18), (6, 18), (0, 24) }
            .Select(p => Slot(grid, Radius + p.Item1, way * p.Item2, way > 0 ? 0 : 180)).ToArray();
        return grid;
    }

    /// <summary>Where a car that left the grid of way 1 is after turning this many degrees.</summary>
    public static Vector3 OnTrack(float degrees)
    {
        // The circle is centred at (0, 0, 6): 0 degrees gives (Radius, 0, 6), where grid 1 begins,
        // and 90 degrees gives about (0, 0, 244.7).
        double a = degrees * System.Math.PI / 180;
        return new Vector3(Radius * (float)System.Math.Cos(a), 0, 6 + Radius * (float)System.Math.Sin(a));
    }

    /// <summary>
    /// The number runs from 1 to 15 and is used only to name the next level to unlock.
    /// </summary>
    static void Track(int number)
    {
        GameObject[] cars = Cars(), opponents = Opponents();
        GameObject hub = Make("hub");
        var ruler = Make("raceruler").AddComponent<raceruler>();
        ruler.players = cars;
        ruler.enemys = opponents;
        // The two grids face opposite ways, so a race can be run in either direction round the
        // same circle.
        ruler.startpoz1 = Grid("startpoz1", 1, hub);
        ruler.startpoz2 = Grid("startpoz2", -1, hub);
        ruler.startzaszlo = new[] { Make("startflag1", active: false), Make("startflag2", active: false) };
        race_menu menu = RaceMenu(hub, new Vector3(Radius, 10, -30));
        // This lookup has to follow RaceMenu, which creates GUI_top.
        GameObject top = GameObject.Find("GUI_top");
        // Korido and korszamlalo write to guiText.text, so these objects are made with text to get
        // a GUIText.
        Make("ido", top, tag: "ido", text: "").AddComponent<Korido>();
        Make("laps", top, tag: "laps", text: "").AddComponent<korszamlalo>();
        Make("eredmenyek", tag: "eredmenyek").AddComponent<savehighscore>().enabled = false;
        GameObject finishedtext = Make("finished", active: false, text: ""), score = Make("idoscore", active: false, text: "");
        Transform pivot = Host.Prefab(Make("camcenter")).transform;
        ruler.finishzaszlo = new[] { "finish1", "finish2" }.Select(name =>
        {
            // Both finish lines are inactive trigger boxes, 60 wide and 2 deep, across the track
            // at z = 0, between the two grids at z = 6 and z = -6.
            GameObject line = Box(Make(name, active: false), new Vector3(Radius, 0, 0), new Vector3(60, 10, 2), true);
            var finish = line.AddComponent<finish_vulcan1>();
            finish.hova = hub.transform;
            // Find works here because "ido" was created at the top of this method.
            finish.ido = GameObject.Find("ido");
            finish.idoscore = score;
            finish.finished = finishedtext;
            finish.centerforcam = pivot;
            // On track 3, for example, this key is "level4unlocked".
            finish.ujpalya = "level" + (number + 1) + "unlocked";
            finish.nyeremeny = "vehicle21unlocked";
            return line;
        }).ToArray();

        // The countdown is built backwards: "GO!" points to go, "1" to "GO!", "2" to "1" and "3"
        // to "2"; after the loop next is "3", the first sign shown.
        GameObject go = Make("GO");
        var release = go.AddComponent<go>();
        release.enabled = false;
        release.racemenu = menu;
        GameObject next = go;
        foreach (string sign in new[] { "GO!", "1", "2", "3" })
        {
            GameObject shown = Make("countdown " + sign, active: false, text: sign);
            shown.AddComponent<countdowner>().kovetkezo = next;
            next = shown;
        }
        menu.countdownstarter = next;

        GameObject message = Make("GUImessage", text: "");
        // The message script clears the GUIText on its own object.
        message.AddComponent<message>().szoveg = message.guiText;
        Make("powerupbutton").AddComponent<powerupbutton>();
        Make("powerupname", text: "Unlock");
        // The unlock pickup is a 6-unit trigger cube placed 45 degrees round the circle from grid
        // 1.
        Box(Make("unlockpickup"), OnTrack(45), new Vector3(6, 6, 6), true).AddComponent<extra_unlockvehicle>().vehiclenames = CarNames;
        GameObject quake = Make("quake");
        // The quake object starts 10 units below its trigger at 90 degrees; the trigger is a 60 x
        // 60 area on the track.
        quake.transform.position = OnTrack(90) + new Vector3(0, -10, 0);
        quake.AddComponent<quakerise>();
        GameObject trigger = Box(Make("quaketrigger"), OnTrack(90), new Vector3(60, 10, 60), true);
        var shake = trigger.AddComponent<quaketrigger>();
        shake.quakeobject = quake.transform;
        shake.magam = trigger;
        // The fence is a solid 3-unit box at 135 degrees; fadestroyed is given the splinters
        // prefab.
        Box(Make("fence"), OnTrack(135), new Vector3(3, 3, 3), false).AddComponent<fadestroyed>().mit = Host.Prefab(Make("splinters")).transform;
        // The sun carries the "nap" tag, and realtimeshadowswitch sits on the same object.
        GameObject sun = Make("sun", tag: "nap");
        sun.AddComponent<Light>();
        sun.AddComponent<realtimeshadowswitch>();
    }

    /// <summary>
    /// Offroad has one grid of four slots behind the line at negative z, all facing +z; each of the
    /// four start targets is the hub.
    /// </summary>
    static void Offroad()
    {
        GameObject hub = Make("hub");
        var ruler = Make("raceruler").AddComponent<raceruleroffroad>();
        ruler.players = Cars();
        ruler.enemys = Opponents();
        GameObject grid = Make("startpoz");
        ruler.startpoz = new[] { (0, -6), (-6, -12), (6, -12), (0, -18) }.Select(p => Slot(grid, Radius + p.Item1, p.Item2, 0)).ToArray();
        ruler.starttarget = Enumerable.Repeat(hub.transform, 4).ToArray();
        RaceMenu(hub, new Vector3(Radius, 10, -40));
        GameObject top = GameObject.Find("GUI_top");
        Make("ido", top, tag: "ido", text: "").AddComponent<Korido>();
        GameObject controls = Make("controls", top);
        // The lap text starts at "0/3 Laps" and is held by guihelper for finishzaszlo.
        controls.AddComponent<guihelper>().laps = Make("laps", controls, text: "0/3 Laps");
        Make("eredmenyek", tag: "eredmenyek").AddComponent<place>();
        // Unlike the track finish lines, this finish is active from the start and is tagged
        // "finish"; finishhelper's trigger sits on the far side of the circle, at (-Radius, 0,
        // -6).
        GameObject line = Box(Make("finish", tag: "finish"), new Vector3(Radius, 0, 0), new Vector3(60, 10, 2), true);
        var finish = line.AddComponent<finishzaszlo>();
        finish.parade = Host.Prefab(Make("parade")).transform;
        finish.ooo = Host.Prefab(Make("ooo")).transform;
        Box(Make("finishhelper"), new Vector3(-Radius, 0, -6), new Vector3(60, 10, 2), true).AddComponent<finishhelper>();
    }
}
