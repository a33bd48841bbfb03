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
        Assert.Equal(1, PlayerPrefs.GetInt("vehicle20unlocked"));
        Assert.Equal(360f, PlayerPrefs.GetFloat("race24highscore"));
        Assert.Equal(2, PlayerPrefs.GetInt("texturequality"));
        Assert.Equal(0, Host.QualityLevel);
        PlayerPrefs.SetInt("sfx", 0);
        PlayerPrefs.SetInt("gamestarted", 1);
        Launch();
        Assert.Equal(0, PlayerPrefs.GetInt("sfx"));
        Assert.Equal(0, PlayerPrefs.GetInt("gamestarted"));
        Assert.Equal(2, Host.QualityLevel);
    }
}
