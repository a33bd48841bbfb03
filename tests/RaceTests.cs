/*
 * Loads race scenes directly or through the menus and drives the start grid, pre-race menu,
 * countdown, player car, opponents, finish line and the track's pickups, triggers and switches.
 * Each test checks objects, components and saved PlayerPrefs. Most tests launch first so the
 * first-start defaults exist, then change one setting before loading a track, so the scene reads
 * it as it loads. Track loads palya1 and runs one frame. The base's Start declines the tutorial,
 * presses START and runs through GO. The long runs with up and left held give full throttle and
 * steady steering for the lap and pickup tests.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class RaceTests : Game
{
    /// <summary>
    /// Looked up by name on each use, so it always refers to the current scene's car after a
    /// reload.
    /// </summary>
    static GameObject Player => GameObject.Find("Player");

    static void Track()
    {
        Host.Load("palya1");
        // One frame lets the freshly loaded scene run a pass before anything is read.
        Host.Frame();
    }

    [Fact]
    public void StartGridKeepsTheSavedLayoutAndPlacesSixRacers()
    {
        Launch();
        // racetype 2 is the other direction: the grid keeps the "2" start flag and finish and
        // removes the "1" objects.
        PlayerPrefs.SetInt("racetype", 2);
        Track();
        Assert.Null(GameObject.Find("startpoz1"));
        Assert.Null(GameObject.Find("startflag1"));
        Assert.Null(GameObject.Find("finish1"));
        Assert.NotNull(GameObject.Find("startflag2"));
        Assert.NotNull(GameObject.Find("finish2"));
        Assert.Equal(new Vector3(Scenes.Radius, 0, -6), Player.transform.position);
        for (int n = 1; n <= 5; n++)
        {
            Assert.Equal("ellenfel" + n, GameObject.Find("ellenfel" + n).tag);
            Assert.Equal("hub", Part<enemi_traktors>("ellenfel" + n).target.name);
        }
    }

    [Fact]
    public void OffroadGridPlacesThreeOpponentsAtAReducedPace()
    {
        Launch();
        Host.Load("offroad");
        Assert.Null(GameObject.Find("ellenfel4"));
        var third = Part<enemi_traktors>("ellenfel3");
        // Offroad scales the opponents' pace by 0.65: maxSpeed 20 × 0.65 = 13 and atlagspeed 14 ×
        // 0.65 = 9.1, compared to three decimals.
        Assert.Equal(20 * 0.65f, third.maxSpeed, 3);
        Assert.Equal(14 * 0.65f, third.atlagspeed, 3);
        Assert.Equal(new Vector3(Scenes.Radius, 0, -6), Player.transform.position);
    }

    [Fact]
    public void PreRaceMenuAsksOnceForTheTutorialHidesTheHudAndGoesBack()
    {
        Launch();
        // With music on, the pre-race menu's audio starts exactly once.
        PlayerPrefs.SetInt("music", 1);
        Track();
        Assert.Equal(1, Part<AudioSource>("racemenu").playCount);
        // The HUD only appears once the race is released, as the offroad and countdown tests show.
        Assert.Null(GameObject.Find("GUI_top"));
        // Accepting the tutorial replaces START with CLOSE until the tutorial is closed.
        Host.Click("Of course I am!");
        Host.Frame();
        Assert.True(Shows("[CLOSE]") && !Shows("[START]"));
        Host.Click("CLOSE");
        Host.Frame();
        Assert.True(Shows("[START]"));
        Track();
        Host.Click("The Hell With It!");
        // Once the question has been answered, a later load of the track shows START straight
        // away.
        Track();
        Assert.True(Shows("[START]"));
        Host.Click("Back");
        // Back goes through the loading screen, so about a second passes before selectingscreen
        // loads.
        Host.Run(1.1f);
        Assert.Equal("selectingscreen", Application.loadedLevelName);
    }

    [Fact]
    public void OffroadStartReleasesEveryoneAtOnce()
    {
        Launch();
        Host.Load("offroad");
        Host.Click("The Hell With It!");
        // Offroad has no countdown: START alone, with no time run, enables the car, the freeze
        // release, the opponents and the HUD.
        Host.Click("START");
        Assert.True(Player.GetComponent<new_traki_control>().enabled && Player.GetComponent<freeze>().release);
        Assert.True(Part<enemi_traktors>("ellenfel3").enabled);
        Assert.NotNull(GameObject.Find("GUI_top"));
    }

    [Fact]
    public void CountdownHandsOnEachSecondAndGoReleasesTheRace()
    {
        Launch();
        Track();
        Host.Click("The Hell With It!");
        Host.Click("START");
        Host.Frame();
        // The countdown steps once a second: 3 right after START, 1 at about 2.5 seconds with the
        // car still disabled, and GO a second later.
        Assert.True(Shows("countdown 3: 3"));
        Host.Run(2.5f);
        Assert.True(Shows("countdown 1: 1"));
        Assert.False(Player.GetComponent<new_traki_control>().enabled);
        Host.Run(1);
        Assert.True(Shows("countdown GO!: GO!"));
        Assert.True(Player.GetComponent<new_traki_control>().enabled && Player.GetComponent<freeze>().release);
        Assert.All(Enumerable.Range(1, 5), n => Assert.True(Part<enemi_traktors>("ellenfel" + n).enabled));
        Assert.NotNull(GameObject.Find("GUI_top"));
        Assert.NotNull(GameObject.Find("controllcontroller"));
    }

    [Fact]
    public void CarIsHeldUntilReleasedThenDrivenByKeysWithinItsSpeedsInItsPaint()
    {
        Launch();
        PlayerPrefs.SetInt("choosedcolor", 3);
        Track();
        // choosedcolor 3 paints the car with the red texture.
        Assert.Equal("red", Player.renderer.material.mainTexture.name);
        Host.Hold("up");
        Host.Run(1);
        Host.Release();
        // Before the start the car is held, so a second of throttle leaves it on its grid spot.
        Assert.Equal(new Vector3(Scenes.Radius, 0, 6), Player.transform.position);
        Start();
        var drive = Player.GetComponent<new_traki_control>();
        Host.Hold("up");
        Host.Run(3);
        // After three seconds of throttle the speed has reached topSpeed and stops there, with the
        // car more than 40 units down the track.
        Assert.Equal(drive.topSpeed, drive.speed);
        Assert.True(Player.transform.position.z > 40);
        Assert.InRange(Vector3.Distance(GameObject.FindWithTag("MainCamera").transform.position, Player.transform.position), 6, 7);
        Host.Release();
        Host.Hold("down");
        Host.Run(5);
        // Reverse is capped the same way, at minus maxReverseSpeed.
        Assert.Equal(-drive.maxReverseSpeed, drive.speed);
    }

    [Fact]
    public void OpponentsSteerTowardTheirTargetAtThePaceOfTheDifficulty()
    {
        Launch();
        PlayerPrefs.SetInt("difficulty", 3);
        Track();
        Start();
        Host.Run(4);
        var opponent = Part<enemi_traktors>("ellenfel1");
        Assert.Equal(opponent.maxSpeed, opponent.speed);
        // A forward x below zero shows the opponent has turned from its start heading toward lower
        // x.
        Assert.True(opponent.transform.forward.x < 0);
    }

    [Fact]
    public void OpponentsWearOneRandomPimpOnlyWhenPimpsAreOn()
    {
        Launch();
        PlayerPrefs.SetInt("playwithpimps", 1);
        Track();
        // With pimps on, exactly one of the opponent pimps is active; with them off the whole
        // pimps object is removed.
        Assert.Single(Part<enemypimp>("pimps").pimek, p => p.activeSelf);
        PlayerPrefs.SetInt("playwithpimps", 0);
        Track();
        Assert.Null(GameObject.Find("pimps"));
    }

    [Fact]
    public void ThreeLapsOverSeventySecondsFinishTheRaceAndSaveTheBestTime()
    {
        ToRace();
        Start();
        Host.Hold("up", "left");
        Host.Run(230);
        Assert.True(Shows("Finished on 1 place"));
        // The race totals three laps, each over seventy seconds, so the saved best lands between
        // 220 and 230 seconds of the 230 run.
        Assert.InRange(PlayerPrefs.GetFloat("race1highscore"), 220, 230);
        // Winning track 1 unlocks track 2 and car 21 and counts one play.
        Assert.Equal(1, PlayerPrefs.GetInt("level2unlocked"));
        Assert.Equal(1, PlayerPrefs.GetInt("vehicle21unlocked"));
        Assert.Equal(1, PlayerPrefs.GetInt("playedxtimes"));
        // After the finish the main camera hangs on a camcenter clone parented to the car, and the
        // car has stopped.
        Transform pivot = GameObject.FindWithTag("MainCamera").transform.parent;
        Assert.Equal("camcenter(Clone)", pivot.name);
        Assert.Equal(Player.transform, pivot.parent);
        Assert.Equal(0f, Player.GetComponent<new_traki_control>().speed);
    }

    [Fact]
    public void OffroadFinishesAfterThreeGatedLapsWithPlaceBestsAndHealth()
    {
        Launch();
        Host.Click("OFFROAD");
        Host.Run(1.1f);
        Host.Click("The Hell With It!");
        Host.Click("START");
        Host.Frame();
        // Health is set after the start so the finish can be seen saving it as hp.
        Player.GetComponent<new_traki_control>().health = 55;
        Host.Hold("up", "left");
        Host.Run(230);
        Assert.True(Shows("Place: 1") && Shows("laps: 3/3 Laps"));
        // The best place is saved under level0, the key the offroad race uses.
        Assert.Equal(1, PlayerPrefs.GetInt("level0bestpospos"));
        Assert.InRange(PlayerPrefs.GetFloat("race0highscore"), 220, 230);
        Assert.NotNull(GameObject.Find("parade(Clone)"));
        Assert.Equal(55, PlayerPrefs.GetInt("hp"));
    }

    [Fact]
    public void CameraButtonOrCCyclesTheModesAndSavesThem()
    {
        Launch();
        Track();
        Host.Run(0.6f);
        var follow = GameObject.FindWithTag("MainCamera").GetComponent<SmoothFollow>();
        // The 0.6 second runs space the presses apart; three presses bring the mode back to 1 and
        // save it.
        Host.Tap("cambutton");
        Assert.Equal(2, follow.cammode);
        Host.Run(0.6f);
        Host.Tap("cambutton");
        Host.Run(0.6f);
        Host.Hold("c");
        Host.Frame();
        Assert.Equal(1, follow.cammode);
        Assert.Equal(1, PlayerPrefs.GetInt("cameramode"));
    }

    [Fact]
    public void ControlButtonOrVCyclesTheSetsSavesAndShowsThem()
    {
        Launch();
        Track();
        Start();
        // The button moves to set 1 and only that set's label is drawn; after three presses in all
        // the saved set is 0 again.
        Host.Tap("controlbutton");
        Host.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("controlset"));
        Assert.True(Shows("Control set 1") && !Shows("Control set 0"));
        Host.Run(0.6f);
        Host.Hold("v");
        Host.Frame();
        Host.Release();
        Host.Run(0.6f);
        Host.Tap("controlbutton");
        Assert.Equal(0, PlayerPrefs.GetInt("controlset"));
    }

    [Fact]
    public void UnlockPickupUnlocksALockedCarWhenThePlayerDrivesIntoIt()
    {
        Launch();
        PlayerPrefs.SetInt("vehicle5unlocked", 0);
        Track();
        Start();
        Host.Hold("up", "left");
        // Twelve seconds of driving carry the car into the pickup, which unlocks car 5, announces
        // it, removes itself and clears the powerup name.
        Host.Run(12);
        Assert.Equal(1, PlayerPrefs.GetInt("vehicle5unlocked"));
        Assert.True(Shows("New vehicle: Traktor 5 Is Unlocked!"));
        Assert.Null(GameObject.Find("unlockpickup"));
        Assert.Equal("", Part<GUIText>("powerupname").text);
    }

    [Fact]
    public void UnlockPickupSpinsShrinksAndTimesOut()
    {
        Launch();
        PlayerPrefs.SetInt("vehicle5unlocked", 0);
        Track();
        Transform pickup = GameObject.Find("unlockpickup").transform;
        // Before a minute has passed the pickup has shrunk below scale 1 and turned; a second
        // later it is gone.
        Host.Run(59.5f);
        Assert.True(pickup.localScale.x < 1 && pickup.forward.x != 0);
        Host.Run(1);
        Assert.Null(GameObject.Find("unlockpickup"));
    }

    [Fact]
    public void QuakeTriggerAfterItsCooldownSometimesRaisesTheQuake()
    {
        Launch();
        Track();
        var trigger = Part<quaketrigger>("quaketrigger");
        Collider racer = Player.GetComponent<Collider>();
        // A first entry starts the trigger's counter, which has to run out before another entry
        // can count.
        trigger.OnTriggerEnter(racer);
        Assert.True(trigger.triggercounter > 0);
        // Entries repeat every 1.2 seconds until the trigger is destroyed, which ends the loop;
        // 200 entries bound the wait.
        for (int entry = 0; entry < 200 && trigger; entry++)
        {
            Host.Run(1.2f);
            trigger.OnTriggerEnter(racer);
            Host.Frame();
        }
        Assert.Null(GameObject.Find("quaketrigger"));
        Host.Run(6);
        // Six seconds after the quake is raised it has settled back to a height of 0.
        Assert.Equal(0f, GameObject.Find("quake").transform.position.y, 3);
    }

    [Fact]
    public void FenceIsKnockedLooseOnceByAFastRacerOnly()
    {
        Launch();
        Track();
        GameObject fence = GameObject.Find("fence");
        Transform slow = GameObject.Find("ellenfel1").transform;
        slow.position = fence.transform.position + new Vector3(0, 0, -5);
        // An opponent moving at 5 units a second through the fence does not knock it loose.
        slow.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 5);
        Host.Run(0.5f);
        Assert.Null(fence.GetComponent<Rigidbody>());
        Start();
        Host.Hold("up", "left");
        // The player's run does knock it loose: it gets a 1000-mass rigidbody, a far-object
        // destructor and splinters, and its tag is cleared.
        Host.Run(29.6f);
        Assert.Equal(1000f, fence.rigidbody.mass);
        Assert.NotNull(fence.GetComponent<FarObjectDestructor>());
        Assert.NotNull(GameObject.Find("splinters(Clone)"));
        Assert.Equal("Untagged", fence.tag);
        Assert.Null(fence.GetComponent<fadestroyed>());
    }

    [Fact]
    public void FarObjectsAreRemovedBeyondTheirDistanceAndMutedWithoutSfx()
    {
        Launch();
        PlayerPrefs.SetInt("sfx", 0);
        Track();
        GameObject near = new GameObject("near"), far = new GameObject("far");
        // At 50 units the object stays and at 70 it is removed within 0.1 seconds, so the removal
        // distance lies between the two.
        near.transform.position = Player.transform.position + new Vector3(50, 0, 0);
        far.transform.position = Player.transform.position + new Vector3(70, 0, 0);
        foreach (GameObject thing in new[] { near, far })
        {
            thing.AddComponent<AudioSource>();
            thing.AddComponent<FarObjectDestructor>();
        }
        Host.Run(0.1f);
        Assert.NotNull(GameObject.Find("near"));
        Assert.Null(GameObject.Find("far"));
        // With sfx off, the object's audio source is disabled.
        Assert.False(near.audio.enabled);
    }

    [Fact]
    public void ShadowsSwitchTurnsTheSunsShadowsOff()
    {
        Launch();
        // trakishadows 0 turns the sun's shadows off when the track loads.
        PlayerPrefs.SetInt("trakishadows", 0);
        Track();
        Assert.Equal(LightShadows.None, Part<Light>("sun").shadows);
    }
}
