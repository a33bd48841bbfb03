/*
 * Drives the menus from the first-start scene through the main, track, options, car and loading
 * menus, then checks saved PlayerPrefs, the loaded level, drawn labels and object positions. Input
 * comes from clicking button labels, touching objects and holding keys. The Game base constructor
 * resets the host and points PlayerPrefs at a fresh temporary file, so saved values carry across
 * Launch calls within one test but not between tests. Several tests save a value after one launch
 * and launch again, which shows which values the first-start pass rewrites and which it keeps.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void FirstLaunchWritesDefaultsAndALaterLaunchKeepsThem()
    {
        Launch();
        Assert.Equal("selectingscreen", Application.loadedLevelName);
        // GetInt and GetFloat return 0 for a missing key, so these nonzero values can only come
        // from the defaults the first launch wrote.
        Assert.Equal(1, PlayerPrefs.GetInt("vehicle20unlocked"));
        Assert.Equal(360f, PlayerPrefs.GetFloat("race24highscore"));
        Assert.Equal(2, PlayerPrefs.GetInt("texturequality"));
        // The first launch leaves the quality level at 0 while texturequality is already 2; only
        // the relaunch applies the saved 2.
        Assert.Equal(0, Host.QualityLevel);
        // A changed sfx survives the relaunch, while gamestarted is set to 1 only to show that
        // each start puts it back to 0.
        PlayerPrefs.SetInt("sfx", 0);
        PlayerPrefs.SetInt("gamestarted", 1);
        Launch();
        Assert.Equal(0, PlayerPrefs.GetInt("sfx"));
        Assert.Equal(0, PlayerPrefs.GetInt("gamestarted"));
        Assert.Equal(2, Host.QualityLevel);
    }

    [Fact]
    public void MainMenuOpensTheTrackMenuTheOffroadRaceAndTheQuitScreen()
    {
        Launch();
        // racemode is preset to 2 so that reading 1 afterwards proves CAREER writes it, and
        // OFFROAD below writes 2 again.
        PlayerPrefs.SetInt("racemode", 2);
        Host.Click("CAREER");
        Assert.Equal(1, PlayerPrefs.GetInt("racemode"));
        Assert.True(Host.Click("BACK"));
        // Escape is held for exactly one frame because GetKeyDown is true only while the key is
        // held and was not held in the previous pass; the frame after release lets the quit screen
        // draw.
        Host.Hold("escape");
        Host.Frame();
        Host.Release();
        Host.Frame();
        Assert.True(Shows("[LEAVE]"));
        Launch();
        Host.Click("OFFROAD");
        // The loading screen waits about a second, as the loading test below shows with 0.9
        // against 1.1 seconds, so 1.1 seconds is enough to reach the level.
        Host.Run(1.1f);
        Assert.Equal("offroad", Application.loadedLevelName);
        Assert.Equal(2, PlayerPrefs.GetInt("racemode"));
    }

    [Fact]
    public void QuitScreenLeavesOrAfterASecondReturns()
    {
        Launch();
        Host.Hold("escape");
        Host.Frame();
        Host.Release();
        // Pressed at once, CONTINUE leaves the quit screen up; only after a second does it return
        // to the main menu.
        Host.Click("CONTINUE");
        Host.Frame();
        Assert.True(Shows("[LEAVE]"));
        Host.Run(1);
        Host.Click("CONTINUE");
        Host.Frame();
        Assert.True(Shows("[CAREER]"));
        // A hold is one press to GetKeyDown however long it lasts; after this 1.2 second hold the
        // main menu is still what is drawn.
        Host.Hold("escape");
        Host.Run(1.2f);
        Host.Release();
        Host.Frame();
        Assert.True(Shows("[CAREER]"));
        Host.Hold("escape");
        Host.Frame();
        Host.Release();
        // LEAVE needs no one-second wait, unlike CONTINUE.
        Host.Click("LEAVE");
        Assert.True(Host.Quit);
    }

    [Fact]
    public void TrackMenuSelectsByTouchShowsTheBestsAndTogglesTheDirection()
    {
        Launch();
        // A best of 125.37 seconds is 2 minutes 5.37 seconds, which the track panel shows as
        // 02:05:37 once track 5 is touched.
        PlayerPrefs.SetFloat("race5highscore", 125.37f);
        PlayerPrefs.SetInt("level5bestpospos", 2);
        Host.Click("CAREER");
        Host.Run(0.05f);
        Assert.Empty(Host.Errors);
        // Before any track is touched the best-time field shows dashes.
        Assert.True(Shows(" - : - : - "));
        Host.Touch("5");
        Host.Run(0.05f);
        Assert.Equal(5, PlayerPrefs.GetInt("raceselected"));
        // The saved level name is "palya" followed by the track number.
        Assert.Equal("palya5", PlayerPrefs.GetString("racename"));
        Assert.Equal(GameObject.Find("5").transform.position, GameObject.Find("highlight").transform.position);
        Assert.True(Shows("Track 5") && Shows("02:05:37") && Shows("Best Position: <color=orange>2"));
        Host.Click("Normal Direction");
        Assert.Equal(2, PlayerPrefs.GetInt("racetype"));
        // Each way back highlights the saved track once: leaving removes the one highlight.
        foreach (string back in new[] { "OPTIONS", "BACK" })
        {
            Host.Click(back);
            Assert.Null(GameObject.Find("highlight"));
            // OPTIONS is left by BACK, and the track menu left by BACK is re-entered by CAREER
            // from the main menu.
            Host.Click(back == "BACK" ? "CAREER" : "BACK");
            Host.Frame();
            Assert.Equal(GameObject.Find("5").transform.position, GameObject.Find("highlight").transform.position);
        }
        Host.Click("NEXT");
        Host.Frame();
        Assert.True(Shows("[SELECT CAR]"));
    }

    [Fact]
    public void RandomRaceLaunchesARandomTrack()
    {
        Launch();
        Host.Click("RANDOM RACE");
        Host.Run(1.1f);
        int track = PlayerPrefs.GetInt("raceselected");
        // Track numbers run from 1 to 15, and the loaded level carries the same number.
        Assert.InRange(track, 1, 15);
        Assert.Equal("palya" + track, Application.loadedLevelName);
        Assert.NotNull(GameObject.Find("Player"));
    }

    [Fact]
    public void OptionsSwitchTheSavedSettings()
    {
        Launch();
        Host.Click("CAREER");
        Host.Click("OPTIONS");
        // Each label names the current state and a click flips it: "Music: Off" gives music 1,
        // "Sound Effects: On" gives sfx 0, "Texture Quality: High" gives texturequality 0, and
        // "Opponents' Pimps: Off" gives playwithpimps 1.
        foreach (string label in new[] { "Music: Off", "Sound Effects: On", "Shadows: On", "Texture Quality: High", "Opponents' Pimps: Off" })
            Assert.True(Host.Click(label));
        Assert.Equal(new[] { 1, 0, 0, 0, 1 }, new[] { "music", "sfx", "trakishadows", "texturequality", "playwithpimps" }.Select(PlayerPrefs.GetInt));
        Host.Click("BACK");
        Host.Frame();
        Assert.True(Shows("[SELECT RACE]"));
    }

    [Fact]
    public void CarMenuBrowsesPaintsSetsDifficultyAndSendsLockedCarsToHelp()
    {
        Launch();
        PlayerPrefs.SetInt("playerselectedvehicle", 20);
        Host.Click("CAREER");
        Host.Click("NEXT");
        Host.Frame();
        // GUI.Button presses only the button whose running count of its label equals clickNumber.
        // With the car, paint and difficulty rows drawn in that order, the second ">" is paint and
        // the third is difficulty.
        Host.Click(">", 2);
        Assert.Equal("green", GameObject.FindWithTag("Player").renderer.material.mainTexture.name);
        Host.Click(">", 3);
        Assert.Equal(2, PlayerPrefs.GetInt("difficulty"));
        Host.Click(">");
        Host.Frame();
        // Car 21 is locked, so the big lock shows and the saved vehicle stays at 20.
        Assert.Equal("Traktor 21(Clone)", GameObject.FindWithTag("Player").name);
        Assert.Equal("lock", Part<GUITexture>("biglock").texture.name);
        Assert.Equal(20, PlayerPrefs.GetInt("vehicle"));
        Host.Click("UnLock");
        Host.Frame();
        Assert.True(Shows("Win a race in Career mode"));
        Host.Click("BACK");
        Host.Frame();
        Assert.True(Shows("[SELECT CAR]"));
    }

    [Fact]
    public void CarMenuGoesBackToTheTrackMenuOrByRaceModeToTheMainMenu()
    {
        Launch();
        Host.Click("CAREER");
        Host.Touch("4");
        Host.Click("NEXT");
        Host.Click("BACK");
        Host.Frame();
        // Going back from the car menu highlights the track touched before.
        Assert.Equal(GameObject.Find("4").transform.position, GameObject.Find("highlight").transform.position);
        Host.Click("NEXT");
        // With racemode 2, BACK from the car menu goes to the main menu instead.
        PlayerPrefs.SetInt("racemode", 2);
        Host.Click("BACK");
        Host.Frame();
        Assert.True(Shows("[CAREER]"));
    }

    [Fact]
    public void LoadingScreenLoadsTheSavedLevelAfterASecond()
    {
        Launch();
        Host.Click("CAREER");
        Host.Touch("7");
        Host.Click("NEXT");
        Host.Click("RACE");
        // At 0.9 seconds the loading screen is still up; by 1.1 seconds track 7 has loaded.
        Host.Run(0.9f);
        Assert.True(Shows("Loading..."));
        Host.Run(0.2f);
        Assert.Equal("palya7", Application.loadedLevelName);
    }

    [Fact]
    public void PreviewStageShowsTheSavedCarWhileTheRigTurns()
    {
        Launch();
        PlayerPrefs.SetInt("playerselectedvehicle", 3);
        // The second launch is needed because the first one already placed its car before car 3
        // was saved.
        Launch();
        Assert.Equal("Traktor 3(Clone)", GameObject.FindWithTag("Player").name);
        Assert.Equal(GameObject.FindWithTag("startingpoz").transform.position, GameObject.FindWithTag("Player").transform.position);
        Transform camera = GameObject.Find("Camera").transform;
        Vector3 seen = camera.position;
        Host.Run(1);
        // The camera's local position stays at (0, 3, -10) while its world position moves, so the
        // rig it hangs on is what turns.
        Assert.Equal(new Vector3(0, 3, -10), camera.localPosition);
        Assert.NotEqual(seen, camera.position);
    }
}
