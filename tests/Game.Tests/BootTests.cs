// Tests of the boot (scene 0) and of a scene change through the loading screen (scene 4).
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Drives the game from scene 0, and through one scene change, and checks the preferences the boot
/// writes, the loading bar's progress and how many Scripts objects survive reloads. RunUntilScene
/// is shared with other tests. It advances 0.02-second frames until SceneManager.current matches
/// the scene asked or its time runs out, and it samples the loading bar on each frame.
/// </summary>
public class BootTests
{
    /// <summary>Runs frames until that scene is loaded; returns the last value the loading bar showed.</summary>
    internal static float RunUntilScene(int scene, float seconds = 10)
    {
        // Starts at -1 so a caller can tell that no bar was seen; this is also the result when the
        // scene is already current and no frame runs.
        float bar = -1;
        // Runs at most seconds / 0.02 frames, which is 500 with the default 10 seconds.
        for (int i = 0; i < seconds / 0.02f && SceneManager.current != scene; i++)
        {
            // Gives null on frames with no loadingBar object, which leaves bar unchanged.
            var slider = Play.Object("loadingBar")?.GetComponent<Slider>();
            Play.Do("wait 0.02");
            // Read even when the frame's scene load has just destroyed it.
            if (!(slider is null)) bar = slider.value;
        }
        return bar;
    }

    [Fact]
    public void TheBootWritesTheStartingValues()
    {
        Play.From(0);
        // Asks for many keys in one command; the expected text has one 'key: value' line per key,
        // in the order asked.
        string prefs = Play.Do("prefs coins shells sfxActive bgmActive goldfishMoveSpeed goldfishHungerRate goldfishDropRate scratchyActive bigMommaActive timmyActive clambellDropRate maxFood foodLevel goldfishCap clambellUpgradeLevel goldfishCodeCalico");
        Assert.Equal("coins: 100\nshells: 0\nsfxActive: 0\nbgmActive: 0\ngoldfishMoveSpeed: 8\ngoldfishHungerRate: 5\ngoldfishDropRate: 5\n"
            + "scratchyActive: 0\nbigMommaActive: 0\ntimmyActive: 1\nclambellDropRate: 20\nmaxFood: 3\nfoodLevel: 1\ngoldfishCap: 10\n"
            + "clambellUpgradeLevel: 0\ngoldfishCodeCalico: TapTapCaliGo\n", prefs);
        // The show output writes 'name value' with no colon, unlike prefs.
        Assert.Contains("coins 100\nshells 0\n", Play.Do("show"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheBootReachesTheHomeTankThroughItsProgressBar()
    {
        Play.From(0);
        // At 1.9 seconds the boot is still in scene 0 and the bar still reads 0, so the bar only
        // moves after that.
        Play.Do("wait 1.9");
        Assert.Equal(0, SceneManager.current);
        Assert.Equal(0, Play.Object("loadingBar").GetComponent<Slider>().value);
        float bar = RunUntilScene(1);
        Assert.Equal(1, SceneManager.current);
        Assert.Equal(1, bar);
        Assert.Contains("coins 100\n", Play.Do("show"));
    }

    [Fact]
    public void ASceneChangeFadesPassesTheLoadingScreenAndArrivesInTheSceneAsked()
    {
        Play.From(6);
        Play.Do("wait 1", "press exitGame");
        // The press shows fadeOut and sets the fade trigger on sceneFade; one second later scene 4
        // shows exactly one of fact0 to fact4 and an empty bar.
        Assert.True(Play.Active("fadeOut"));
        Assert.Equal("fade", Play.Object("sceneFade").GetComponent<Animator>().triggers.Last());
        Play.Do("wait 1");
        Assert.Equal(4, SceneManager.current);
        Assert.Single(Enumerable.Range(0, 5), i => Play.Active("fact" + i));
        Assert.Equal(0, Play.Object("loadingBar").GetComponent<Slider>().value);
        Assert.Empty(Engine.Errors);
        Assert.Equal(1, RunUntilScene(2));
        Assert.Equal(2, SceneManager.current);
        Assert.Equal("nextScene: 2\n", Play.Do("prefs nextScene"));
    }

    [Fact]
    public void OnlyTheFirstScriptsObjectSurvivesSceneLoads()
    {
        Play.From(0);
        var first = Play.Object("Scripts");
        RunUntilScene(1);
        // Reloading scene 0 makes a second Scripts object while the first still exists; once scene
        // 1 is reached again only the first remains, and the copy compares equal to null.
        SceneManager.LoadNow(0);
        var second = Engine.Objects.Single(o => o.name == "Scripts" && o != first);
        RunUntilScene(1);
        Assert.Equal(new[] { first }, Engine.Objects.Where(o => o.name == "Scripts"));
        Assert.True(second == null);
        Assert.Empty(Engine.Errors);
    }
}
