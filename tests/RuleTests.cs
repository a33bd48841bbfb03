/*
 * Calls the game components' trigger handlers and sets their fields directly, to pin down rules
 * that would take long driving to reach. The rules covered are the first-run switches, lap
 * counting and ranking at the finish lines, the car menu's end arrows, which locked car a pickup
 * unlocks, and when best times and places are saved. Each test launches first so the first-start
 * defaults exist, then loads a scene and finds components by object name. It passes the player's
 * or an opponent's collider to OnTriggerEnter as the engine would on contact.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>The rules the game rests on, each driven through the message the engine would send.</summary>
public class RuleTests : Game
{
    static Collider Racer(string name) => GameObject.Find(name).GetComponent<Collider>();

    [Fact]
    public void FirstRunIsForcedByItsSwitchesOrByANegativeMark()
    {
        // Replaces the first-start scene with one whose forced-first-run and unlock-everything
        // switches are on.
        Host.Register("firststart", () =>
        {
            var start = new GameObject("firststart").AddComponent<firststart>();
            start.forcefirstrun = true;
            start.everythingisunlocked = true;
        });
        Launch();
        Assert.Equal(360f, PlayerPrefs.GetFloat("race3highscore"));
        PlayerPrefs.SetInt("sfx", 0);
        PlayerPrefs.SetFloat("race3highscore", 100);
        // The forced run rewrites sfx back to 1 and unlocks pimp 33, but keeps the saved best of
        // 100 instead of resetting it to 360.
        Launch();
        Assert.Equal(1, PlayerPrefs.GetInt("sfx"));
        Assert.Equal(1, PlayerPrefs.GetInt("pimp33unlocked"));
        Assert.Equal(100f, PlayerPrefs.GetFloat("race3highscore"));
        // Registering the scenes again restores the normal first start. A firstrunnumber of -1
        // then makes it run the first-run pass, which resets the best to 360.
        Scenes.Register();
        PlayerPrefs.SetInt("firstrunnumber", -1);
        Launch();
        Assert.Equal(360f, PlayerPrefs.GetFloat("race3highscore"));
    }

    [Fact]
    public void FinishLineCountsLapsFiveHundredFramesApartOverSeventySecondsAndRanksTiesBehindThePlayer()
    {
        Launch();
        Host.Load("palya1");
        Host.Frame();
        var finish = Part<finish_vulcan1>("finish1");
        var clock = finish.ido.GetComponent<Korido>();
        var laps = finish.korok.GetComponent<korszamlalo>();
        // A crossing counts only when timer is above 500, so 500 is ignored and 501 is set before
        // each later crossing.
        finish.timer = 500;
        finish.OnTriggerEnter(Racer("Player"));
        Assert.Equal(0, finish.playerkor);
        finish.timer = 501;
        clock.aktualiskoridolap1 = 70.5f;
        finish.OnTriggerEnter(Racer("Player"));
        Assert.Equal(2, laps.kor);
        finish.timer = 501;
        // A second lap of exactly 70 seconds leaves the laps display at 2, while the first lap at
        // 70.5 moved it.
        clock.aktualiskoridolap2 = 70;
        finish.OnTriggerEnter(Racer("Player"));
        Assert.Equal(2, finish.playerkor);
        Assert.Equal(2, laps.kor);

        Host.Load("palya1");
        Host.Frame();
        finish = Part<finish_vulcan1>("finish1");
        clock = finish.ido.GetComponent<Korido>();
        clock.currentTime = 150;
        for (int lap = 0; lap < 3; lap++) finish.OnTriggerEnter(Racer("ellenfel1"));
        clock.currentTime = 200;
        for (int lap = 0; lap < 3; lap++) finish.OnTriggerEnter(Racer("ellenfel2"));
        finish.OnTriggerEnter(Racer("ellenfel3"));
        // The first opponent's three crossings record its race time as the clock's 150 at its last
        // crossing.
        Assert.Equal(150f, finish.ellen1racetime);
        // A single crossing leaves the third opponent's target at the hub.
        Assert.Equal("hub", Part<enemi_traktors>("ellenfel3").target.name);
        finish.playerkor = 2;
        finish.timer = 501;
        clock.lap3 = true;
        clock.aktualiskoridolap3 = 75;
        // The player ends lap 3 after the first opponent has already finished, so the player is
        // second. Second place still unlocks track 2 but not car 21, which the lap test shows a
        // win unlocks.
        finish.OnTriggerEnter(Racer("Player"));
        Assert.Equal("Finished on 2 place", finish.finished.guiText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("level2unlocked"));
        Assert.Equal(0, PlayerPrefs.GetInt("vehicle21unlocked"));
    }

    [Fact]
    public void GatedFinishNeedsThreeHelperPassesAndCountsOpponentsToTheLapLimit()
    {
        Launch();
        Host.Load("offroad");
        Host.Frame();
        var finish = Part<finishzaszlo>("finish");
        for (int lap = 0; lap < 4; lap++) finish.OnTriggerEnter(Racer("Player"));
        // Four crossings stop at lap 3, and without the helper passes the player is not finished.
        Assert.Equal(3, finish.playerlap);
        Assert.False(Part<new_traki_control>("Player").finished);
        for (int lap = 0; lap < 5; lap++) finish.OnTriggerEnter(Racer("ellenfel1"));
        // Opponent laps stop at 3 as well, and the opponent is marked finished.
        Assert.Equal(3, finish.enemy1lap);
        Assert.True(Part<enemi_traktors>("ellenfel1").vegzett);
        Assert.Equal(1, finish.Playerpos);
        // After three helper passes, the next crossing finishes the player in second place behind
        // the finished opponent and brings in the parade.
        for (int pass = 0; pass < 3; pass++) Part<finishhelper>("finishhelper").OnTriggerEnter(Racer("Player"));
        finish.OnTriggerEnter(Racer("Player"));
        Assert.Equal(2, Part<place>("eredmenyek").placenumber);
        Assert.NotNull(GameObject.Find("parade(Clone)"));
    }

    [Fact]
    public void CarMenuArrowsStopAtTheEndsAndALockedCarIsNotSaved()
    {
        Launch();
        PlayerPrefs.SetInt("choosedcolor", 4);
        PlayerPrefs.SetInt("difficulty", 3);
        // Paint 4, difficulty 3 and car 21 are each the last choice, so no ">" is drawn. Each row
        // draws only "<" before its label, and the locked car shows UnLock.
        PlayerPrefs.SetInt("playerselectedvehicle", 21);
        Host.Click("CAREER");
        Host.Click("NEXT");
        Host.Frame();
        Assert.DoesNotContain("[>]", Host.Drawn);
        Assert.Equal(new[] { "[<]", "[UnLock]", "[<]", "[Yellow]", "[<]", "[Very Hard]" }, Host.Drawn.Skip(1).Take(6));
        // The locked car 21 is not saved as the vehicle, so it reads 0 until "<" moves to the
        // unlocked car 20.
        Assert.Equal(0, PlayerPrefs.GetInt("vehicle"));
        Host.Click("<");
        Assert.Equal(20, PlayerPrefs.GetInt("vehicle"));
    }

    [Fact]
    public void UnlockPickupChoosesTheHighestLockedCarUpToTheUnlockedRaces()
    {
        Launch();
        Host.Load("palya1");
        Host.Frame();
        // With every car unlocked by the defaults, the track has no pickup and says so.
        Assert.Null(GameObject.Find("unlockpickup"));
        Assert.True(Shows("All Cars Have Been Unlocked!"));
        foreach (int car in new[] { 3, 9, 20 }) PlayerPrefs.SetInt("vehicle" + car + "unlocked", 0);
        Host.Load("palya1");
        Part<extra_unlockvehicle>("unlockpickup").Unlockvehicle();
        // With cars 3, 9 and 20 locked, the pickup unlocks only 9: 20 is beyond the unlocked
        // races, and 9 is the highest locked car within them.
        Assert.Equal(new[] { 0, 1, 0 }, new[] { 3, 9, 20 }.Select(car => PlayerPrefs.GetInt("vehicle" + car + "unlocked")));
        Host.Load("palya1");
        PlayerPrefs.SetInt("vehicle3unlocked", 1);
        // Once car 9 and car 3 are unlocked, only car 20 is locked and it is out of range, so the
        // pickup gives the try-again message.
        Part<extra_unlockvehicle>("unlockpickup").Unlockvehicle();
        Assert.Equal("Win a Race in Career Mode and Try Again Later!", Part<GUIText>("GUImessage").text);
    }

    [Fact]
    public void BestTimeAndBestPositionAreSavedOnlyWhenBetter()
    {
        Launch();
        // raceselected 4 makes both the result screen and the offroad scene save under track 4's
        // keys.
        PlayerPrefs.SetInt("raceselected", 4);
        PlayerPrefs.SetInt("level4bestpospos", 2);
        foreach (float total in new[] { 400f, 300f })
        {
            Host.Load("palya4");
            var results = GameObject.FindWithTag("eredmenyek").GetComponent<savehighscore>();
            results.osszido = total;
            results.enabled = true;
            Host.Frame();
            // A total of 400 is worse than the default 360 and is not saved; 300 is better and
            // replaces it.
            Assert.Equal(System.Math.Min(total, 360f), PlayerPrefs.GetFloat("race4highscore"));
        }
        foreach (int place in new[] { 3, 1 })
        {
            Host.Load("offroad");
            Host.Frame();
            Part<place>("eredmenyek").placenumber = place;
            Host.Frame();
            // Against a saved best place of 2, place 3 is not saved and place 1 is.
            Assert.Equal(System.Math.Min(place, 2), PlayerPrefs.GetInt("level4bestpospos"));
        }
    }
}
