// Tests of the home tank (scene 1) and the trophy room (scene 3), played through the start's commands.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Plays the home tank (scene 1) and the trophy room (scene 3) through Play's text commands (press,
/// tap, wait, type, prefs and show). The tests check which panels show, how many shells are spent
/// and saved, which pets are unlocked, whether food turns into shells and whether balls are
/// fetched. Each test starts a scene with Play.From and may set Resources.shells or PlayerPrefs
/// before the first frame runs. It then advances time with wait. Small helpers read values loosely,
/// and WaitFor polls frame by frame, so outcomes that depend on timing get a bounded wait.
/// </summary>
public class HomeTankTests
{
    /// <summary>The home tank with that many shells, its first frame run.</summary>
    static void Home(int shells)
    {
        // The shell count is set between From and the first wait, so it is in place before any
        // frame runs.
        Play.From(1);
        Resources.shells = shells;
        Play.Do("wait 0.1");
    }

    static string Pref(string key)
    {
        // Trim drops the newline that ends each prefs line, so results compare as plain 'key:
        // value'.
        return Play.Do("prefs " + key).Trim();
    }

    static Vector3 Position(string name)
    {
        return Play.Object(name).transform.position;
    }

    /// <summary>Within half a unit: a shown shell sinks slowly.</summary>
    static bool Near(Vector3 a, Vector3 b)
    {
        // For example, points 0.3 apart pass and points 0.6 apart fail.
        return (a - b).magnitude < 0.5f;
    }

    /// <summary>Whether a heading points along a direction, within about 8 degrees.</summary>
    static bool Along(Vector3 heading, Vector3 direction)
    {
        // After normalising, the dot product is the cosine of the angle between the vectors, and
        // 0.99 is about cos 8.1°. A zero vector normalises to zero and gives a dot of 0, so a zero
        // heading or direction never passes.
        return Vector3.Dot(heading.normalized, direction.normalized) > 0.99f;
    }

    static System.Collections.Generic.List<string> Triggers(string name)
    {
        // Tests compare this list with exact sequences, so an extra or a missing trigger fails
        // them.
        return Play.Object(name).GetComponent<Animator>().triggers;
    }

    /// <summary>Waits up to max seconds, a frame at a time, until the object named is shown or hidden.</summary>
    static bool WaitFor(string name, bool active, float max)
    {
        // Checks before each wait, so an object already in the asked state returns at once. With
        // max 8 this is about 400 frames of 0.02 seconds, and the check after the loop also counts
        // the last frame.
        for (float t = 0; t < max; t += 0.02f)
        {
            if (Play.Active(name) == active) return true;
            Play.Do("wait 0.02");
        }
        return Play.Active(name) == active;
    }

    [Fact]
    public void H1_OpeningTheUpgradePanelHidesTheMainButtonsAndBlocksGreetingsUntilItCloses()
    {
        Home(0);
        // Tapping Goldfish while the panel is open must not show interactMenu; after CloseMenu the
        // same tap does show it.
        Play.Do("press OpenMenu", "tap Goldfish");
        Assert.Contains("Down", Triggers("UI_Drop"));
        Assert.True(Play.Active("closeUPMenu"));
        Assert.False(Play.Active("openUPMenu") || Play.Active("play") || Play.Active("onAR"));
        Assert.False(Play.Active("interactMenu"));
        Play.Do("press CloseMenu", "tap Goldfish");
        Assert.True(Play.Active("play") && Play.Active("openUPMenu"));
        Assert.True(Play.Active("interactMenu"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void H1_EachTabShowsExactlyOnePanel()
    {
        Home(0);
        Play.Do("press OpenMenu", "press ShowPetMenu");
        // Each array lists petUPMenu, fishUPMenu and upgradeUPMenu in that order; ShowWeaponMenu
        // is the tab that maps to upgradeUPMenu.
        Assert.Equal(new[] { true, false, false }, new[] { "petUPMenu", "fishUPMenu", "upgradeUPMenu" }.Select(Play.Active));
        Play.Do("press ShowWeaponMenu");
        Assert.Equal(new[] { false, false, true }, new[] { "petUPMenu", "fishUPMenu", "upgradeUPMenu" }.Select(Play.Active));
        // OpenGuppyUpgradeMenu keeps fishUPMenu shown alongside guppyUPMenu.
        Play.Do("press ShowFishMenu", "press OpenGuppyUpgradeMenu");
        Assert.Equal(new[] { false, true, false }, new[] { "petUPMenu", "fishUPMenu", "upgradeUPMenu" }.Select(Play.Active));
        Assert.True(Play.Active("guppyUPMenu"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void H2_AnUpgradeSpendsShellsSavesTheLevelAndShowsTheNewCount()
    {
        Home(100);
        Assert.Equal("100", Play.Text("shellCount"));
        // The first goldfish level costs 15 (100 → 85) and the second costs 30 (85 → 55), so the
        // price rises with the level. The cost label also swaps from goldfishUpgradeCost to
        // goldfishUpgradeCost1.
        Play.Do("press UpgradeGoldfish");
        Assert.Equal("goldfishUpgradeLevel: 1", Pref("goldfishUpgradeLevel"));
        Assert.Equal("85", Play.Text("shellCount"));
        Assert.True(Play.Active("goldfishUpgradeCost1") && !Play.Active("goldfishUpgradeCost"));
        Play.Do("wait 0.1", "press UpgradeGoldfish");
        Assert.Equal("goldfishUpgradeLevel: 2", Pref("goldfishUpgradeLevel"));
        Assert.Equal("55", Play.Text("shellCount"));
        Assert.False(Play.Active("notEnoughText"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void H2_TooFewShellsShowTheNotEnoughMessageAndChangeNothing()
    {
        // 10 shells is below the 15 that the first goldfish level costs.
        Home(10);
        Play.Do("press UpgradeGoldfish");
        Assert.True(Play.Active("notEnoughText"));
        Assert.Equal("goldfishUpgradeLevel: 0", Pref("goldfishUpgradeLevel"));
        Assert.Equal(10, Resources.shells);
        Assert.Equal("10", Play.Text("shellCount"));
    }

    [Fact]
    public void H2_AnUpgradeAlreadyBoughtIsNotSoldAgain()
    {
        Home(1000);
        // Damage costs 200 (1000 → 800). The second press buys nothing even with 800 left and
        // shows notEnoughText, so that message also covers an upgrade that is already bought.
        Play.Do("press UpgradeDamage", "wait 0.1", "press UpgradeDamage");
        Assert.Equal("damageUpgradeLevel: 1", Pref("damageUpgradeLevel"));
        Assert.Equal("800", Play.Text("shellCount"));
        Assert.True(Play.Active("notEnoughText"));
    }

    [Fact]
    public void H2_EachUpgradeChargesItsOwnPriceUnderItsOwnKey()
    {
        // Each entry is the method pressed, the prefs key it sets and its price for level 1.
        // Buying all of them costs 3015, which leaves 1985 of the 5000, so notEnoughText must stay
        // hidden.
        var prices = new (string method, string key, int cost)[]
        {
            ("UpgradePiranha", "piranhaUpgradeLevel", 25), ("UpgradeShark", "sharkUpgradeLevel", 50),
            ("UpgradeEugene", "eugeneUpgradeLevel", 75), ("UpgradeLeo", "leoUpgradeLevel", 50),
            ("UpgradeClambell", "clambellUpgradeLevel", 115), ("UpgradeSeabiscuit", "seabiscuitUpgradeLevel", 200),
            ("UpgradeScratchy", "scratchyUpgradeLevel", 150), ("UpgradeBigMama", "bigMommaUpgradeLevel", 400),
            ("UpgradeAxie", "axieUpgradeLevel", 600), ("UpgradeTimmy", "timmyUpgradeLevel", 600),
            ("UpgradeFood", "foodUpgradeLevel", 250), ("UpgradeFoodCap", "foodCapUpgradeLevel", 150),
            ("UpgradePopCap", "popCapUpgradeLevel", 150), ("UpgradeDamage", "damageUpgradeLevel", 200)
        };
        Home(5000);
        int shells = 5000;
        // The running total is checked after every press, so a wrong price fails at the first
        // upgrade it belongs to.
        foreach (var (method, key, cost) in prices)
        {
            Play.Do("press " + method);
            shells -= cost;
            Assert.Equal(key + ": 1", Pref(key));
            Assert.Equal(shells.ToString(), Play.Text("shellCount"));
        }
        Assert.False(Play.Active("notEnoughText"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void H2_UpgradingSeabiscuitPlaysSeabiscuitsAnimationNotClambells()
    {
        Home(200);
        Play.Do("press UpgradeSeabiscuit");
        // A single upgrade trigger on animSeabiscuit and none on animClambell show that the
        // Seabiscuit upgrade does not reach Clambell's animator.
        Assert.Equal(new[] { "upgrade" }, Triggers("animSeabiscuit"));
        Assert.Empty(Triggers("animClambell"));
    }

    [Fact]
    public void H3_UnlockingAPetSpendsShellsThenSavesItAndShowsItInTheTank()
    {
        Home(120);
        Assert.False(Play.Active("scratchyModel"));
        Play.Do("press OpenMenu", "press ShowPetMenu", "press OpenScratchyUpgradeMenu");
        Assert.True(Play.Active("scratchyLockedMenu"));
        // Opening Scratchy's panel moves Main Camera onto scratchyPos; closing the panel puts it
        // back at the origin.
        Assert.Equal(Position("scratchyPos"), Position("Main Camera"));
        // The Scratchy unlock costs 100 (120 → 20).
        Play.Do("press UnlockScratchy");
        Assert.Equal("20", Play.Text("shellCount"));
        Assert.False(Play.Active("scratchyLockedMenu") || Play.Active("blackScratchy"));
        // Shells and menus change at once, but scratchyActive turns to 1 and the model shows only
        // after the 0.6-second wait.
        Assert.Equal("scratchyActive: 0", Pref("scratchyActive"));
        Play.Do("wait 0.6");
        Assert.Equal("scratchyActive: 1", Pref("scratchyActive"));
        Assert.True(Play.Active("yayScratchy") && Play.Active("scratchyModel") && Play.Active("scratchyYes"));
        Play.Do("press CloseScratchyUpgradeMenu");
        Assert.Equal(Vector3.zero, Position("Main Camera"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void H3_EachUnlockChargesItsPriceAndSavesItsKey()
    {
        // The prices 350, 10, 25 and 50 take 1000 down to 565. Each unlock gets the same
        // 0.6-second wait that the Scratchy unlock needs before its key is saved.
        var prices = new (string method, string key, string model, int cost)[]
        {
            ("UnlockBigMama", "bigMommaActive", "bigmamaModel", 350), ("UnlockLeo", "leoActive", "leoModel", 10),
            ("UnlockEugene", "eugeneActive", "eugeneModel", 25), ("UnlockClambell", "clambellActive", "clambellModel", 50)
        };
        Home(1000);
        int shells = 1000;
        foreach (var (method, key, model, cost) in prices)
        {
            Play.Do("press " + method, "wait 0.6");
            shells -= cost;
            Assert.Equal(shells, Resources.shells);
            Assert.Equal(shells.ToString(), Play.Text("shellCount"));
            Assert.Equal(key + ": 1", Pref(key));
            Assert.True(Play.Active(model), model);
        }
        Assert.True(Play.Active("openChest") && !Play.Active("closeChest") && Play.Active("normalPipe") && !Play.Active("greenPipe"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void H3_UnlockingAxieShowsAxieButNotTheStillLockedLeo()
    {
        Home(500);
        Play.Do("press UnlockAxie", "wait 1");
        Assert.Equal("axieActive: 1", Pref("axieActive"));
        Assert.True(Play.Active("axieModel"));
        // leoModel must stay hidden and leoActive stay 0, so unlocking Axie shows no other pet.
        Assert.False(Play.Active("leoModel"));
        Assert.Equal("leoActive: 0", Pref("leoActive"));
        Assert.Contains("sing", Triggers("animAxie"));
    }

    [Fact]
    public void H3_PetsUnlockedInAnEarlierRunShowInTheTank()
    {
        Play.From(1);
        // Both prefs are set before the first frame, so the tank starts with these pets already
        // unlocked; blackLeo and blackEugene must then stay hidden.
        PlayerPrefs.SetInt("leoActive", 1);
        PlayerPrefs.SetInt("eugeneActive", 1);
        Play.Do("wait 0.1");
        Assert.True(Play.Active("leoModel") && Play.Active("eugeneModel"));
        Assert.False(Play.Active("blackLeo") || Play.Active("blackEugene"));
    }

    [Fact]
    public void H3_OpeningEugenesPanelBringsHimPromptlyBackToHisSpot()
    {
        Home(25);
        Play.Do("press UnlockEugene", "wait 1", "press CloseEugeneUpgradeMenu");
        // Eugene costs 25. The loop waits up to 10 seconds (40 × 0.25) for him to wander at least
        // 2 units from eugeneSpot. Opening his panel must then bring him within 0.5 units of it in
        // 1.5 seconds.
        for (int i = 0; i < 40 && (Position("Eugene") - Position("eugeneSpot")).magnitude < 2; i++) Play.Do("wait 0.25");
        Assert.True((Position("Eugene") - Position("eugeneSpot")).magnitude >= 2);
        Play.Do("press OpenEugeneUpgradeMenu", "wait 1.5");
        Assert.True(Near(Position("Eugene"), Position("eugeneSpot")));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void H3_TooFewShellsUnlockNothing()
    {
        // 99 is one short of Scratchy's 100-shell price, so nothing changes even after a second of
        // frames.
        Home(99);
        Play.Do("press UnlockScratchy", "wait 1");
        Assert.True(Play.Active("notEnoughText"));
        Assert.Equal("scratchyActive: 0", Pref("scratchyActive"));
        Assert.False(Play.Active("scratchyModel"));
        Assert.Equal(99, Resources.shells);
    }

    [Fact]
    public void H4_ASkinIsBoughtChosenAndShown()
    {
        Home(360);
        // Wedgie costs 50 (360 → 310); buying it sets goldfishSkinClown and shows Clownfish and
        // wedgeTicked at once.
        Play.Do("press UnlockWedgie");
        Assert.Equal("goldfishSkinClown: 1", Pref("goldfishSkinClown"));
        Assert.Equal(310, Resources.shells);
        Assert.Equal("310", Play.Text("shellCount"));
        Assert.True(Play.Active("Clownfish") && Play.Active("wedgeTicked") && !Play.Active("wedgeUnlockButton"));
        Play.Do("press ChooseWedgeSkin");
        // Choosing the wedge skin stores 2 as goldfishActiveSkin.
        Assert.Equal("goldfishActiveSkin: 2", Pref("goldfishActiveSkin"));
        Assert.True(Play.Active("wedgeTick") && !Play.Active("nuggetTick"));
        // Cheddar costs 300 (310 → 10), so the second press fails with the message and
        // sharkSkinTiger stays 1.
        Play.Do("press UnlockCheddar", "press UnlockCheddar");
        Assert.True(Play.Active("notEnoughText"));
        Assert.Equal("sharkSkinTiger: 1", Pref("sharkSkinTiger"));
        Assert.Equal("10", Play.Text("shellCount"));
        Play.Do("press ChooseCheddarSkin");
        Assert.Equal("sharkActiveSkin: 1", Pref("sharkActiveSkin"));
        Play.Do("press ShowCowico");
        // ShowCowico must put goldfishOptions[1] on the goldfish material as its mainTexture, and
        // Assert.Same requires that very texture object.
        Assert.Same(Play.Object("UpgradeManager").GetComponent<UpgradeManager>().goldfishOptions[1], Play.Object("Goldfish").GetComponent<Renderer>().material.mainTexture);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void H5_ARModeSwapsCamerasAndFoodsAndTurnsBack()
    {
        Home(0);
        // Camera.main moves from Main Camera to ARCam and back, and the tank scenery is hidden
        // only in between.
        Play.Do("press TurnOnAR");
        Assert.Equal("ARCam", Camera.main.name);
        Assert.False(Play.Active("background") || Play.Active("floor") || Play.Active("onAR"));
        Assert.True(Play.Active("offAR"));
        Play.Do("press SpawnGoldfishFood");
        // While TurnOnAR is in effect, the goldfish food button shows gARFood instead of
        // goldfishFood.
        Assert.True(Play.Active("gARFood"));
        Assert.False(Play.Active("goldfishFood"));
        Play.Do("press TurnOffAR");
        Assert.Equal("Main Camera", Camera.main.name);
        Assert.True(Play.Active("background") && Play.Active("floor") && Play.Active("onAR"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void H5_FetchInARModeEndsInTheYayAndTurningBackFeedsAsBefore()
    {
        Home(0);
        Play.Do("press TurnOnAR", "tap Goldfish", "press SpawnGoldfishBall", "tap ball");
        // The fetch started after TurnOnAR must reach fetchYay within 10 seconds; after TurnOffAR,
        // goldfish food must again give gShell within 8 seconds.
        Assert.True(WaitFor("fetchYay", true, 10));
        Play.Do("press TurnOffAR", "press SpawnGoldfishFood");
        Assert.True(WaitFor("gShell", true, 8));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void H6_TappingACreatureGreetsItWithAHeartThatGoesAfterFourSeconds()
    {
        Home(0);
        // This is the distance from Goldfish to First Move before the tap; three seconds later it
        // must have halved, so a greeted goldfish closes in on that point.
        float before = (Position("Goldfish") - Position("First Move")).magnitude;
        Play.Do("tap Goldfish");
        Assert.True(Play.Active("goldfishHeart") && Play.Active("interactMenu"));
        Play.Do("wait 3");
        Assert.True((Position("Goldfish") - Position("First Move")).magnitude < before / 2);
        // The heart is still shown at 3 seconds and must be gone by 4.1 seconds.
        Play.Do("wait 1.1");
        Assert.False(Play.Active("goldfishHeart"));
        Play.Do("tap Clambell", "tap Timmy", "tap Eugene", "tap AR_Fish");
        Assert.True(Play.Active("clambellHeart") && Play.Active("clambellMenu"));
        // Timmy shows timMenu, and no heart is checked for him, unlike the other creatures.
        Assert.True(Play.Active("timMenu"));
        Assert.True(Play.Active("eugeneHeart") && Play.Active("eugeneMenu"));
        Assert.True(Play.Active("arFishHeart"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void H6_TheARFishFacesWhereItSwimsWhateverItsTurnSpeed()
    {
        Home(0);
        // rotSpeed 2 is set before any frame runs. After 0.1 seconds the fish's forward must point
        // within about 8° of the way it moved, so its heading follows its movement whatever the
        // turn speed.
        Play.Object("AR_Fish").GetComponent<AR_AIBehaviour>().rotSpeed = 2;
        var from = Position("AR_Fish");
        Play.Do("wait 0.1");
        Assert.True(Along(Play.Object("AR_Fish").transform.forward, Position("AR_Fish") - from));
    }

    [Fact]
    public void H7_FedGoldfishEatsAndLeavesAShellFromItsOwnFood()
    {
        Home(0);
        Play.Do("tap Goldfish", "press SpawnGoldfishFood");
        // The tap opens interactMenu, and spawning food closes it again.
        Assert.False(Play.Active("interactMenu"));
        Assert.True(Play.Active("goldfishFood"));
        Assert.True(WaitFor("gShell", true, 8));
        Assert.False(Play.Active("goldfishFood"));
        // gShell must lie within 0.5 units of three times the goldfish food's position, which ties
        // the shell to the food it came from.
        Assert.True(Near(Position("goldfishFood") * 3, Position("gShell")));
        Assert.Contains("eat", Triggers("Goldfish"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void H7_FedSharkAndPiranhaLeaveTheirShellsFromTheirOwnFood()
    {
        Home(0);
        // Both foods are spawned together, and each must leave its own shell: sShell for the shark
        // and tShell for the piranha.
        Play.Do("press SpawnSharkFood", "press SpawnPiranhaFood");
        Assert.True(WaitFor("sShell", true, 8));
        Assert.True(WaitFor("tShell", true, 8));
        Assert.True(Near(Position("sharkFood") * 3, Position("sShell")));
        Assert.True(Near(Position("piranhaFood") * 3, Position("tShell")));
        Assert.False(Play.Active("sharkFood") || Play.Active("piranhaFood"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void H8_TappingAShellCreditsAndSavesIt()
    {
        Home(7);
        // Starting from 7, tapping gShell adds one and saves 8 under shells; the other two taps
        // add five more, for 13.
        Play.Do("press SpawnGoldfishFood", "press SpawnPiranhaFood", "press SpawnSharkFood");
        Assert.True(WaitFor("gShell", true, 8) && WaitFor("tShell", true, 8) && WaitFor("sShell", true, 8));
        Play.Do("wait 0.1", "tap gShell");
        Assert.False(Play.Active("gShell"));
        // Once tapped, gShell is hidden and gShellEffect is shown.
        Assert.True(Play.Active("gShellEffect"));
        Assert.Equal(8, Resources.shells);
        Assert.Equal("8", Play.Text("shellCount"));
        Assert.Equal("shells: 8", Pref("shells"));
        Play.Do("tap tShell", "tap sShell");
        Assert.Equal("13", Play.Text("shellCount"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void H9_TheGoldfishFetchesTheThrownBallBackToYay()
    {
        Home(0);
        Play.Do("tap Goldfish", "press SpawnGoldfishBall");
        // SpawnGoldfishBall places the ball exactly at ballStart; only the tap throws it, and the
        // fetch ends with the ball hidden.
        Assert.Equal(Position("ballStart"), Position("ball"));
        Play.Do("tap ball");
        Assert.True(WaitFor("fetchYay", true, 10));
        Assert.False(Play.Active("ball"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void H9_ABallNotYetThrownIsNotCaughtByAPetSwimmingIntoIt()
    {
        Home(0);
        // Each entry is a pet, the button that spawns its ball and that ball's name; Goldfish,
        // Tako and Evtetro share the object named ball.
        var pairs = new[]
        {
            ("Goldfish", "SpawnGoldfishBall", "ball"), ("Tako", "SpawnPiranhaBall", "ball"), ("Evtetro", "SpawnSharkBall", "ball"),
            ("Leo", "SpawnLeoBall", "leoBall"), ("Scratchy", "SpawnScratchyBall", "scratchyBall"),
            ("Seabiscuit", "SpawnSeabiscuitBall", "seabiscuitBall"), ("BigMama", "SpawnBigMamaBall", "bigmamaBall")
        };
        foreach (var (pet, spawn, ball) in pairs)
        {
            Play.Do("press " + spawn);
            // The pet sits right on the unthrown ball for two frames (0.04 s), and the ball must
            // stay at ballStart. The pet is then moved away to (0, 5, 10) before the next pair.
            Play.Object(pet).transform.position = Position(ball);
            Play.Do("wait 0.04");
            Assert.Equal(Position("ballStart"), Position(ball));
            Play.Object(pet).transform.position = new Vector3(0, 5, 10);
        }
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void H9_ThePiranhaAndTheSharkFetchTheSharedBall()
    {
        Home(0);
        Play.Do("press SpawnPiranhaBall", "tap ball");
        Assert.True(WaitFor("fetchYay", true, 10));
        // fetchYay is hidden by hand between the runs, so the second WaitFor can pass only on the
        // shark's own fetch.
        Play.Object("fetchYay").SetActive(false);
        Play.Do("press SpawnSharkBall", "tap ball");
        Assert.True(WaitFor("fetchYay", true, 10));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void H9_BigMamasBallSetsHerBabiesChasingUntilSheBringsItBack()
    {
        Home(350);
        // BigMama costs 350. Her thrown ball sets babyChase on BG_AI.instance, and after
        // bigmamaYay the BG_AI on baby[0] has it cleared.
        Play.Do("press UnlockBigMama", "wait 0.6", "press CloseBigmamaUpgradeMenu", "press SpawnBigMamaBall", "tap bigmamaBall");
        Assert.True(BG_AI.instance.babyChase);
        Assert.True(WaitFor("bigmamaYay", true, 10));
        Assert.False(Play.Object("baby[0]").GetComponent<BG_AI>().babyChase);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void H9_ABallTappedAfterSpinningFliesAtItsTarget()
    {
        Home(0);
        // Each ball here is tapped after a second of spinning; eugeneBallStart's local position is
        // moved first.
        Play.Object("eugeneBallStart").transform.localPosition = new Vector3(-2, 4, -4);
        Play.Do("press SpawnEugeneBall", "wait 1", "tap eugeneBall");
        Assert.True(WaitFor("eugeneYay", true, 5));
        // Clambell is shifted three units along x, so her ball must find her at the new spot and
        // hide within 3 seconds.
        Play.Object("Clambell").transform.position += new Vector3(3, 0, 0);
        Play.Do("press SpawnClambellBall", "wait 1", "tap clambellBall");
        Assert.True(WaitFor("clambellBall", false, 3));
        // ballStart is moved to (3, -3, 4). 0.3 seconds after the tap, the ball's flat x-z travel
        // must point from (3, 0, 4) toward throwTarget plus one unit forward.
        Play.Object("ballStart").transform.position = new Vector3(3, -3, 4);
        Play.Do("press SpawnBigMamaBall", "wait 1", "tap bigmamaBall", "wait 0.3");
        var flown = Position("bigmamaBall") - Position("ballStart");
        Assert.True(Along(new Vector3(flown.x, 0, flown.z), Position("throwTarget") + Vector3.forward - new Vector3(3, 0, 4)));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void H9_EugeneCarriesHisBallToTheChestOnceHeHasWalked()
    {
        Home(25);
        var start = Position("Eugene").x;
        // Eugene is unlocked from inside his panel. After it closes, the loop waits up to 10 more
        // seconds for him to move 2 units along x before his ball is thrown.
        Play.Do("press OpenEugeneUpgradeMenu", "press UnlockEugene", "wait 1", "press CloseEugeneUpgradeMenu", "wait 4");
        for (int i = 0; i < 40 && System.Math.Abs(Position("Eugene").x - start) < 2; i++) Play.Do("wait 0.25");
        Assert.True(System.Math.Abs(Position("Eugene").x - start) >= 2);
        Play.Do("press SpawnEugeneBall", "wait 2", "tap eugeneBall");
        Assert.True(WaitFor("eugeneYay", true, 10));
        Assert.False(Play.Active("eugeneBall"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void H9_ClambellClosesOnHerBallAndTimmysBallTimesOut()
    {
        Home(0);
        Play.Do("press SpawnClambellBall", "wait 2", "tap clambellBall");
        Assert.True(WaitFor("clambellBall", false, 5));
        // Clambell's animator must get exactly open and then close, with no other trigger.
        Assert.Equal(new[] { "open", "close" }, Triggers("Clambell"));
        // Timmy's fetch must not show timYay at 4.5 seconds but must show it by 5.1, and the
        // camera must be back at the origin afterwards.
        Play.Do("press SpawnTimmyBall", "tap timBall", "wait 4.5");
        Assert.False(Play.Active("timYay"));
        Play.Do("wait 0.6");
        Assert.True(Play.Active("timYay"));
        Assert.False(Play.Active("timBall"));
        Assert.Equal(Vector3.zero, Position("Main Camera"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void H10_TheTimmyViewMovesTheCameraAndClosingBringsItBack()
    {
        Home(0);
        Play.Do("press OpenTimUpgradeMenu");
        // Main Camera moves onto timCam and faces Timmy within about 8°; closing the panel returns
        // it to the origin.
        Assert.Equal(Position("timCam"), Position("Main Camera"));
        Assert.True(Along(Play.Object("Main Camera").transform.forward, Position("Timmy") - Position("timCam")));
        Assert.True(Play.Active("timUPMenu"));
        Play.Do("press CloseTimUpgradeMenu");
        Assert.Equal(Vector3.zero, Position("Main Camera"));
        Assert.False(Play.Active("timUPMenu"));
    }

    [Fact]
    public void PlayButtonFadesToPetSelectionThroughTheLoadingScreen()
    {
        Home(0);
        // After 1.1 seconds the fade has reached scene 4, the loading screen, with nextScene saved
        // as 5.
        Play.Do("press OpenMainGame", "wait 1.1");
        Assert.Equal(4, SceneManager.current);
        Assert.Equal("nextScene: 5", Pref("nextScene"));
    }

    [Fact]
    public void T1_TheTrophyRoomShowsTheCountsAndOnlyTheUnlockedPets()
    {
        Play.From(3);
        // Leo's pref and 42 shells are set before the first frame. The room must show 42 shells
        // and 0 crystals, show leo and hide the still-locked scratchy and axie.
        PlayerPrefs.SetInt("leoActive", 1);
        Resources.shells = 42;
        Play.Do("wait 0.1");
        Assert.Equal("42", Play.Text("displayShells"));
        Assert.Equal("0", Play.Text("displayCrystals"));
        Assert.True(Play.Active("leo"));
        Assert.False(Play.Active("scratchy") || Play.Active("axie"));
        Play.Do("press OpenMenu");
        Assert.True(Play.Active("closeUPMenu") && !Play.Active("openUPMenu"));
        Play.Do("press CloseMenu");
        Assert.True(Play.Active("openUPMenu") && !Play.Active("closeUPMenu"));
        // The trophy room's drop animator gets HTUP and then HTDOWN, not the Down trigger used in
        // the home tank.
        Assert.Equal(new[] { "HTUP", "HTDOWN" }, Triggers("UI_Drop"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void G4_TheSoundButtonsMuteAndRestoreTheirSources()
    {
        Home(0);
        var speaker = Play.Object("speaker").GetComponent<AudioSource>();
        var music = Play.Object("music").GetComponent<AudioSource>();
        // SfxAdjust zeroes speaker and leaves music at 0.8. Each button toggles only its own
        // source, restoring speaker to 1 and music to 0.8.
        Play.Do("press SfxAdjust");
        Assert.Equal(0f, speaker.volume);
        Assert.Equal(0.8f, music.volume);
        Play.Do("press BgmAdjust", "press SfxAdjust");
        Assert.Equal(1f, speaker.volume);
        Assert.Equal(0f, music.volume);
        Play.Do("press BgmAdjust");
        Assert.Equal(0.8f, music.volume);
    }

    [Fact]
    public void G4_ASavedMuteSilencesTheTankFromTheStartAndTheButtonRestoresIt()
    {
        Play.From(1);
        // Setting bgmActive to 1 before the first frame starts the music at 0 while speaker stays
        // at 1; the boot writes 0 as the unmuted default.
        PlayerPrefs.SetInt("bgmActive", 1);
        Play.Do("wait 0.1");
        var music = Play.Object("music").GetComponent<AudioSource>();
        Assert.Equal(0f, music.volume);
        Assert.Equal(1f, Play.Object("speaker").GetComponent<AudioSource>().volume);
        Play.Do("press BgmAdjust");
        Assert.Equal(0.8f, music.volume);
    }

    [Fact]
    public void M1_TheTutorialPagesRunFromFirstToLastAndCloseAfresh()
    {
        Home(0);
        string[] pages = { "tutorialPage1", "tutorialPage2", "tutorialPage3", "tutorialPage4" };
        // NextWindow moves from page 1 to page 3, and LastPage is the button that reaches page 4.
        // On page 3 nextButton gives way to lastButton, and on page 4 lastButton gives way to
        // exitButton.
        Play.Do("press OpenTutorialMenu");
        Assert.Equal(new[] { true, false, false, false }, pages.Select(Play.Active));
        Assert.True(Play.Active("nextButton") && !Play.Active("lastButton") && !Play.Active("exitButton"));
        Play.Do("press NextWindow");
        Assert.Equal(new[] { false, true, false, false }, pages.Select(Play.Active));
        Play.Do("press NextWindow");
        Assert.Equal(new[] { false, false, true, false }, pages.Select(Play.Active));
        Assert.True(Play.Active("lastButton") && !Play.Active("nextButton"));
        Play.Do("press LastPage");
        Assert.Equal(new[] { false, false, false, true }, pages.Select(Play.Active));
        Assert.True(Play.Active("exitButton") && !Play.Active("lastButton"));
        Play.Do("press CloseTutorialMenu");
        Assert.False(Play.Active("tutorialMenu"));
        // After closing, reopening and pressing NextWindow once lands on page 2, so closing sends
        // the menu back to page 1.
        Play.Do("press OpenTutorialMenu", "press NextWindow");
        Assert.True(Play.Active("tutorialPage2"));
    }

    [Fact]
    public void M2_ATypedNameReplacesTheShownName()
    {
        Home(0);
        Assert.False(Play.Active("changeNameField"));
        Play.Do("press ChangeNameOpen");
        Assert.True(Play.Active("changeNameField"));
        // type puts Nemo into typedName; FinishType then shows it as nameText and hides the field.
        Play.Do("type typedName Nemo", "press FinishType");
        Assert.Contains("nameText: Nemo\n", Play.Do("show"));
        Assert.False(Play.Active("changeNameField"));
    }

    [Fact]
    public void M3_AScreenshotIsSavedAsAPngInTheDataFolder()
    {
        Home(0);
        // Every png in the data folder is deleted first, so the single file found afterwards must
        // be the one TakePic wrote, and it must not be empty.
        var files = System.IO.Directory.GetFiles(Application.persistentDataPath, "*.png");
        foreach (var file in files) System.IO.File.Delete(file);
        Play.Do("press TakePic");
        var saved = System.IO.Directory.GetFiles(Application.persistentDataPath, "*.png");
        Assert.Single(saved);
        Assert.True(new System.IO.FileInfo(saved[0]).Length > 0);
    }
}
