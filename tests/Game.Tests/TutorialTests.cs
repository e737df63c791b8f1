// Tests of the tutorial (scene 6): Nugget's lines, feeding, coins, the free goldfish, the fight and the ways out.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TutorialTests
{
    static string Line
    {
        // The text is read again on every use, so it always gives the line on screen at that
        // moment.
        get { return Play.Object("nuggetText").GetComponent<Text>().text; }
    }

    static void WaitFor(string name)
    {
        // Polls in 0.02 second steps up to 600 times, about 12 seconds, and returns quietly if the
        // object never appears, so the next tap or assert is what fails.
        for (int i = 0; i < 600 && !Play.Active(name); i++) Play.Do("wait 0.02");
    }

    /// <summary>Waits for "tap to continue" and taps it.</summary>
    static void Continue()
    {
        WaitFor("tapContinue");
        Play.Do("tap tapContinue");
    }

    /// <summary>From the first line to "Tap the screen to drop food.", and past its two seconds.</summary>
    static void ToFeeding()
    {
        Play.From(6);
        Continue();
        Continue();
        // Half a second is allowed beyond the two seconds, so the first feed comes after them.
        Play.Do("wait 2.5");
    }

    static void FeedTwice()
    {
        // Each tap drops food and the three-second wait lets the goldfish eat it before the next
        // tap; two feeds are what grow it.
        Play.Do("tap tutorialFoodSpawner", "wait 3", "tap tutorialFoodSpawner", "wait 3");
    }

    static void CollectTwoCoins()
    {
        Continue();
        for (int i = 0; i < 2; i++)
        {
            // Both coins are waited for and tapped under the same name, coin0.
            WaitFor("coin0");
            Play.Do("tap coin0", "wait 1.5");
        }
    }

    /// <summary>Buys the free goldfish and follows the lines until Cali Mari swims in.</summary>
    static void ToTheFight()
    {
        ToFeeding();
        FeedTwice();
        CollectTwoCoins();
        Play.Do("wait 2.1", "press PurchaseGoldfish");
        // Three taps run through the lines that follow the purchase until Scratchy and Cali Mari
        // are in the tank.
        Continue();
        Continue();
        Continue();
    }

    /// <summary>Only the messages Cali Mari sends to what has no "eaten" (Scratchy, food, coins).</summary>
    static void AssertOnlyUneatenErrors()
    {
        // Assert.All passes on an empty list, so a run with no errors passes too.
        Assert.All(Engine.Errors, e => Assert.Equal("SendMessage eaten has no receiver!", e));
    }

    [Fact]
    public void TheTutorialRunsFromItsFirstLineToTheLevel()
    {
        Play.From(6);
        Play.Do("wait 0.02");
        Assert.StartsWith("Hi, I'm Nugget!", Line);
        ToTheFight();
        Play.Do("wait 0.3", "tap CaliMari", "tap CaliMari", "tap CaliMari", "tap CaliMari", "tap CaliMari");
        Continue();
        Continue();
        Assert.StartsWith("Well, it looks like I have nothing left to teach you.", Line);
        Continue();
        Assert.True(Play.Active("fadeOut"));
        AssertOnlyUneatenErrors();
        // Leaving the tutorial passes through scene 4, with nextScene set to 2, before the level
        // in scene 2 loads.
        BootTests.RunUntilScene(4);
        Assert.Equal("nextScene: 2\n", Play.Do("prefs nextScene"));
        BootTests.RunUntilScene(2);
        Assert.Equal(2, SceneManager.current);
    }

    [Fact]
    public void FeedingTwiceGrowsTheGoldfish()
    {
        ToFeeding();
        Assert.Equal("Tap the screen to drop food.", Line);
        Play.Do("tap tutorialFoodSpawner", "wait 3");
        Assert.Equal("Keep feeding your fish to keep them alive.", Line);
        Assert.True(Play.Active("GoldfishSmall"));
        Play.Do("tap tutorialFoodSpawner", "wait 3");
        Assert.Equal("Oh look, you have fed him so much he has grown!", Line);
        Assert.True(Play.Active("GoldfishBig"));
        Assert.False(Play.Active("GoldfishSmall"));
        Assert.True(Play.Active("growEffect[0]"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AFeedEatenInsideTheFirstTwoSecondsStillCountsAndTheTutorialGoesOnToCoins()
    {
        Play.From(6);
        Continue();
        Continue();
        // Unlike ToFeeding there is no 2.5 second wait, so this feed is eaten within the feeding
        // line's first two seconds and must still count.
        Play.Do("tap tutorialFoodSpawner", "wait 3");
        Assert.Equal("Keep feeding your fish to keep them alive.", Line);
        Play.Do("tap tutorialFoodSpawner", "wait 3");
        Continue();
        Assert.StartsWith("When your goldfish grow bigger", Line);
    }

    [Fact]
    public void TheGrownFishDropsCoinsAndTwoCollectedMoveOn()
    {
        ToFeeding();
        FeedTwice();
        CollectTwoCoins();
        Play.Do("wait 1");
        // Each coin is worth 15, as the single-coin test's $15 shows, so two make $30.
        Assert.Equal("$30", Play.Object("coinText").GetComponent<Text>().text);
        Assert.StartsWith("Now you have earnt enough to buy another goldfish", Line);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheFreeGoldfishJoinsTheTank()
    {
        ToFeeding();
        FeedTwice();
        CollectTwoCoins();
        Play.Do("wait 2.1", "press PurchaseGoldfish", "wait 0.1");
        Assert.True(Play.Active("boughtGoldfish0"));
        Assert.InRange(Play.Object("boughtGoldfish0").transform.position.x, -8, 7);
        // The total is still $30 after the purchase, so this goldfish costs nothing.
        Assert.Equal("$30", Play.Object("coinText").GetComponent<Text>().text);
        Assert.StartsWith("Now he has a friend to play with.", Line);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ScratchyArrivesAndFiveTapsBeatCaliMari()
    {
        ToTheFight();
        Assert.True(Play.Active("Scratchy"));
        Assert.Equal("Tap on Cali Mari to damage him and scare him off", Line);
        // Four taps leave Cali Mari in the tank and the fifth removes him, so he takes five hits
        // when the taps come soon after he appears.
        Play.Do("wait 0.3", "tap CaliMari", "tap CaliMari", "tap CaliMari", "tap CaliMari");
        Assert.True(Play.Active("CaliMari"));
        Play.Do("tap CaliMari", "wait 0.1");
        Assert.False(Play.Active("CaliMari"));
        Assert.StartsWith("Most enemies can be dealt with", Line);
        AssertOnlyUneatenErrors();
    }

    [Fact]
    public void LosingTheGoldfishEndsTheTutorial()
    {
        ToTheFight();
        // With no taps Cali Mari is left alone, and the run ends in scene 4 with nextScene 2, the
        // same way out as finishing the tutorial.
        BootTests.RunUntilScene(4, 60);
        Assert.Equal(4, SceneManager.current);
        Assert.Equal("nextScene: 2\n", Play.Do("prefs nextScene"));
        AssertOnlyUneatenErrors();
    }

    [Fact]
    public void RestartFadesToTheTrophyRoom()
    {
        Play.From(6);
        Play.Do("wait 1", "press restartGame");
        Assert.True(Play.Active("fadeOut"));
        BootTests.RunUntilScene(4);
        // Restart sets nextScene to 3 rather than the 2 that finishing the tutorial stores.
        Assert.Equal("nextScene: 3\n", Play.Do("prefs nextScene"));
        Assert.Empty(Engine.Errors);
        BootTests.RunUntilScene(3);
        Assert.Equal(3, SceneManager.current);
    }

    [Fact]
    public void ADroppedCoinFallsInViewAndATapCollectsIt()
    {
        ToFeeding();
        FeedTwice();
        WaitFor("coin0");
        Play.Do("wait 1");
        var at = Play.Object("coin0").transform.position;
        // A second after it appears the coin must lie within x -10.7 to 10.7 and y -4 to 6.
        Assert.InRange(at.x, -10.7f, 10.7f);
        Assert.InRange(at.y, -4, 6);
        Play.Do("tap coin0", "wait 2.5");
        Assert.Equal("$15", Play.Object("coinText").GetComponent<Text>().text);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ScratchysHitCountsTowardBeatingCaliMari()
    {
        ToTheFight();
        // Waiting 1.5 seconds before tapping lets Scratchy land a hit, so four taps are enough
        // here where five are needed otherwise.
        Play.Do("wait 1.5", "tap CaliMari", "tap CaliMari", "tap CaliMari", "tap CaliMari", "wait 0.1");
        Assert.False(Play.Active("CaliMari"));
        Assert.StartsWith("Most enemies can be dealt with", Line);
        AssertOnlyUneatenErrors();
    }
}
