/*
 * Drives the game end to end through the Scenes helpers: clicks, hits, swipes and timed waits.
 * Each test then reads back the rendered Screen text, the Engine.Printed log of sounds, ads and
 * quits, and values saved through SaveManager or PlayerPrefs. The constructor deletes the prefs
 * file, then resets and launches the engine before every test. Relaunch resets and launches
 * without deleting, so values seeded through SaveManager carry into the new launch. The engine,
 * its log, the Instance singletons and the prefs file are shared statics, so the assembly
 * attribute turns off parallel test runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using DigitalRuby.SoundManagerNamespace;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game's jobs, played through the example's scenes, then the rules they rest on. Each test
/// starts from a first launch.
/// </summary>
public class GameTests
{
    /// <summary>
    /// The exact log line that every Store button in the menu, game over and all-complete tests
    /// must produce.
    /// </summary>
    const string Store = "opens market://details?id=com.example.puzzlegame";

    public GameTests()
    {
        // The file goes before the reset and launch, so nothing an earlier test saved is on disk
        // when this launch starts.
        File.Delete("playerprefs.txt");
        Engine.Reset();
        Scenes.Launch();
    }

    /// <summary>
    /// Calls Scenes.Show on every read, so a value kept from before an action is stale and must not
    /// be reused.
    /// </summary>
    static string Screen { get { return Scenes.Show(); } }

    /// <summary>
    /// Keeps the prefs file, unlike the constructor, so the new launch starts from whatever the
    /// test seeded just before.
    /// </summary>
    static void Relaunch()
    {
        Engine.Reset();
        Scenes.Launch();
    }

    /// <summary>
    /// On a first launch no level is open yet, so Play loads Level1; Tap then starts the run.
    /// </summary>
    static void PlayFromHome()
    {
        Scenes.Click("Play");
        Scenes.Click("Tap");
    }

    /// <summary>
    /// Scenes.Find gives null for a name no longer in the scene, so a missing object ends here in a
    /// NullReferenceException.
    /// </summary>
    static T Of<T>(string name) where T : Component
    {
        return Scenes.Find(name).GetComponent<T>();
    }

    static void Clicked(string name)
    {
        // The log is cleared first, so the click sound found below comes from this click and not
        // from an earlier one.
        Engine.Printed.Clear();
        Scenes.Click(name);
        Assert.Contains("sound click", Engine.Printed);
    }

    [Fact]
    public void HomeOpensOnTheMenuWithLoopingMusicAndTheSavedSoundOn()
    {
        Assert.Contains("Menu: [Volume volume] [Play]", Screen);
        Assert.Contains("menu plays looping", Engine.Printed);
        Assert.DoesNotContain("menu muted", Engine.Printed);
        // A first launch seeds Mute as 1, and 1 means sound on, so no source starts muted.
        Assert.All(SoundScript.Instance.SoundAudioSources, source => Assert.False(source.mute));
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
        // Scores are stored as "coins,stars", so "0,0" means nothing collected yet in any level.
        Assert.All(Enumerable.Range(1, Scenes.Levels), level => Assert.Equal("0,0", SaveManager.LoadScoreLevels(level)));
    }

    [Fact]
    public void PlayLoadsTheLevelAfterTheCompletedOnesOrTheCompletionScreen()
    {
        // The open count is the number of completed levels, and Play loads the one after it: 1
        // gives Level2. Play reads the value at the click, so no relaunch is needed here.
        SaveManager.SaveOpenLevels(1);
        Clicked("Play");
        Assert.StartsWith("scene Level2", Screen);
        SaveManager.SaveOpenLevels(Scenes.Levels);
        // Relaunch is the way back to Home from Level2 once every level counts as complete.
        Relaunch();
        Scenes.Click("Levels");
        Clicked("Play2");
        Assert.StartsWith("scene Home", Screen);
        // With every level complete, Play2 on the level list stays in Home and shows the
        // completion canvas instead of loading a scene.
        Assert.Contains("AllComplete: [Replay] [Levels] [Store]", Screen);
    }

    [Fact]
    public void MenuButtonsSwitchCanvasesOpenTheStoreAndQuit()
    {
        Clicked("Levels");
        Assert.StartsWith("scene Home\nLevelList:", Screen);
        Clicked("Home");
        Assert.StartsWith("scene Home\nMenu:", Screen);
        Assert.DoesNotContain("LevelList", Screen);
        Clicked("Store");
        Assert.Contains(Store, Engine.Printed);
        // Exit is clicked without Clicked, so only the quit line is checked, not a click sound.
        Scenes.Click("Exit");
        Assert.Contains("quits", Engine.Printed);
    }

    [Fact]
    public void VolumeFlipsMusicAndSoundsAndSavesIt()
    {
        // The first pass mutes and the second unmutes. The exact log shows that Volume prints only
        // the menu line and no click sound. The saved value is 0 while muted.
        foreach (bool muted in new[] { true, false })
        {
            Engine.Printed.Clear();
            Scenes.Click("Volume");
            Assert.Equal(new[] { muted ? "menu muted" : "menu unmuted" }, Engine.Printed);
            Assert.Contains(muted ? "[Volume mute]" : "[Volume volume]", Screen);
            Assert.All(SoundScript.Instance.SoundAudioSources, source => Assert.Equal(muted, source.mute));
            Assert.Equal(muted ? 0 : 1, SaveManager.LoadMute());
        }
    }

    [Fact]
    public void LevelListUnlocksTheCompletedLevelsAndTheNextWithTheirStars()
    {
        SaveManager.SaveOpenLevels(1);
        // A score of "3,2" lights two of the level's three stars. Level2 is open as the next
        // level, and Level3 is locked and shows its off sprite.
        SaveManager.SaveScoreLevels(1, "3,2");
        Relaunch();
        Scenes.Click("Levels");
        Assert.Contains("[Level1 level Number \"1\" open star star no_star] [Level2 level Number \"2\" open no_star no_star no_star] "
            + "[Level3 off level_off Number \"3\" locked no_star no_star no_star]", Screen);
        Scenes.Click("Level3");
        // A locked button leaves the player in Home; an open one loads its scene and saves it as
        // the current level.
        Assert.StartsWith("scene Home", Screen);
        Scenes.Click("Level2");
        Assert.StartsWith("scene Level2", Screen);
        Assert.Equal(2, SaveManager.loadCurentLevel());
    }

    [Fact]
    public void LevelStartShowsTheLevelAndOtherLevelsTotalsThenTapStartsMusicAndRun()
    {
        SaveManager.SaveOpenLevels(2);
        // Level 1's 3 coins and 1 star appear in the HUD totals, but level 2's own "4,2" does not,
        // because the HUD sums the other levels only. Mute 0 makes the game music start muted.
        SaveManager.SaveScoreLevels(1, "3,1");
        SaveManager.SaveScoreLevels(2, "4,2");
        SaveManager.SaveMute(0);
        Relaunch();
        Scenes.Click("Levels");
        Scenes.Click("Level2");
        // The wait lets physics steps run before the runner's resting place is read.
        Scenes.Wait(0.2f);
        Assert.Contains("HUD: Level \"Level 2\" Coins \"3\" Stars \"1\" [Pause]\n  TapToPlay: [Tap]\nPlayer at (0, 1)", Screen);
        Engine.Printed.Clear();
        Scenes.Click("Tap");
        Assert.Equal(new[] { "game plays looping, muted" }, Engine.Printed);
        Assert.DoesNotContain("TapToPlay", Screen);
        Assert.True(Scenes.Find("Player").transform.position.x > 0);
    }

    [Fact]
    public void TheRunnerRunsRightOnTheGroundWhileTheBackgroundScrolls()
    {
        Scenes.Click("Play");
        // The runner is turned to face left before the run, so the later scale check proves that
        // running turns it back to face right.
        Scenes.Find("Player").transform.localScale = new Vector3(-1, 1, 1);
        Scenes.Click("Tap");
        Scenes.Wait(1);
        Animator animator = Of<Animator>("Player");
        Assert.Equal(5, Of<Rigidbody2D>("Player").velocity.x);
        Assert.Equal(1, Scenes.Find("Player").transform.localScale.x);
        Assert.Equal(1, animator.GetInteger("mouvement"));
        Assert.Equal(0, animator.GetLayerWeight(1));
        Assert.Equal(1, ParallaxScript.Horizontal);
        Assert.True(Of<Renderer>("Background").material.mainTextureOffset.x > 0);
        // An upward swipe lifts the runner off the ground, and animator layer 1 is expected at
        // full weight while it is in the air.
        Scenes.Swipe(false, 0, 0, 0, 100);
        Scenes.Wait(0.1f);
        Assert.Equal(1, animator.GetLayerWeight(1));
    }

    [Fact]
    public void AnUpSwipeJumpsOnceFromTheGroundButNotWhileSliding()
    {
        PlayFromHome();
        Engine.Printed.Clear();
        Scenes.Swipe(true, 0, 0, 0, 100);
        // The jump takes effect on a frame, so one frame runs before the sound and velocity are
        // read.
        Engine.Frame();
        Assert.Equal(new[] { "sound jump" }, Engine.Printed);
        Assert.InRange(Of<Rigidbody2D>("Player").velocity.y, 7, 8);
        // Two seconds let the runner land, and the down swipe then starts a slide, during which
        // the second up swipe must do nothing.
        Scenes.Wait(2);
        Scenes.Swipe(true, 0, 100, 0, 0);
        Engine.Printed.Clear();
        Scenes.Swipe(true, 0, 0, 0, 100);
        Engine.Frame();
        Assert.Empty(Engine.Printed);
        Assert.Equal(0, Of<Rigidbody2D>("Player").velocity.y);
    }

    [Fact]
    public void ADownSwipeSlidesWithTheBodyColliderOffUntilTheSlideEnds()
    {
        PlayFromHome();
        Engine.Printed.Clear();
        Scenes.Swipe(true, 0, 100, 0, 0);
        // The slide sound and collider switch come straight from the swipe, with no frame in
        // between.
        Assert.Equal(new[] { "sound slide" }, Engine.Printed);
        Assert.True(PlayerControler.Instance.Slide);
        Assert.False(PlayerControler.Instance.PlayerCollider.enabled);
        // The slide is over within 1.1 seconds, so the body collider is back on.
        Scenes.Wait(1.1f);
        Assert.False(PlayerControler.Instance.Slide);
        Assert.True(PlayerControler.Instance.PlayerCollider.enabled);
    }

    [Fact]
    public void CoinsAndStarsAreCountedShownAndRemovedByThePlayerOnly()
    {
        PlayFromHome();
        // The coin is sent a collider from Box, not from the player, so Coin2 must stay in the
        // scene and count for nothing.
        Scenes.Find("Coin2").SendMessage("OnTriggerEnter2D", Of<BoxCollider2D>("Box"));
        Engine.Printed.Clear();
        Scenes.Hit("Coin1");
        Scenes.Hit("Star1");
        Assert.True(Player.Instance.source.isPlaying);
        Assert.Contains("Coins \"1\" Stars \"1\"", Screen);
        Assert.Equal(new[] { "sound coin", "sound star" }, Engine.Printed);
        Assert.Null(Scenes.Find("Coin1"));
        Assert.Null(Scenes.Find("Star1"));
        Assert.NotNull(Scenes.Find("Coin2"));
    }

    [Fact]
    public void ATrapKillsAndTheGameOverScreenFollowsAfterTwoSeconds()
    {
        PlayFromHome();
        Engine.Printed.Clear();
        Scenes.Hit("Trap");
        Assert.Equal(new[] { "game stops", "sound trap", "interstitial ad shows" }, Engine.Printed);
        Assert.True(PlayerControler.dead);
        // The game over canvas must not show at 1.9 seconds but must show by 2.1, which pins its
        // delay to about two seconds.
        Scenes.Wait(1.9f);
        Assert.DoesNotContain("GameOver", Screen);
        Scenes.Wait(0.2f);
        Assert.Contains("GameOver: [Restart] [Levels] [Store] [Exit]", Screen);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, ParallaxScript.Horizontal);
    }

    // 13, with Next of 14
    [Fact]
    public void TheGoalSavesTheLevelAndNextPlaysTheNextOne()
    {
        PlayFromHome();
        // One coin and no stars give the saved score "1,0", and the open count rises from 0 to 1.
        Scenes.Hit("Coin1");
        Engine.Printed.Clear();
        Scenes.Hit("Goal");
        Assert.Equal(new[] { "game stops", "sound goal", "interstitial ad shows" }, Engine.Printed);
        Assert.Contains("LevelComplete: Level \"1\" Coins \"1\" no_star no_star no_star", Screen);
        Assert.Equal("1,0", SaveManager.loadSumScore());
        Assert.Equal("1,0", SaveManager.LoadScoreLevels(1));
        Assert.Equal(1, SaveManager.loadOpenLevel());
        Assert.Equal(0, Time.timeScale);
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
        // The first run took two stars. The second took only one, and its screen must light one,
        // not the two stars saved earlier.
        Assert.Contains("star star no_star [Next]", Screen);
        Scenes.Click("Next");
        Scenes.Click("Tap");
        Scenes.Hit("Star1");
        Scenes.Hit("Goal");
        Assert.Contains("star no_star no_star [Next]", Screen);
    }

    [Fact]
    public void LevelCompleteReplaysListsOrEndsAfterTheLastLevel()
    {
        PlayFromHome();
        Scenes.Hit("Goal");
        Clicked("Replay");
        Assert.StartsWith("scene Level1\nHUD: Level \"Level 1\"", Screen);
        Scenes.Click("Tap");
        Scenes.Hit("Goal");
        Clicked("Levels");
        Assert.StartsWith("scene Home\nLevelList:", Screen);
        // Leaving level complete for the level list is expected to leave the saved value at 0.
        Assert.Equal(0, SaveManager.LoadShowLevels());
        // With all but the last level open, Play2 loads the last one, and Next after its goal has
        // no level left, so the completion screen shows.
        SaveManager.SaveOpenLevels(Scenes.Levels - 1);
        Scenes.Click("Play2");
        Scenes.Click("Tap");
        Scenes.Hit("Goal");
        Clicked("Next");
        Assert.Contains("AllComplete:", Screen);
    }

    [Fact]
    public void GameOverRestartsListsGoesHomeOrOpensTheStore()
    {
        PlayFromHome();
        Die();
        Clicked("Restart");
        // A restart shows Coins 0 and Stars 0 again, and waits for Tap, like a fresh load.
        Assert.StartsWith("scene Level1\nHUD: Level \"Level 1\" Coins \"0\" Stars \"0\" [Pause]\n  TapToPlay", Screen);
        Scenes.Click("Tap");
        Die();
        Clicked("Levels");
        Assert.StartsWith("scene Home\nLevelList:", Screen);
        Scenes.Click("Play2");
        Scenes.Click("Tap");
        Die();
        Clicked("Exit");
        Assert.StartsWith("scene Home\nMenu:", Screen);
        PlayFromHome();
        Die();
        Clicked("Store");
        Assert.Contains(Store, Engine.Printed);
        // Opening the store also closes the game over canvas.
        Assert.DoesNotContain("GameOver", Screen);
    }

    [Fact]
    public void AllCompleteReplaysTheCurrentLevelListsOrOpensTheStore()
    {
        SaveManager.SaveOpenLevels(Scenes.Levels);
        // Replay on the completion screen loads this saved current level, so it must go to Level2.
        SaveManager.SaveCurentLevel(2);
        Scenes.Click("Play");
        Clicked("Store");
        Assert.Contains(Store, Engine.Printed);
        Assert.DoesNotContain("AllComplete", Screen);
        Scenes.Click("Play");
        Clicked("Replay");
        Assert.StartsWith("scene Level2", Screen);
        Scenes.Click("Pause");
        // Pause then Home is the way back to the menu from Level2.
        Scenes.Click("Home");
        Scenes.Click("Play");
        Clicked("Levels");
        Assert.StartsWith("scene Home\nLevelList:", Screen);
    }

    [Fact]
    public void PauseStopsTheGameUntilResumedOrLeavesIt()
    {
        PlayFromHome();
        Transform runner = Scenes.Find("Player").transform;
        Clicked("Pause");
        Assert.Contains("game pauses", Engine.Printed);
        Assert.Contains("  PauseMenu: [Resume] [Restart] [Levels] [Home]", Screen);
        Assert.Equal(0, ParallaxScript.Horizontal);
        float x = runner.position.x;
        Scenes.Wait(0.5f);
        // With the game paused, half a second of waiting must not move the runner at all.
        Assert.Equal(x, runner.position.x);
        Clicked("Resume");
        Assert.Contains("game plays looping", Engine.Printed);
        Assert.DoesNotContain("PauseMenu", Screen);
        Assert.True(runner.position.x > x);
        Scenes.Click("Pause");
        Clicked("Restart");
        Assert.Contains("TapToPlay", Screen);
        // Restart puts the runner back at x 0, waiting for Tap.
        Assert.Equal(0, Scenes.Find("Player").transform.position.x);
        Scenes.Click("Pause");
        Clicked("Levels");
        Assert.StartsWith("scene Home\nLevelList:", Screen);
        Scenes.Click("Play2");
        Scenes.Click("Pause");
        Clicked("Home");
        Assert.StartsWith("scene Home\nMenu:", Screen);
    }

    [Fact]
    public void TheBannerShowsOffHomeAndInterstitialsShowWhenLoaded()
    {
        // At launch on Home, the banner is first shown at the top and then hidden. ShowBanner
        // followed by one frame on Home repeats both lines.
        Assert.Equal(new[] { "banner ad shows at Top", "banner ad hidden" }, Engine.Printed.Where(line => line.StartsWith("banner")));
        Engine.Printed.Clear();
        AdManager.Instance.ShowBanner();
        Engine.Frame();
        Assert.Equal(new[] { "banner ad shows at Top", "banner ad hidden" }, Engine.Printed);
        Engine.Printed.Clear();
        AdManager.Instance.ShowFull();
        AdManager.Instance.ShowFull();
        // The private field is overwritten through reflection between the second and third of four
        // ShowFull calls; the log must then hold exactly three interstitials.
        typeof(AdManager).GetField("fullId", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(AdManager.Instance, "");
        AdManager.Instance.ShowFull();
        AdManager.Instance.ShowFull();
        Assert.Equal(3, Engine.Printed.Count(line => line == "interstitial ad shows"));
    }

    [Fact]
    public void SoundScriptPlaysPausesAndMutesItsSourcesByIndex()
    {
        SoundScript sound = SoundScript.Instance;
        Engine.Printed.Clear();
        sound.Play_S(0);
        sound.Play_M(0);
        sound.Pause_M(0);
        sound.Resume_M(0);
        sound.Mute_M();
        sound.Volume_M();
        sound.Stop_M(0);
        sound.Mute_S();
        // Index 6 plays the goal sound, muted after Mute_S and plain after Volume_S. Index 7
        // throws, so there are exactly seven sound sources, 0 to 6.
        sound.Play_S(6);
        sound.Volume_S();
        sound.Play_S(6);
        Assert.Equal(new[] { "sound click", "music plays looping", "music pauses", "music resumes", "music muted", "music unmuted",
            "music stops", "sound goal, muted", "sound goal" }, Engine.Printed);
        Assert.Throws<IndexOutOfRangeException>(() => sound.Play_S(7));
    }

    [Fact]
    public void PropsFallOnceThePlayerTouchesOrLeavesThemAndTheSawTurns()
    {
        Scenes.Click("Play");
        Scenes.Wait(0.2f);
        // The box stays at y 3 until touched, even after physics steps.
        Assert.Equal(3, Scenes.Find("Box").transform.position.y);
        Scenes.Hit("Box");
        // The scene's box falls at gravity scale 0.5 once hit.
        Assert.Equal(0.5f, Of<Rigidbody2D>("Box").gravityScale);
        Assert.True(Of<Rigidbody2D>("Box").velocity.y < 0);
        foreach (string body in new[] { "GroundFall", "DetectionBody" })
        {
            Assert.Equal(RigidbodyType2D.Kinematic, Of<Rigidbody2D>(body).bodyType);
            // DetectionBody turns dynamic when the player leaves its separate Detection object,
            // while GroundFall turns dynamic when the player leaves the body itself.
            Scenes.Leave(body == "DetectionBody" ? "Detection" : body);
            Assert.Equal(RigidbodyType2D.Dynamic, Of<Rigidbody2D>(body).bodyType);
            Assert.True(Of<Rigidbody2D>(body).velocity.y < 0);
        }
        float angle = Scenes.Find("Saw").transform.eulerAngles.z;
        Scenes.Wait(0.2f);
        // 20 degrees in 0.2 seconds gives the saw a turn of 100 degrees a second.
        Assert.Equal(angle + 20, Scenes.Find("Saw").transform.eulerAngles.z);
    }

    // The rules the jobs rest on.

    [Fact]
    public void AReplayKeepsTheBestScoreOnlyMoreCoinsAndAsManyStarsReplaceIt()
    {
        SaveManager.SaveOpenLevels(1);
        SaveManager.SaveScoreLevels(1, "1,1");
        Relaunch();
        Scenes.Click("Levels");
        Scenes.Click("Level1");
        // Against the best score "1,1": two coins and no stars has more coins but fewer stars, so
        // the best stays. One coin and one star is only equal, so it stays too. Two coins and one
        // star gives "2,1". Replaying level 1 never raises the open count.
        foreach (var (items, best) in new[] { (new[] { "Coin1", "Coin2" }, "1,1"), (new[] { "Coin1", "Star1" }, "1,1"), (new[] { "Coin1", "Coin2", "Star1" }, "2,1") })
        {
            Scenes.Click("Tap");
            foreach (string item in items) Scenes.Hit(item);
            Scenes.Hit("Goal");
            Assert.Equal(best, SaveManager.LoadScoreLevels(1));
            Scenes.Click("Replay");
        }
        Assert.Equal(1, SaveManager.loadOpenLevel());
    }

    [Fact]
    public void TheLevelListUnlocksNoMoreThanItsButtons()
    {
        SaveManager.SaveOpenLevels(Scenes.Levels);
        Relaunch();
        Scenes.Click("Levels");
        Assert.DoesNotContain("locked", Screen);
        // Every level is open, so no button is locked, and the last button, Level3, shows as open.
        Assert.Contains("[Level3 level Number \"3\" open", Screen);
    }

    [Fact]
    public void OnlyASwipeWithin30DegreesOfVerticalCounts()
    {
        PlayFromHome();
        Engine.Printed.Clear();
        // A zero-length swipe and one from (0,0) to (100,30) must do nothing; the second lies
        // about 73 degrees off vertical.
        Scenes.Swipe(false, 10, 10, 10, 10);
        Scenes.Swipe(false, 0, 0, 100, 30);
        Assert.Empty(Engine.Printed);
        // From (0,0) to (30,100), atan(30/100) is about 16.7 degrees off vertical, so it counts.
        Scenes.Swipe(false, 0, 0, 30, 100);
        Assert.Equal(new[] { "up swipe" }, Engine.Printed);
    }

    [Fact]
    public void ABoxWithoutAPositiveGravityFallsAt0Point3()
    {
        Scenes.Click("Play");
        // The box is built by hand at x 130, y 3, and one frame runs before the hit; its gravity
        // scale must end at 0.3, not the 0.5 of the scene's box.
        GameObject box = Scenes.Make("Box0", null, 130, 3);
        box.With<Rigidbody2D>();
        box.With<BoxCollider2D>();
        box.With<BoxScript>();
        Engine.Frame();
        Scenes.Hit("Box0");
        Assert.Equal(0.3f, box.GetComponent<Rigidbody2D>().gravityScale);
    }

    [Fact]
    public void TheBackgroundScrollsOnlyPastTheFurthestPlaceWithinItsBounds()
    {
        PlayFromHome();
        Scenes.Wait(0.5f);
        Transform runner = Scenes.Find("Player").transform;
        // The runner is put 1 unit behind the furthest x it has reached. At 5 units a second, 0.1
        // seconds (0.5 units) leaves it behind that mark and the background still. After 0.4
        // seconds (2 units) it is past the mark and scrolling again.
        float furthest = runner.position.x;
        runner.position = new Vector3(furthest - 1, 1);
        Scenes.Wait(0.1f);
        Assert.Equal(0, ParallaxScript.Horizontal);
        Scenes.Wait(0.3f);
        Assert.Equal(1, ParallaxScript.Horizontal);
        // x 500 lies outside the background's bounds, so scrolling stops again.
        runner.position = new Vector3(500, 1);
        Engine.Frame();
        Assert.Equal(0, ParallaxScript.Horizontal);
    }

    static void Die()
    {
        Scenes.Hit("Trap");
        // 2.1 seconds is past the two-second delay after the trap, so the game over canvas is
        // already up.
        Scenes.Wait(2.1f);
        Assert.Contains("GameOver", Screen);
    }
}
