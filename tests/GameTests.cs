using System.IO;
using System.Linq;
using DigitalRuby.SoundManagerNamespace;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game's jobs, played through the example's scenes. Each test starts from a first launch.
/// </summary>
public class GameTests
{
    public GameTests()
    {
        File.Delete("playerprefs.txt");
        Engine.Reset();
        Scenes.Launch();
    }

    static string Screen { get { return Scenes.Show(); } }

    static void Relaunch()
    {
        Engine.Reset();
        Scenes.Launch();
    }

    [Fact]
    public void FirstLaunchSeedsProgressThatLaterLaunchesKeep()
    {
        Assert.Contains("Initial ***", Engine.Printed);
        Relaunch();
        Assert.Contains("Not initial", Engine.Printed);
        Assert.Equal(3, PlayerPrefs.GetInt("OnStart"));
        Assert.Equal(1, PlayerPrefs.GetInt("Mute"));
        Assert.Equal(0, PlayerPrefs.GetInt("OpenLevel"));
        Assert.Equal("0,0", PlayerPrefs.GetString("SumScore"));
        Assert.All(Enumerable.Range(1, Scenes.Levels), level => Assert.Equal("0,0", SaveManager.LoadScoreLevels(level)));
    }

    [Fact]
    public void CoinsAndStarsAreCountedShownAndRemoved()
    {
        Scenes.Click("Play");
        Scenes.Click("Tap");
        Engine.Printed.Clear();
        Scenes.Hit("Coin1");
        Scenes.Hit("Star1");
        Assert.StartsWith("scene Level1", Screen);
        Assert.True(Player.Instance.source.isPlaying);
        Assert.Contains("Coins \"1\" Stars \"1\"", Screen);
        Assert.Equal(new[] { "sound coin", "sound star" }, Engine.Printed);
        Assert.Null(Scenes.Find("Coin1"));
        Assert.Null(Scenes.Find("Star1"));
    }

    [Fact]
    public void TheGoalSavesTheLevelAndNextPlaysTheNextOne()
    {
        Scenes.Click("Play");
        Scenes.Click("Tap");
        Scenes.Hit("Goal");
        Assert.Contains("LevelComplete: Level \"1\"", Screen);
        Assert.Equal(1, SaveManager.loadOpenLevel());
        Scenes.Click("Next");
        Assert.Contains("HUD: Level \"Level 2\"", Screen);
    }

    [Fact]
    public void TheLevelCompleteScreenLightsTheStarsOfThisRunOnly()
    {
        Scenes.Click("Play");
        Scenes.Click("Tap");
        Scenes.Hit("Star1");
        Scenes.Hit("Star2");
        Scenes.Hit("Goal");
        Assert.Contains("star star no_star [Next]", Screen);
        Scenes.Click("Next");
        Scenes.Click("Tap");
        Scenes.Hit("Star1");
        Scenes.Hit("Goal");
        Assert.Contains("star no_star no_star [Next]", Screen);
    }

    [Fact]
    public void HomeOpensOnTheMenuWithLoopingMusicAndTheSavedSoundOn()
    {
        Assert.Contains("Menu: [Volume volume] [Play]", Screen);
        Assert.Contains("menu plays looping", Engine.Printed);
        Assert.DoesNotContain("menu muted", Engine.Printed);
        Assert.All(SoundScript.Instance.SoundAudioSources, source => Assert.False(source.mute));
    }
}
