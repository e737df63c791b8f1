// Tests of the level (scene 2): its jobs L1-L15 as a player drives them, the rules they rest on, and the mends of issues 5, 10 and 21.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Pooled enemy names, two of each kind, in the "pool[index]" form that Count and Play use.
    /// Defend taps each of them in this order and skips only the name equal to its spare argument.
    /// </summary>
    static readonly string[] Enemies = { "CaliMari[0]", "CaliMari[1]", "Oxley[0]", "Oxley[1]", "Catfish[0]", "Catfish[1]" };

    /// <summary>The level with a purse of coins, a designer's starting values and the test's own saved values.</summary>
    static void Level(int coins, params (string key, object value)[] prefs)
    {
        // The prefs and the purse are all written before LoadNow, so the scene loads with them
        // already in place. The defaults come first in the Concat, so a test's own pair for the
        // same key is written later and overwrites the default.
        Play.From(2);
        var start = new (string, object)[]
        {
            ("goldfishMoveSpeed", 8f), ("goldfishHungerRate", 5f), ("goldfishDropRate", 5f), ("maxFood", 3), ("goldfishCap", 10),
            ("piranhaCap", 5), ("sharkCap", 2), ("bigMommaSpawnRate", 10f), ("seabiscuitDropRate", 8f), ("eugeneMoveSpeed", 10f),
            ("axieRechargeRate", 20f), ("clambellDropRate", 10f),
        };
        foreach (var (key, value) in start.Concat(prefs))
        {
            // The boxed value's type picks the store. Floats go to SetFloat. Everything else is
            // unboxed as int, so an int works, and a boxed value of any other type throws
            // InvalidCastException here.
            if (value is float f) PlayerPrefs.SetFloat(key, f);
            else PlayerPrefs.SetInt(key, (int)value);
        }
        Resources.coins = coins;
        SceneManager.LoadNow(2);
        // The loaded scene runs for a tenth of a second before the calling test takes its first
        // step.
        Play.Do("wait 0.1");
    }

    static int Count(string pool)
    {
        // Matches the pool name followed by "[", so Count("Food") does not also count "Food2[0]".
        // Pooled objects that are inactive are left out, so the result is what is in play right
        // now.
        return Engine.Objects.Count(o => o.name.StartsWith(pool + "[") && o.activeInHierarchy);
    }

    /// <summary>Plays on in steps of a quarter second until the condition holds; false when time runs out.</summary>
    static bool Until(Func<bool> done, float seconds, Action each = null)
    {
        // The condition is checked before each quarter-second wait, and the each action runs only
        // while the condition is still false. With seconds = 18 that is at most 72 waits.
        for (float t = 0; t < seconds; t += 0.25f)
        {
            if (done()) return true;
            each?.Invoke();
            Play.Do("wait 0.25");
        }
        // One last check after the final wait, so a condition that becomes true during the last
        // step still counts as met.
        return done();
    }

    /// <summary>The player taps every enemy in sight, except the one named, until it leaves.</summary>
    static void Defend(string spare = null)
    {
        foreach (var enemy in Enemies.Where(e => e != spare))
        {
            // At most 40 taps per enemy, so an enemy that never leaves cannot stall the caller. An
            // enemy that is not active takes no taps at all.
            for (int i = 0; i < 40 && Play.Active(enemy); i++) Play.Do("tap " + enemy);
        }
    }

    /// <summary>Taps the named object until it is gone; returns the taps it took.</summary>
    static int TapsToBeat(string name)
    {
        int taps = 0;
        // The cap of 100 keeps the loop finite. An object that never goes away returns 100, which
        // fails any exact-count assertion instead of hanging the run.
        while (Play.Active(name) && taps < 100)
        {
            Play.Do("tap " + name);
            taps++;
        }
        return taps;
    }

    // L1
    [Fact]
    public void TheLevelStartsWithTwoGoldfishThePurseAndOnlyTheSelectedPets()
    {
        // Seabiscuit and Timmy are the only pets selected, so those two must be present and the
        // other six absent.
        Level(100, ("seabiscuitSelected", 1), ("timmySelected", 1));
        Assert.True(Play.Active("Goldfish[0]") && Play.Active("Goldfish[1]"));
        // The tank starts with exactly two goldfish; the third pooled goldfish must not be active
        // yet.
        Assert.False(Play.Active("Goldfish[2]"));
        Assert.True(Play.Active("Seabiscuit") && Play.Active("Timmy"));
        Assert.All(new[] { "BigMomma", "Scratchy", "Eugene", "Axie", "Leo", "Clambell" }, p => Assert.False(Play.Active(p)));
        // coinText is read only after a second's wait. Other tests here show the shown amount
        // catching up with Resources.coins over time rather than at once.
        Play.Do("wait 1");
        Assert.Equal("$100", Play.Text("coinText"));
        Assert.False(Play.Active("endGameScreen"));
        Assert.False(Play.Active("CaliMari[0]"));
        Assert.Empty(Engine.Errors);
    }

    // L2
    [Fact]
    public void TappingTheFoodAreaDropsFoodForTwoCoinsUpToTheCap()
    {
        Level(10);
        Play.Do("tap FoodSpawner");
        Assert.True(Play.Active("Food[0]"));
        // A new pellet appears at height 5.5, checked to two decimals.
        Assert.Equal(5.5f, Play.Object("Food[0]").transform.position.y, 2);
        // One pellet costs two coins: 10 − 2 = 8.
        Assert.Equal(8, Resources.coins);
        Assert.Equal("-$2", Play.Text("coinPopUp[0]"));
        // Four taps in all, half a second apart, against a cap of three. Only three pellets
        // appear, costing 3 × 2 = 6, so 10 − 6 = 4. The fourth tap charges nothing.
        Play.Do("wait 0.5", "tap FoodSpawner", "wait 0.5", "tap FoodSpawner", "wait 0.5", "tap FoodSpawner");
        Assert.Equal(3, Count("Food"));
        Assert.Equal(4, Resources.coins);
        Play.Do("wait 1");
        Assert.Equal("$4", Play.Text("coinText"));
        Assert.Empty(Engine.Errors);
    }

    // L2, mend: the food upgrade's own key sets the food level, and its food needs the five coins it costs.
    [Fact]
    public void TheFoodUpgradeDropsLevelTwoFoodForFiveCoins()
    {
        // With foodUpgradeLevel 1, a tap drops from the Food2 pool and not from Food, and costs
        // five coins: 10 − 5 = 5.
        Level(10, ("foodUpgradeLevel", 1));
        Play.Do("tap FoodSpawner");
        Assert.True(Play.Active("Food2[0]"));
        Assert.Equal(0, Count("Food"));
        Assert.Equal(5, Resources.coins);
        // Four coins are one short of the five a level-two pellet costs. The next tap must add
        // nothing and leave the purse at 4.
        Resources.coins = 4;
        Play.Do("wait 0.5", "tap FoodSpawner");
        Assert.Equal(1, Count("Food2"));
        Assert.Equal(4, Resources.coins);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheFoodCapUpgradeRaisesTheCapButNotTheFoodLevel()
    {
        Level(100, ("foodCapUpgradeLevel", 1));
        // Six taps against a raised cap of five. Five level-one pellets appear at 2 coins each, so
        // 100 − 10 = 90, and the sixth tap is refused without charge.
        for (int i = 0; i < 6; i++) Play.Do("tap FoodSpawner", "wait 0.5");
        Assert.Equal(5, Count("Food"));
        Assert.Equal(0, Count("Food2"));
        Assert.Equal(90, Resources.coins);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void FeedingNeedsTwoCoinsAndFoodOnTheFloorFreesItsPlace()
    {
        // One coin is below the two a pellet costs, so the first tap drops nothing.
        Level(1);
        Play.Do("tap FoodSpawner");
        Assert.Equal(0, Count("Food"));
        Resources.coins = 6;
        // With 6 coins, four taps give three pellets: the cap stops the fourth, and the three cost
        // all 6 coins.
        Play.Do("tap FoodSpawner", "wait 0.5", "tap FoodSpawner", "wait 0.5", "tap FoodSpawner", "wait 0.5", "tap FoodSpawner");
        Assert.Equal(3, Count("Food"));
        Assert.Equal(0, Resources.coins);
        Resources.coins = 2;
        // After eight seconds of falling, all three pellets must be gone and the counter back at
        // 0/3. That frees room for the pellet the 2 coins then buy.
        Play.Do("wait 8");
        Assert.Equal(0, Count("Food"));
        Assert.Equal("0/3", Play.Text("popCountText[0]"));
        Play.Do("tap FoodSpawner");
        Assert.Equal(1, Count("Food"));
        Assert.Empty(Engine.Errors);
    }

    // L2, L9: a pellet that two goldfish reach in the same step is eaten once.
    [Fact]
    public void APelletTwoGoldfishReachInOneStepFeedsOnlyOne()
    {
        // A hunger rate of 20 makes both goldfish go for the pellet soon after it drops.
        Level(100, ("goldfishHungerRate", 20f));
        var fish = new[] { "Goldfish[0]", "Goldfish[1]" }.Select(n => Play.Object(n).GetComponent<guppyAI>()).ToArray();
        Play.Do("wait 3", "tap FoodSpawner");
        var food = Play.Object("Food[0]").transform;
        // Waits in 0.02-second steps, at most ten of them, until both fish target the same pellet.
        // Both are then placed on it so they reach it in one step.
        for (int i = 0; i < 10 && !fish.All(f => f.target == food); i++) Play.Do("wait 0.02");
        foreach (var f in fish) f.transform.position = food.position;
        Play.Do("wait 0.02");
        Assert.False(food.gameObject.activeSelf);
        // Exactly one fish may have hunger 0. The pellet disappears and the counter returns to
        // 0/3, so it was eaten once.
        Assert.Equal(1, fish.Count(f => f.hunger == 0));
        Play.Do("wait 0.5");
        Assert.Equal("0/3", Play.Text("popCountText[0]"));
        Assert.Empty(Engine.Errors);
    }

    // L2, L7, mend: a tap is handled once, whether its frame holds no physics step or two.
    [Fact]
    public void ATapCountsOnceAtAnyFrameRate()
    {
        // A hunger rate of 1 keeps the goldfish alive while the test waits for the first enemy.
        Level(10, ("goldfishHungerRate", 1f));
        // Short frames first: two taps at 10 coins must cost 2 × 2 = 4, leaving 6. Each tap is
        // charged once.
        Engine.frameTime = 0.01f;
        Play.Do("tap FoodSpawner", "wait 0.5", "tap FoodSpawner");
        Assert.Equal(2, Count("Food"));
        Assert.Equal(6, Resources.coins);
        // Longer frames next: Cali Mari must still take the same 20 taps that
        // CaliMariTakesTwentyTapsAtTheFirstDamageLevel finds at the normal frame time.
        Engine.frameTime = 0.04f;
        Assert.True(Until(() => Play.Active("CaliMari[0]"), 18));
        Assert.Equal(20, TapsToBeat("CaliMari[0]"));
        Assert.Empty(Engine.Errors);
    }

    // L2, L9, mend: a goldfish whose pellet another ate swims on.
    [Fact]
    public void AGoldfishWhosePelletAnotherAteSwimsOn()
    {
        Level(100);
        // Ten and a half seconds makes both goldfish hungry. Then one pellet is dropped for the
        // two of them.
        Play.Do("wait 10.5", "tap FoodSpawner");
        Assert.True(Until(() => Count("Food") == 0, 5));
        // Single throws unless exactly one goldfish still has hunger above 50, so this both checks
        // that one fish missed out and picks that fish.
        var unfed = new[] { "Goldfish[0]", "Goldfish[1]" }.Select(n => Play.Object(n).GetComponent<guppyAI>()).Single(f => f.hunger > 50).transform;
        // Three seconds pass before the first position is taken. The fish must then still be
        // moving one second later.
        Play.Do("wait 3");
        var p = unfed.position;
        Play.Do("wait 1");
        Assert.NotEqual(p, unfed.position);
        Assert.Empty(Engine.Errors);
    }

    // L3
    [Fact]
    public void FedGoldfishGrowAndDropSilverCoins()
    {
        // A hunger rate of 10 starves the goldfish quickly unless fed. Damage level 3 lets Defend
        // clear enemies in few taps.
        Level(200, ("goldfishHungerRate", 10f), ("damageUpgradeLevel", 3));
        int second = 0;
        // second counts the calls of the step action, one per quarter second. A tap every 8 calls
        // is one pellet every 2 seconds of play.
        Assert.True(Until(() => Count("SilverCoin") > 0, 40, () =>
        {
            Defend();
            if (second++ % 8 == 0) Play.Do("tap FoodSpawner");
        }));
        // A fed goldfish that has grown carries the GoldfishMedium tag.
        Assert.Contains(Engine.Objects, o => o.name.StartsWith("Goldfish[") && o.CompareTag("GoldfishMedium"));
        // Both goldfish are still alive: 2 of the cap of 10.
        Assert.Equal("2/10", Play.Text("popCountText[1]"));
        Assert.Empty(Engine.Errors);
    }

    // L3, L9
    [Fact]
    public void UnfedGoldfishDieFloatUpAndEndTheRound()
    {
        // At a hunger rate of 10, a goldfish is still alive (GoldfishSmall) at 9.5 seconds and
        // tagged Dead by 10.5 seconds.
        Level(100, ("goldfishHungerRate", 10f));
        Play.Do("wait 9.5");
        Assert.Equal("GoldfishSmall", Play.Object("Goldfish[0]").tag);
        Play.Do("wait 1");
        Assert.Equal("Dead", Play.Object("Goldfish[0]").tag);
        // With both goldfish dead the counter reads 0/10, the end screen shows, and the score is
        // 0.
        Assert.Equal("0/10", Play.Text("popCountText[1]"));
        Assert.True(Play.Active("endGameScreen"));
        Assert.Equal("Score 0", Play.Text("scoreText"));
        // A dead goldfish stays active for a while after dying and is gone six seconds later.
        Play.Do("wait 6");
        Assert.False(Play.Active("Goldfish[0]"));
        Assert.Empty(Engine.Errors);
    }

    // L4
    [Fact]
    public void TheStoreSellsGoldfishPiranhasAndSharks()
    {
        Level(400);
        // The three purchases take 400 − 25 = 375 coins. Shark (250), piranha (100) and goldfish
        // (25) add up to that; the prices are worked out in the tests below.
        Play.Do("press PurchaseGoldfish", "press PurchasePiranha", "press PurchaseShark");
        Assert.True(Play.Active("Goldfish[2]") && Play.Active("Piranha[0]") && Play.Active("Shark[0]"));
        // A bought piranha appears at (8.6, 2.5, 0).
        Assert.Equal(new Vector3(8.6f, 2.5f, 0), Play.Object("Piranha[0]").transform.position);
        Assert.Equal(25, Resources.coins);
        Play.Do("wait 1.1");
        Assert.Equal("$25", Play.Text("coinText"));
        // Counters 1 to 3 show goldfish, piranhas and sharks against their caps of 10, 5 and 2.
        Assert.Equal(new[] { "3/10", "1/5", "1/2" }, new[] { 1, 2, 3 }.Select(i => Play.Text("popCountText[" + i + "]")));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheStoreStopsAtThePopCapOfTheUpgradeLevelAndWithoutTheCoins()
    {
        // popCapUpgradeLevel 1 raises the shark cap from 2 to 4, so the fifth press is refused.
        // Four sharks take 2000 − 1000 = 1000, which is 250 each.
        Level(2000, ("popCapUpgradeLevel", 1));
        for (int i = 0; i < 5; i++) Play.Do("press PurchaseShark");
        Assert.Equal(4, Count("Shark"));
        Assert.Equal(1000, Resources.coins);
        // 24 coins is one short of the 25 a goldfish costs, so no third goldfish appears and the
        // purse stays at 24.
        Resources.coins = 24;
        Play.Do("press PurchaseGoldfish");
        Assert.Equal(2, Count("Goldfish"));
        Assert.Equal(24, Resources.coins);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void NothingIsBoughtOrTappedAfterTheRoundEnds()
    {
        Level(100, ("goldfishHungerRate", 10f));
        // By 11 seconds both goldfish have starved at rate 10 and the round is over. After that, a
        // purchase and a tap must change neither the purse nor the food.
        Play.Do("wait 11");
        Assert.True(Play.Active("endGameScreen"));
        Play.Do("press PurchaseGoldfish", "tap FoodSpawner");
        Assert.Equal(100, Resources.coins);
        Assert.Equal(0, Count("Food"));
        Assert.Empty(Engine.Errors);
    }

    // L5
    [Fact]
    public void AHungryPiranhaEatsASmallGoldfishAndASharkEatsThePiranha()
    {
        // A hunger rate of 1 keeps the goldfish from starving, so the only loss the counters can
        // show is to the predators.
        Level(350, ("goldfishHungerRate", 1f), ("damageUpgradeLevel", 3));
        Play.Do("press PurchasePiranha", "press PurchaseShark");
        // Defend runs at every step so the enemy waves do not take fish instead. First a goldfish
        // is lost (1/10) while the piranha survives.
        Assert.True(Until(() => Play.Text("popCountText[1]") == "1/10", 20, () => Defend()));
        Assert.Equal("1/5", Play.Text("popCountText[2]"));
        // Then the piranha is lost (0/5) while the shark remains (1/2), and only one goldfish is
        // left.
        Assert.True(Until(() => Play.Text("popCountText[2]") == "0/5", 20, () => Defend()));
        Assert.Equal("1/2", Play.Text("popCountText[3]"));
        Assert.Equal(1, Count("Goldfish"));
        Assert.Empty(Engine.Errors);
    }

    // L4, L5, mend: a piranha or shark bought again from the pool gets its saved upgrade once, and a shark its tag.
    [Fact]
    public void APiranhaOrSharkBoughtAgainHungersAtItsUpgradedRate()
    {
        // Each kind runs in a freshly loaded level, paired with the hunger rate its upgrade level
        // 2 is expected to give.
        foreach (var (pool, rate) in new[] { ("Piranha", 2f), ("Shark", 1f) })
        {
            Level(1000, ("goldfishHungerRate", 10f), ("damageUpgradeLevel", 3), ("piranhaUpgradeLevel", 2), ("sharkUpgradeLevel", 2));
            Play.Do("press Purchase" + pool, "press Purchase" + pool);
            // Two are bought, and the test waits up to 40 seconds until only one of them is still
            // active.
            Assert.True(Until(() => Count(pool) == 1, 40));
            // The one no longer active is the pooled object that the next purchase brings back.
            var eaten = Play.Object(Play.Active(pool + "[0]") ? pool + "[1]" : pool + "[0]");
            Defend();
            Play.Do("press Purchase" + pool, "wait 5");
            Assert.Equal(pool, eaten.tag);
            // After 5 seconds, hunger must equal rate × 5, within one decimal: 2 × 5 = 10 for a
            // piranha, 1 × 5 = 5 for a shark. The ?? reads sharkAI when the object has no
            // piranhaAI.
            Assert.Equal(rate * 5, eaten.GetComponent<piranhaAI>()?.hunger ?? eaten.GetComponent<sharkAI>().hunger, 1);
            // The only errors allowed are the message about eaten having no receiver.
            Assert.All(Engine.Errors, e => Assert.Equal("SendMessage eaten has no receiver!", e));
        }
    }

    // L5, mend: a piranha's speed upgrade outlasts its first swim.
    [Fact]
    public void AnUpgradedPiranhaChasesAtItsUpgradedSpeed()
    {
        // Hunger above 50 is the point where the chase is measured. The speed over half a second
        // must be between 2.4 and 2.7.
        Level(100, ("goldfishHungerRate", 1f), ("damageUpgradeLevel", 3), ("piranhaUpgradeLevel", 3));
        Play.Do("press PurchasePiranha");
        var piranha = Play.Object("Piranha[0]").GetComponent<piranhaAI>();
        Assert.True(Until(() => piranha.hunger > 50, 30, () => Defend()));
        Play.Do("wait 0.1");
        var p = piranha.transform.position;
        Play.Do("wait 0.5");
        Assert.InRange(Vector3.Distance(p, piranha.transform.position) / 0.5f, 2.4f, 2.7f);
        Assert.Empty(Engine.Errors);
    }

    // L6
    [Fact]
    public void TappingACoinFliesItToTheCounterAndCreditsIt()
    {
        Level(100);
        Play.Do("press PurchasePiranha");
        // Buying the piranha spends all 100 coins, and its gold coin must show up within 9
        // seconds.
        Assert.True(Until(() => Play.Active("GoldCoin[0]"), 9));
        Play.Do("wait 0.5", "tap GoldCoin[0]");
        // A tapped coin is retagged Collected at once. One second later it is gone and its 50
        // coins have been credited, starting from 0.
        Assert.Equal("Collected", Play.Object("GoldCoin[0]").tag);
        Play.Do("wait 1");
        Assert.False(Play.Active("GoldCoin[0]"));
        Assert.Equal(50, Resources.coins);
        Assert.Equal("+$50", Play.Text("coinPopUp[0]"));
        Play.Do("wait 1");
        Assert.Equal("$50", Play.Text("coinText"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ACoinThatFallsPastTheFloorIsLost()
    {
        Level(100);
        Play.Do("press PurchasePiranha");
        Assert.True(Until(() => Play.Active("GoldCoin[0]"), 9));
        // A coin nobody taps must disappear within 16 seconds and credit nothing.
        Assert.True(Until(() => !Play.Active("GoldCoin[0]"), 16));
        Assert.Equal(0, Resources.coins);
        Assert.Empty(Engine.Errors);
    }

    // L7
    [Fact]
    public void CaliMariTakesTwentyTapsAtTheFirstDamageLevel()
    {
        Level(100, ("goldfishHungerRate", 1f));
        // Cali Mari must appear within 18 seconds; the wave test shows the alarm at 15 seconds and
        // Cali Mari two seconds after.
        Assert.True(Until(() => Play.Active("CaliMari[0]"), 18));
        Assert.Equal(20, TapsToBeat("CaliMari[0]"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void OxleyTakesFiveTapsAtTheTopDamageLevel()
    {
        // A hunger rate of 0.5 keeps the goldfish alive for the 80 seconds it may take an Oxley to
        // show up.
        Level(100, ("goldfishHungerRate", 0.5f), ("damageUpgradeLevel", 3));
        Assert.True(Until(() => Play.Active("Oxley[0]") || Play.Active("Oxley[1]"), 80, () => Defend("Oxley")));
        Assert.Equal(5, TapsToBeat(Play.Active("Oxley[0]") ? "Oxley[0]" : "Oxley[1]"));
        Assert.Empty(Engine.Errors);
    }

    // L7, L9, mend: a goldfish dead of hunger that Cali Mari eats is not counted dead again.
    [Fact]
    public void CaliMariEatingADeadGoldfishDoesNotCountItAgain()
    {
        Level(500, ("goldfishHungerRate", 5.5f));
        // 500 coins buy two sharks at 250 each. After 20 seconds the first goldfish must be gone,
        // the goldfish counter at zero, and the end screen still hidden.
        Play.Do("press PurchaseShark", "press PurchaseShark", "wait 20");
        Assert.False(Play.Active("Goldfish[0]"));
        Assert.Equal("0/10", Play.Text("popCountText[1]"));
        Assert.False(Play.Active("endGameScreen"));
        Assert.All(Engine.Errors, e => Assert.Equal("SendMessage eaten has no receiver!", e));
    }

    // L7, mend: the catfish carries the one tag that taps, Scratchy and mudballs all use.
    [Fact]
    public void TheCatfishIsHurtByTaps()
    {
        Level(100, ("goldfishHungerRate", 0.5f), ("damageUpgradeLevel", 3));
        // At damage level 3 a catfish, like an Oxley, takes exactly 5 taps.
        Assert.True(Until(() => Play.Active("Catfish[0]") || Play.Active("Catfish[1]"), 80, () => Defend("Catfish")));
        Assert.Equal(5, TapsToBeat(Play.Active("Catfish[0]") ? "Catfish[0]" : "Catfish[1]"));
        Assert.Empty(Engine.Errors);
    }

    // L7, mend: Oxley swims at up to its speed, and faster once puffed up.
    [Fact]
    public void OxleySwimsFasterPuffedUp()
    {
        Level(100, ("goldfishHungerRate", 0.5f), ("damageUpgradeLevel", 3));
        Assert.True(Until(() => Play.Active("Oxley[0]") || Play.Active("Oxley[1]"), 80, () => Defend("Oxley")));
        var oxley = Play.Object(Play.Active("Oxley[0]") ? "Oxley[0]" : "Oxley[1]").GetComponent<oxleyAI>();
        float normal = 0, puffed = 0;
        // 1000 steps of 0.02 seconds, 20 seconds in all. Each step's distance divided by 0.02
        // gives a speed.
        for (int i = 0; i < 1000; i++)
        {
            var p = oxley.transform.position;
            Play.Do("wait 0.02");
            float speed = Vector3.Distance(p, oxley.transform.position) / 0.02f;
            // forms[1] being active marks the puffed form. The top speed is kept separately for
            // each form: 10 to 12 normal, 18 to 22 puffed.
            if (oxley.forms[1].activeSelf) puffed = Math.Max(puffed, speed);
            else normal = Math.Max(normal, speed);
            // Every tenth step the other enemies are cleared, sparing this Oxley.
            if (i % 10 == 0) Defend(oxley.name);
        }
        Assert.InRange(normal, 10, 12);
        Assert.InRange(puffed, 18, 22);
        // The only errors allowed are the message about poisoned having no receiver.
        Assert.All(Engine.Errors, e => Assert.Equal("SendMessage poisoned has no receiver!", e));
    }

    // L7, mend: a catfish whose coin the player takes wanders on.
    [Fact]
    public void ACatfishWhoseCoinIsTakenWandersOn()
    {
        Level(300, ("goldfishHungerRate", 0.5f), ("damageUpgradeLevel", 3));
        // The piranha costs 100 of the 300 coins, and its gold coins are the ones the catfish can
        // go after.
        Play.Do("press PurchasePiranha");
        Assert.True(Until(() => Play.Active("Catfish[0]") || Play.Active("Catfish[1]"), 100, () => Defend("Catfish")));
        var catfish = Play.Object(Play.Active("Catfish[0]") ? "Catfish[0]" : "Catfish[1]").transform;
        // Finds an active gold coin still tagged Coin, so a coin already tapped (Collected) is
        // never picked twice.
        Func<GameObject> coin = () => Engine.Objects.FirstOrDefault(o => o.name.StartsWith("GoldCoin[") && o.activeInHierarchy && o.CompareTag("Coin"));
        Assert.True(Until(() => coin() != null, 10, () => Defend(catfish.name)));
        // Two and a half seconds let the tapped coin finish its flight. Then the catfish must keep
        // moving over the next second while no gold coin is left.
        Play.Do("tap " + coin().name, "wait 2.5");
        var p = catfish.position;
        Play.Do("wait 1");
        Assert.Equal(0, Count("GoldCoin"));
        Assert.NotEqual(p, catfish.position);
        Assert.Empty(Engine.Errors);
    }

    // L8
    [Fact]
    public void WavesSoundTheAlarmBringEnemiesAndEveryFourthBringsBlobby()
    {
        Level(100, ("goldfishHungerRate", 0.5f), ("damageUpgradeLevel", 3));
        // The alarm comes at 15 seconds: the visuals are off at 14.8 and on at 15.0, with exactly
        // one alarm sound played.
        Play.Do("wait 14.8");
        Assert.False(Play.Active("enemyVisuals"));
        Play.Do("wait 0.2");
        Assert.True(Play.Active("enemyVisuals"));
        Assert.Single(Play.Object("alarm").GetComponent<AudioSource>().played);
        Play.Do("wait 2");
        // The first Cali Mari appears two seconds after the alarm, and the second follows within
        // ten seconds.
        Assert.True(Play.Active("CaliMari[0]"));
        Assert.True(Until(() => Play.Active("CaliMari[1]"), 10, () => Defend()));
        Assert.True(Until(() => Play.Active("Blobby"), 100, () => Defend()));
        // By the time Blobby arrives, the alarm has played six times.
        Assert.Equal(6, Play.Object("alarm").GetComponent<AudioSource>().played.Count);
        Assert.True(Play.Active("endGameScreen") == false);
        Assert.All(Engine.Errors, e => Assert.Equal("SendMessage eaten has no receiver!", e));
    }

    /// <summary>Taps Clambell's pearl the given number of times, then lets the round end.</summary>
    static void EarnWithClambellAndEnd(int pearls)
    {
        for (int i = 0; i < pearls; i++)
        {
            // Each pearl is waited for, up to 3 seconds for the clam to open, before it is tapped.
            Assert.True(Until(() => Play.Active("ClamOpen"), 3));
            Play.Do("tap Clambell");
        }
        // Up to 30 seconds are allowed for the goldfish to starve and the round to end.
        Assert.True(Until(() => Play.Active("endGameScreen"), 30));
    }

    // L9, mend: high scores are read and written under one spelling.
    [Fact]
    public void GameOverAwardsAShellPerHundredCoinsAndKeepsTheHighScores()
    {
        // The purse starts at 0, so the score comes only from pearls: 5 × 50 = 250. That earns
        // floor(250 / 100) = 2 shells, and 10 + 2 = 12.
        Level(0, ("clambellSelected", 1), ("clambellDropRate", 2f), ("goldfishHungerRate", 4f));
        Resources.shells = 10;
        EarnWithClambellAndEnd(5);
        Assert.Equal("*: 2", Play.Text("shellEarntText"));
        Assert.Equal("Score 250", Play.Text("scoreText"));
        Assert.Equal(12, Resources.shells);
        Assert.Equal(12, PlayerPrefs.GetInt("shells"));
        Assert.Equal(250, PlayerPrefs.GetInt("highScore1"));
        // Five more seconds must leave the shells at 12, so the award is given once.
        Play.Do("wait 5");
        Assert.Equal(12, Resources.shells);

        // A second round in the same level, keeping the saved prefs. Two pearls give a score of
        // 100, one shell takes the saved total to 13, and the high scores are saved in descending
        // order.
        SceneManager.LoadNow(2);
        EarnWithClambellAndEnd(2);
        Assert.Equal("Score 100", Play.Text("scoreText"));
        Assert.Equal(13, PlayerPrefs.GetInt("shells"));
        Assert.Equal(new[] { 250, 100, 0 }, new[] { 1, 2, 3 }.Select(i => PlayerPrefs.GetInt("highScore" + i)));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TimmyMultipliesTheWholeHundreds()
    {
        // The same five pearls and 250 coins, with Timmy at level 1. The saved shells must come to
        // 3, against the 2 that 250 coins give without Timmy.
        Level(0, ("clambellSelected", 1), ("timmySelected", 1), ("timmyUpgradeLevel", 1), ("clambellDropRate", 2f), ("goldfishHungerRate", 4f));
        EarnWithClambellAndEnd(5);
        Assert.Equal("*: 3", Play.Text("shellEarntText"));
        Assert.Equal(3, PlayerPrefs.GetInt("shells"));
        Assert.Empty(Engine.Errors);
    }

    // L10
    [Fact]
    public void BigMommaHatchesGoldfishAndSeabiscuitDropsFood()
    {
        Level(0, ("bigMommaSelected", 1), ("seabiscuitSelected", 1), ("bigMommaSpawnRate", 4f), ("seabiscuitDropRate", 4f));
        // The first of each comes at once: the first wait is read before Start sets the rate.
        Assert.True(Play.Active("Goldfish[2]") && Play.Active("Food[0]"));
        // With a spawn rate of 4, a fourth goldfish is there after five more seconds. Seabiscuit's
        // food costs nothing, so the purse stays at 0.
        Play.Do("wait 5");
        Assert.True(Play.Active("Goldfish[3]"));
        Assert.Equal("4/10", Play.Text("popCountText[1]"));
        Assert.True(Play.Active("Food[0]"));
        Assert.Equal(0, Resources.coins);
        Assert.Empty(Engine.Errors);
    }

    // L10, L15, mend: Seabiscuit's food counts towards the food cap.
    [Fact]
    public void SeabiscuitsFoodCountsTowardsTheFoodCap()
    {
        Level(10, ("seabiscuitSelected", 1));
        // Seabiscuit's first pellet plus two bought ones make three, so the third tap is refused.
        // Only two are charged: 10 − 4 = 6.
        Play.Do("tap FoodSpawner", "wait 0.5", "tap FoodSpawner", "wait 0.5", "tap FoodSpawner");
        Assert.Equal(3, Count("Food"));
        Assert.Equal("3/3", Play.Text("popCountText[0]"));
        Assert.Equal(6, Resources.coins);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ScratchyHitsCaliMariSoFewerTapsBeatIt()
    {
        Level(100, ("scratchySelected", 1), ("goldfishHungerRate", 1f));
        Assert.True(Until(() => Play.Active("CaliMari[0]"), 18));
        // Scratchy gets four seconds at Cali Mari first, so beating it must take between 1 and 19
        // taps instead of 20.
        Play.Do("wait 4");
        Assert.InRange(TapsToBeat("CaliMari[0]"), 1, 19);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void EugenePicksUpACoinAndCreditsIt()
    {
        Level(100, ("eugeneSelected", 1));
        Play.Do("press PurchasePiranha");
        // The purchase spends all 100 coins, so any coins after that come from Eugene collecting
        // the piranha's coin: 50.
        Assert.True(Until(() => Resources.coins > 0, 20));
        Assert.Equal(50, Resources.coins);
        Assert.Empty(Engine.Errors);
    }

    // L10, L2, mend: Eugene's pickups and level 2 food go through the counter, so it ends on the purse.
    [Fact]
    public void WithEugeneAndLevelTwoFoodTheCounterEndsOnThePurse()
    {
        // The piranha (100) and a level-two pellet (5) spend all 105 coins. Eugene's 50 is then
        // credited, and after the wait the counter must read $50.
        Level(105, ("eugeneSelected", 1), ("foodUpgradeLevel", 1));
        Play.Do("press PurchasePiranha", "tap FoodSpawner");
        Assert.True(Until(() => Resources.coins > 0, 20));
        Play.Do("wait 1.1");
        Assert.Equal("$50", Play.Text("coinText"));
        Assert.Empty(Engine.Errors);
    }

    // L10, mend: Eugene's bonus is credited once.
    [Fact]
    public void EugenesTopLevelBonusIsCreditedOnce()
    {
        Level(100, ("eugeneSelected", 1), ("eugeneUpgradeLevel", 3));
        Play.Do("press PurchasePiranha");
        Assert.True(Until(() => Resources.coins > 0, 20));
        // At Eugene's top level a pickup is worth 75, and it shows as one credit and one popup.
        Assert.Equal(75, Resources.coins);
        Assert.Equal("+$75", Play.Text("coinPopUp[0]"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void LeoSlowsTheFallingFood()
    {
        Level(10, ("leoSelected", 1));
        Play.Do("tap FoodSpawner", "wait 2.4");
        // With Leo, a pellet falls one unit every 1.2 seconds: after 2.4 seconds it is at 5.5 − 2
        // = 3.5, checked to one decimal.
        Assert.Equal(5.5f - 2.4f / 1.2f, Play.Object("Food[0]").transform.position.y, 1);
        Assert.Empty(Engine.Errors);
    }

    // L10, mend: mudballs do the damage saved for the fighting pet.
    [Fact]
    public void SkippersMudballsDoTheSavedDamage()
    {
        Level(100, ("goldfishHungerRate", 1f), ("scratchyDamage", 10f));
        Assert.True(Until(() => Play.Active("CaliMari[0]"), 18));
        // No taps are made here, so Cali Mari leaving within 5 seconds has to come from the
        // mudballs doing the saved scratchyDamage of 10.
        Assert.True(Until(() => !Play.Active("CaliMari[0]"), 5));
        Assert.Empty(Engine.Errors);
    }

    // L11
    [Fact]
    public void AxiesSongMakesGrownFishDropCoins()
    {
        Level(100, ("axieSelected", 1));
        // The Axie's song is not ready 5 seconds after purchase but is ready by 10.
        Play.Do("press PurchasePiranha", "wait 5");
        Assert.False(Play.Active("readyParticles"));
        Play.Do("wait 5");
        Assert.True(Play.Active("readyParticles"));
        int coins = Count("GoldCoin");
        // A tap while ready adds exactly one gold coin and clears the ready state. A second tap at
        // once adds nothing.
        Play.Do("tap Axie");
        Assert.Equal(coins + 1, Count("GoldCoin"));
        Assert.False(Play.Active("readyParticles"));
        Play.Do("tap Axie");
        Assert.Equal(coins + 1, Count("GoldCoin"));
        Assert.Empty(Engine.Errors);
    }

    // L12
    [Fact]
    public void ClambellsPearlPaysWhenTappedOpen()
    {
        Level(0, ("clambellSelected", 1), ("clambellDropRate", 3f));
        // A tap on the closed clam pays nothing. With a drop rate of 3 it opens within 4 seconds,
        // and a tap then pays 50 and closes it again.
        Play.Do("tap Clambell");
        Assert.Equal(0, Resources.coins);
        Assert.True(Until(() => Play.Active("ClamOpen"), 4));
        Play.Do("tap Clambell");
        Assert.Equal(50, Resources.coins);
        Assert.Equal("+$50", Play.Text("coinPopUp[0]"));
        Assert.True(Play.Active("ClamClosed"));
        Assert.False(Play.Active("ClamOpen"));
        Assert.Empty(Engine.Errors);
    }

    // L13
    [Fact]
    public void PauseFreezesTheTankUntilResume()
    {
        Level(10);
        Play.Do("tap FoodSpawner", "press GamePause");
        Assert.True(Play.Active("gamePauseMenu"));
        // While paused the pellet's height must not change over two seconds, and a tap must drop
        // no second pellet.
        float y = Play.Object("Food[0]").transform.position.y;
        Play.Do("wait 2", "tap FoodSpawner");
        Assert.Equal(y, Play.Object("Food[0]").transform.position.y);
        Assert.Equal(1, Count("Food"));
        Play.Do("press GameResume", "wait 1");
        Assert.False(Play.Active("gamePauseMenu"));
        // One second after resuming, the pellet must have fallen more than 0.9.
        Assert.True(Play.Object("Food[0]").transform.position.y < y - 0.9f);
        Assert.Empty(Engine.Errors);
    }

    // L14
    [Fact]
    public void EachLeavingButtonFadesToTheLoadingScreenForItsScene()
    {
        // Each button is paired with the scene saved in nextScene. The level reloads for every
        // pair.
        foreach (var (button, scene) in new[] { ("MainMenu", 1), ("Restart", 5), ("OpenMainGame", 5), ("OpenTrophyRoom", 3) })
        {
            Level(0);
            Play.Do("press " + button);
            // Pressing a button starts the fade. After 1.1 seconds scene 4 is current, with the
            // destination waiting in nextScene.
            Assert.True(Play.Active("fadeOut"));
            Play.Do("wait 1.1");
            Assert.Equal(scene, PlayerPrefs.GetInt("nextScene"));
            Assert.Equal(4, SceneManager.current);
        }
        Assert.Empty(Engine.Errors);
    }

    // L14, mend: every leave resets time, so leaving from the pause menu gets past the loading screen.
    [Fact]
    public void EachLeavingButtonArrivesInItsSceneFromThePauseMenu()
    {
        foreach (var (button, scene) in new[] { ("MainMenu", 1), ("Restart", 5), ("OpenMainGame", 5), ("OpenTrophyRoom", 3) })
        {
            Level(0);
            // Paused first, then leaving. Scene 4 must still be reached and then left for the
            // destination, with timeScale back at 1.
            Play.Do("press GamePause", "press " + button, "wait 1.1");
            Assert.Equal(4, SceneManager.current);
            BootTests.RunUntilScene(scene);
            Assert.Equal(scene, SceneManager.current);
            Assert.Equal(1, Time.timeScale);
        }
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheExitMenuOpensClosesAndConfirmsEvenWhilePaused()
    {
        Level(0);
        Play.Do("press ExitButton");
        Assert.True(Play.Active("exitMenu"));
        Play.Do("press ExitNo");
        Assert.False(Play.Active("exitMenu"));
        // The exit menu's Yes, even while paused, leads the same way as OpenTrophyRoom: nextScene
        // 3 through scene 4, with timeScale reset to 1.
        Play.Do("press GamePause", "press ExitButton", "press ExitYes", "wait 1.1");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(3, PlayerPrefs.GetInt("nextScene"));
        Assert.Equal(4, SceneManager.current);
        Assert.Empty(Engine.Errors);
    }

    // L15
    [Fact]
    public void TheCountersShowFoodAndFishAgainstTheSavedCapsAndTheCoinsCountDown()
    {
        Level(100);
        Play.Do("wait 1");
        // Counters 0 to 3 are food, goldfish, piranhas and sharks against their caps of 3, 10, 5
        // and 2.
        Assert.Equal(new[] { "0/3", "2/10", "0/5", "0/2" }, Enumerable.Range(0, 4).Select(i => Play.Text("popCountText[" + i + "]")));
        // A goldfish (25) and a pellet (2) take the purse to 100 − 27 = 73. Half a second later
        // the shown amount is still somewhere between 74 and 99.
        Play.Do("press PurchaseGoldfish", "tap FoodSpawner", "wait 0.5");
        Assert.Equal("1/3", Play.Text("popCountText[0]"));
        Assert.Equal("3/10", Play.Text("popCountText[1]"));
        Assert.InRange(int.Parse(Play.Text("coinText").Substring(1)), 74, 99);
        // By 1.1 seconds the shown amount has counted down to the purse.
        Play.Do("wait 0.6");
        Assert.Equal("$73", Play.Text("coinText"));
        Assert.Empty(Engine.Errors);
    }
}
