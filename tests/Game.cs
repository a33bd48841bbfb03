using System;
using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the stand-in afresh, with the start's scenes and PlayerPrefs of its own.</summary>
public abstract class Game
{
    protected Game()
    {
        Host.Reset();
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.GetTempFileName());
        Scenes.Register();
    }

    /// <summary>Launches as the start does: firststart, then the main menu.</summary>
    protected static void Launch()
    {
        Host.Load("firststart");
        Host.Run(0.05f);
    }

    protected static bool Shows(string text) => Host.Screen().Contains(text);

    /// <summary>From the main menu through the track and car menus into the track's pre-race menu.</summary>
    protected static void ToRace(string track = "1")
    {
        Launch();
        Host.Click("CAREER");
        Host.Touch(track);
        Host.Click("NEXT");
        Host.Click("RACE");
        Host.Run(1.1f);
    }

    /// <summary>Declines the tutorial, presses START and runs the countdown through GO.</summary>
    protected static void Start()
    {
        Host.Click("The Hell With It!");
        Host.Click("START");
        Host.Run(4.2f);
    }

    protected static T Part<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
}
