// The start's scene 2: the level, with its fish, food and coin pools, the store, the enemies, the pets and the menus.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
    /// <summary>
    /// The tank fills the screen (x -10.7..10.7, y -6..6) at z 0. Food, fish, coins and pets move
    /// at z 0 (piranhas wander at z 3); Cali Mari hunts at z 1.9 with a collider reaching back to
    /// z 0. The food drop area lies behind them all at z 5, and its centre, where a tap lands, is
    /// above the fish's swimming box (y -2..4).
    /// </summary>
    public static void Level()
    {
        // The main camera is kept in camera because CoinPool hands it to every coin as cam1.
        var camera = Build.MainCamera();
        // First, so that levelManager's Awake sets the swimming box before the fish wake.
        var manager = Build.Obj("Scripts", typeof(levelManager), typeof(Selector)).GetComponent<levelManager>();

        // The coin's flight to the counter: cam2 stands where the main camera stands.
        var coinCamera = Build.Obj("CoinCamera", new Vector3(0, 0, -10), typeof(Camera), typeof(CamFollow));
        // The second camera starts disabled, so only the main camera renders the tank until
        // something turns this one on.
        coinCamera.GetComponent<Camera>().enabled = false;
        var follow = coinCamera.GetComponent<CamFollow>();
        // follow gets two empty marker transforms at the origin, and nothing else in this scene
        // refers to them.
        follow.playTrans = Build.Obj("playTrans", Vector3.zero).transform;
        follow.lockedTrans = Build.Obj("lockedTrans", Vector3.zero).transform;
        // animPos is the point in cam2's frame given to every coin; as a child at local (-9, 5,
        // 10) of a camera at z -10, it sits at world (-9, 5, 0), the tank's upper-left corner at
        // the fishes' depth, scaled to 0.3.
        var animPos = Build.Obj("animPos");
        animPos.transform.SetParent(coinCamera.transform);
        animPos.transform.localPosition = new Vector3(-9, 5, 10);
        animPos.transform.localScale = Vector3.one * 0.3f;

        // The projector stands at y 8, above the tank's top edge at y 6; its four texture slots
        // are allocated and left empty here.
        var caustics = Build.Obj("Caustics", new Vector3(0, 8, 0), typeof(Projector), typeof(causticEffect));
        caustics.GetComponent<causticEffect>().caustics = new Texture[4];

        // The counter and its popup texts.
        var display = Build.Script<coinDisplay>("CoinDisplay");
        display.coinText = Child(display.gameObject, "coinText", typeof(Text)).GetComponent<Text>();
        display.pointAnimDurationSec = 1;
        display.positiveColor = Color.green;
        display.negativeColor = Color.red;
        // Three pop-up texts are built under the counter, and coinPopUpText is derived from
        // coinPopUp in the same order, so entry i of both arrays is the same object.
        display.coinPopUp = Enumerable.Range(0, 3).Select(i => Child(display.gameObject, "coinPopUp[" + i + "]", typeof(Text), typeof(pickupTextController))).ToArray();
        display.coinPopUpText = display.coinPopUp.Select(p => p.GetComponent<Text>()).ToArray();
        // The pop-ups start hidden.
        foreach (var popUp in display.coinPopUp) popUp.SetActive(false);

        // Food: three pools by level, and the drop area behind the fish.
        var food1 = FoodPool("Food", 10, "Foodlvl1", 1);
        // Each pool holds 10 pieces, 30 in all, and tag and value rise together: Foodlvl1 has
        // value 1, up to Foodlvl3 with value 3.
        var food2 = FoodPool("Food2", 10, "Foodlvl2", 2);
        var food3 = FoodPool("Food3", 10, "Foodlvl3", 3);
        // allFood keeps level order, with indexes 0–9 at level 1, 10–19 at level 2 and 20–29 at
        // level 3; goldfish and Blobby search it.
        var allFood = food1.Concat(food2).Concat(food3).ToArray();
        var spawner = Build.Script<foodSpawner>("FoodSpawner", new Vector3(0, 5.5f, 5));
        spawner.tag = "foodDropArea";
        // The box is 22 by 24 around (0, 5.5, 5), so it spans x -11..11 and y -6.5..17.5 and
        // covers the whole tank face (x -10.7..10.7, y -6..6) behind the fish.
        Build.Box(spawner.gameObject, new Vector3(22, 24, 0.2f));
        // The spawner keeps one transform array per food level, parallel to the three pools.
        spawner.lvl1FoodArray = Transforms(food1);
        spawner.lvl2FoodArray = Transforms(food2);
        spawner.lvl3FoodArray = Transforms(food3);
        spawner.coinDisplay = display.gameObject;

        // Coins: silver from medium goldfish, gold from large ones and piranhas, treasure from kings and sharks.
        var coinHolder = Build.Obj("Coins");
        // The pools are built here, after camera, coinCamera, animPos, display and coinHolder are
        // assigned, because CoinPool reads them all. Values are silver 15, gold 50 and treasure
        // 200, with 15 + 15 + 10 = 40 coins in allCoins.
        var silver = CoinPool("SilverCoin", 15, 15);
        var gold = CoinPool("GoldCoin", 15, 50);
        var treasure = CoinPool("Treasure", 10, 200);
        // allCoins goes to Eugene and the catfish, who collect any kind.
        var allCoins = silver.Concat(gold).Concat(treasure).ToArray();

        // Five grow and five death effects are shared by every goldfish, and the death effects
        // also by piranhas and sharks.
        var growEffects = Build.Pool("GrowEffect", 5);
        var deathEffects = Build.Pool("DeathEffect", 5);

        // Fish pools: two goldfish swim from the start (levelManager.Start counts 2).
        var goldfish = Build.Pool("Goldfish", 20, false, typeof(AudioSource), typeof(guppyAI));
        // With 20 goldfish, 15 piranhas and 10 sharks, allFish has 45 entries in that order:
        // goldfish 0–19, piranhas 20–34, sharks 35–44.
        var piranhas = Build.Pool("Piranha", 15, false, typeof(AudioSource), typeof(piranhaAI));
        var sharks = Build.Pool("Shark", 10, false, typeof(AudioSource), typeof(sharkAI));
        var allFish = goldfish.Concat(piranhas).Concat(sharks).ToArray();
        foreach (var fish in goldfish)
        {
            Build.Sphere(fish, 0.4f, true);
            var ai = fish.GetComponent<guppyAI>();
            ai.rotSpeed = 5;
            ai.startSpeed = 8;
            ai.acceleration = 1;
            ai.wanderDelay = new Vector2(2, 5);
            ai.foodArray = allFood;
            // Each goldfish has four size models, Small to King; mRend and anim are built from
            // sizeArray, so index 0..3 names the same size in all three arrays.
            ai.sizeArray = new[] { "Small", "Medium", "Large", "King" }.Select((s, i) => Child(fish, s, typeof(SkinnedMeshRenderer), typeof(Animator))).ToArray();
            ai.mRend = ai.sizeArray.Select(s => s.GetComponent<SkinnedMeshRenderer>()).ToArray();
            ai.anim = ai.sizeArray.Select(s => s.GetComponent<Animator>()).ToArray();
            ai.growEffectArray = growEffects;
            ai.deathEffectArray = deathEffects;
            ai.silverCoinArray = Transforms(silver);
            ai.goldCoinArray = Transforms(gold);
            ai.treasureArray = Transforms(treasure);
            ai.eatSFX = fish.GetComponents<AudioSource>();
            // The texture arrays are allocated at their lengths, three per size and four per skin,
            // with no textures assigned here.
            ai.babyTex = new Texture[3];
            ai.mediumTex = new Texture[3];
            ai.largeTex = new Texture[3];
            ai.kingTex = new Texture[3];
            ai.defaultSkin = new Texture[4];
            ai.calicoSkin = new Texture[4];
            ai.clownSkin = new Texture[4];
        }
        // The first two goldfish start at x -3 and 3 on y 1, inside the swimming box.
        goldfish[0].transform.position = new Vector3(-3, 1, 0);
        goldfish[1].transform.position = new Vector3(3, 1, 0);
        foreach (var fish in piranhas.Concat(sharks))
        {
            // The branch rests on the pool's object names: anything whose name begins with "Shark"
            // gets the shark setup and a 0.8 sphere, and the rest are set up as piranhas with 0.5.
            bool shark = fish.name.StartsWith("Shark");
            Build.Sphere(fish, shark ? 0.8f : 0.5f, true);
            var model = Child(fish, "model", typeof(SkinnedMeshRenderer), typeof(Animator));
            if (shark)
            {
                fish.tag = "Shark";
                var ai = fish.GetComponent<sharkAI>();
                // Sharks run at 8 in all three speed fields; piranhas run at 6.
                ai.moveSpeed = ai.speedNorm = ai.speedFood = 8;
                ai.rotSpeed = 5;
                ai.startSpeed = 8;
                ai.hungerSpeed = 3;
                ai.acceleration = 1;
                ai.wanderDelay = new Vector2(2, 5);
                // A shark's coin delay range is 8..10, against 6..8 for a piranha.
                ai.coinDropDelay = new Vector2(8, 10);
                // Sharks hunt the piranhas and piranhas hunt the goldfish, so the chain runs
                // goldfish, piranha, shark.
                ai.foodArray = piranhas;
                ai.deathEffectArray = deathEffects;
                ai.coinArray = Transforms(treasure);
                ai.actualObject = model;
                ai.mRend = model.GetComponent<SkinnedMeshRenderer>();
                ai.anim = model.GetComponent<Animator>();
                ai.eatSFX = fish.GetComponents<AudioSource>();
                ai.tex = new Texture[3];
                ai.skins = new Texture[2];
            }
            else
            {
                var ai = fish.GetComponent<piranhaAI>();
                ai.moveSpeed = ai.speedNorm = ai.speedFood = 6;
                ai.rotSpeed = 5;
                ai.startSpeed = 8;
                ai.hungerSpeed = 4;
                ai.acceleration = 1;
                ai.wanderDelay = new Vector2(2, 5);
                ai.coinDropDelay = new Vector2(6, 8);
                ai.foodArray = goldfish;
                ai.deathEffectArray = deathEffects;
                ai.coinArray = Transforms(gold);
                ai.actualObject = model;
                ai.mRend = model.GetComponent<SkinnedMeshRenderer>();
                ai.anim = model.GetComponent<Animator>();
                ai.eatSFX = fish.GetComponents<AudioSource>();
                ai.tex = new Texture[3];
                ai.skins = new Texture[2];
            }
        }
        // Activation comes only after every field is set, so these two fish have their full setup
        // when their scripts are enabled; the other 43 pooled fish stay as the pool left them.
        goldfish[0].SetActive(true);
        goldfish[1].SetActive(true);

        // Costs are goldfish 25, piranha 100 and shark 250. The store's three arrays are made from
        // the same pools the fish were built in, in the same order.
        var store = Build.Obj("Store", typeof(AudioSource), typeof(store_Behaviour)).GetComponent<store_Behaviour>();
        store.goldfishCost = 25;
        store.piranhaCost = 100;
        store.sharkCost = 250;
        store.goldfishArray = Transforms(goldfish);
        store.piranhaArray = Transforms(piranhas);
        store.sharkArray = Transforms(sharks);
        // The store, the spawner and every coin share the one counter object.
        store.coinDisplay = display.gameObject;
        store.speaker = store.GetComponent<AudioSource>();

        // Enemies: two Cali Maris (the scripted waves place [0], then [0] and [1]), two Oxleys, two catfish.
        var enemies = new[] { "CaliMari[0]", "CaliMari[1]", "Oxley[0]", "Oxley[1]", "Catfish[0]", "Catfish[1]" }.Select(Enemy).ToArray();
        // The four spawn points sit just inside the side walls at x ±9.5: index 0 is top-left and
        // 1 top-right at y 3, while 2 and 3 are the lower left and right at y -1.
        var spawnPoints = new[] { new Vector3(-9.5f, 3, 0), new Vector3(9.5f, 3, 0), new Vector3(-9.5f, -1, 0), new Vector3(9.5f, -1, 0) }
            .Select((p, i) => Build.Obj("enemySpawnLoc[" + i + "]", p).transform).ToArray();

        // Blobby eats what is nearest; its background double hides it between visits.
        var blobby = Build.Script<blobbyAI>("Blobby", new Vector3(-8.5f, 2, 0));
        // Direction 0 lays the capsule along x; at height 3 and radius 1.2 it reaches 1.5 to each
        // side of Blobby's centre.
        var blobbyCollider = blobby.gameObject.AddComponent<CapsuleCollider>();
        blobbyCollider.radius = 1.2f;
        blobbyCollider.height = 3;
        blobbyCollider.direction = 0;
        blobbyCollider.isTrigger = true;
        blobby.sCol = blobbyCollider;
        blobby.moveSpeed = blobby.normSpeed = 20;
        blobby.leaveSpeed = 10;
        blobby.rotSpeed = 3;
        blobby.hungerLevel = 20;
        // Blobby's list is the 30 food pieces followed by the 45 fish, so it can take either.
        blobby.foodArray = allFood.Concat(allFish).ToArray();
        // The double starts far outside the tank, and its startPos is Blobby's own start, (-8.5,
        // 2, 0). The two hold references to each other, and the tank Blobby starts inactive.
        var backgroundBlobby = Build.Script<backgroundBlobby>("BackgroundBlobby", new Vector3(-316.91f, -5.83f, -329.27f));
        backgroundBlobby.moveSpeed = 1;
        backgroundBlobby.startPos = new Vector3(-8.5f, 2, 0);
        backgroundBlobby.blobby = blobby.gameObject;
        blobby.hiddenBlobby = backgroundBlobby.gameObject;
        blobby.gameObject.SetActive(false);

        manager.alarmTime = 2;
        manager.initialGameDelay = 15;
        manager.enemySpawn = new Vector2(15, 20);
        manager.enemyArray = Transforms(enemies);
        manager.enemySpawnLoc = spawnPoints;
        // sfxArray has a single entry, the alarm's AudioSource.
        manager.sfxArray = new[] { Build.Obj("alarm", typeof(AudioSource)).GetComponent<AudioSource>() };
        // The manager gets the background double as blobby, not the tank Blobby.
        manager.blobby = backgroundBlobby.gameObject;

        // The eight selectable pets, in pet selection's order; UI_Behaviour shows the selected ones.
        var bigMomma = Pet<bigMommaAI>("BigMomma", new Vector3(-5, 3, 0), "Pet");
        // Pet has already deactivated each pet, so every field here is set while the pet is
        // inactive.
        bigMomma.moveSpeed = 20;
        bigMomma.rotSpeed = 3;
        bigMomma.goldfishArray = Transforms(goldfish);
        bigMomma.sfx = bigMomma.gameObject.AddComponent<AudioSource>();

        var seabiscuit = Pet<seabiscuitAI>("Seabiscuit", new Vector3(5, 3, 0), "Pet");
        seabiscuit.moveSpeed = 20;
        seabiscuit.rotSpeed = 3;
        // foodSpawn is a child 0.5 below Seabiscuit's centre, and Seabiscuit gets only the level 1
        // and level 2 food.
        seabiscuit.foodSpawn = Child(seabiscuit.gameObject, "foodSpawn").transform;
        seabiscuit.foodSpawn.localPosition = new Vector3(0, -0.5f, 0);
        seabiscuit.foodArraylvl1 = Transforms(food1);
        seabiscuit.foodArraylvl2 = Transforms(food2);

        // Scratchy starts at z 2, between the fish at z 0 and the piranhas at z 3, and its enemies
        // are all six in Enemy's order.
        var scratchy = Pet<scratchyAI>("Scratchy", new Vector3(0, 2, 2), "Pet");
        Build.Sphere(scratchy.gameObject, 0.6f, true);
        scratchy.moveSpeed = 10;
        scratchy.rotSpeed = 5;
        scratchy.enemyArray = enemies;
        scratchy.anim = scratchy.gameObject.AddComponent<Animator>();

        // Eugene walks the floor; his collider reaches back to z 3, where piranhas drop their coins.
        var eugene = Pet<eugeneAI>("Eugene", new Vector3(0, -3, 0), "Pet");
        var reach = eugene.gameObject.AddComponent<CapsuleCollider>();
        reach.radius = 0.6f;
        reach.height = 4.2f;
        // Direction 2 runs the capsule along z; with centre z 1.5 and height 4.2 it spans z
        // -0.6..3.6, which covers both z 0 and z 3.
        reach.direction = 2;
        reach.center = new Vector3(0, 0, 1.5f);
        reach.isTrigger = true;
        eugene.coinArray = allCoins;
        // His target slot is empty in the scene; an idle object stands for it, so his first step searches for a coin.
        eugene.target = Child(eugene.gameObject, "noTarget").transform;
        eugene.target.gameObject.SetActive(false);
        eugene.anim = eugene.gameObject.AddComponent<Animator>();

        // Axie and Clambell carry their own tags, while the other pets share "Pet".
        var axie = Pet<axieAI>("Axie", new Vector3(-2, 0, 0), "Axie");
        Build.Sphere(axie.gameObject, 0.6f, true);
        axie.moveSpeed = 20;
        axie.rotSpeed = 3;
        // Axie's fishArray is the 45 transforms of allFish, and its song delay range is 8..10.
        axie.songDelay = new Vector2(8, 10);
        axie.fishArray = Transforms(allFish);
        var axieModel = Child(axie.gameObject, "model", typeof(SkinnedMeshRenderer), typeof(Animator));
        axie.mRend = axieModel.GetComponent<SkinnedMeshRenderer>();
        axie.anim = axieModel.GetComponent<Animator>();
        axie.Tex = new Texture[2];
        axie.readyParticles = Child(axie.gameObject, "readyParticles");
        // The ready particles start hidden.
        axie.readyParticles.SetActive(false);

        var leo = Pet<leoAI>("Leo", new Vector3(2, -1, 0), "Pet");
        leo.moveSpeed = 20;
        leo.rotSpeed = 3;

        var clambell = Pet<clambellAI>("Clambell", new Vector3(7.5f, -4.5f, 0), "Clambell");
        Build.Sphere(clambell.gameObject, 0.8f, true);
        // Clambell's type array holds the closed shell at index 0, which is shown, and the open
        // shell at index 1, which is hidden.
        clambell.type = new[] { Child(clambell.gameObject, "ClamClosed"), Child(clambell.gameObject, "ClamOpen") };
        clambell.type[1].SetActive(false);
        clambell.coinDisplay = display.gameObject;

        // Timmy gets nothing beyond what Pet sets.
        var timmy = Pet<timmyAI>("Timmy", new Vector3(-7, -4.5f, 0), "Pet");

        // Skipper is no selectable pet: the level holds it, firing mudballs at the nearest enemy.
        var skipper = Build.Script<skipperAI>("Skipper", new Vector3(-8.5f, -4.5f, 0));
        skipper.tag = "Pet";
        skipper.fireDelay = new Vector2(3, 5);
        skipper.ballSpawn = Child(skipper.gameObject, "ballSpawn").transform;
        skipper.ballSpawn.localPosition = new Vector3(0, 0.8f, 0);
        skipper.enemyArray = enemies;
        // Five mudballs, tagged Pet like Skipper, each with a 0.3 sphere and speed 15.
        skipper.ballArray = Build.Pool("Mudball", 5, false, typeof(mudballBehaviour));
        foreach (var ball in skipper.ballArray)
        {
            ball.tag = "Pet";
            Build.Sphere(ball, 0.3f, true);
            ball.GetComponent<mudballBehaviour>().mudSpeed = 15;
        }

        // The overlay: HUD counters, pause and exit menus, the end-game screen and the fader.
        var ui = Build.Obj("UI", typeof(AudioSource), typeof(UI_Behaviour)).GetComponent<UI_Behaviour>();
        ui.speaker = ui.GetComponent<AudioSource>();
        ui.gamePauseMenu = Child(ui.gameObject, "gamePauseMenu");
        ui.exitMenu = Child(ui.gameObject, "exitMenu");
        ui.pauseButton = Child(ui.gameObject, "pauseButton", typeof(Button));
        ui.goldPanel = Child(ui.gameObject, "goldPanel");
        // SFXArray and BGArray are allocated with two empty slots and one empty slot.
        ui.SFXArray = new GameObject[2];
        ui.BGArray = new GameObject[1];
        // petArray keeps PetSelection's petNames order, from index 0 BigMomma to 7 Timmy, so a
        // pet's selection number indexes straight into it.
        ui.petArray = new Component[] { bigMomma, seabiscuit, scratchy, eugene, axie, leo, clambell, timmy }.Select(p => p.gameObject).ToArray();
        ui.popCountText = Enumerable.Range(0, 4).Select(i => Child(ui.gameObject, "popCountText[" + i + "]", typeof(Text)).GetComponent<Text>()).ToArray();
        // The fader, its fadeIn child and its fadeOut child all start inactive.
        var fader = Child(ui.gameObject, "fader", typeof(Animator), typeof(sceneFade)).GetComponent<sceneFade>();
        fader.anim = fader.GetComponent<Animator>();
        fader.fadeIn = Child(fader.gameObject, "fadeIn");
        fader.fadeOut = Child(fader.gameObject, "fadeOut");
        fader.fadeIn.SetActive(false);
        fader.fadeOut.SetActive(false);
        ui.fader = fader.gameObject;
        ui.fader.SetActive(false);

        // The end-game screen and its two texts sit under the UI object but are handed to the
        // manager; enemyVisuals starts hidden.
        manager.endGameScreen = Child(ui.gameObject, "endGameScreen");
        manager.shellEarntText = Child(manager.endGameScreen, "shellEarntText", typeof(Text)).GetComponent<Text>();
        manager.scoreText = Child(manager.endGameScreen, "scoreText", typeof(Text)).GetComponent<Text>();
        manager.enemyVisuals = Child(ui.gameObject, "enemyVisuals");
        manager.enemyVisuals.SetActive(false);

        // Called last, once every object above exists.
        Build.Placeholders();

        // Each call makes one level's pool: each piece gets the level tag, a 0.3 sphere, the value
        // and fallRate -1.
        GameObject[] FoodPool(string name, int count, string tag, int value)
        {
            var pool = Build.Pool(name, count, false, typeof(foodBehaviour));
            foreach (var food in pool)
            {
                food.tag = tag;
                Build.Sphere(food, 0.3f, true);
                food.GetComponent<foodBehaviour>().value = value;
                food.GetComponent<foodBehaviour>().fallRate = -1;
            }
            return pool;
        }

        // Each coin is parented under coinHolder, the same object it receives as coinArray. Its
        // fallRate of -0.5 is half the food's -1, and its model child is set active explicitly.
        GameObject[] CoinPool(string name, int count, int value)
        {
            var pool = Build.Pool(name, count, false, typeof(AudioSource), typeof(coinController));
            foreach (var coin in pool)
            {
                coin.tag = "Coin";
                coin.transform.SetParent(coinHolder.transform);
                var c = coin.GetComponent<coinController>();
                c.sCol = Build.Sphere(coin, 0.6f, true);
                c.value = value;
                c.fallRate = -0.5f;
                c.coinDisplay = display.gameObject;
                c.cam1 = camera.gameObject;
                c.cam2 = coinCamera;
                c.coinArray = coinHolder;
                c.animPos = animPos;
                c.actualObject = Child(coin, "model");
                c.actualObject.SetActive(true);
                c.collectSFX = coin.GetComponents<AudioSource>();
            }
            return pool;
        }

        // Every enemy is built at (0, 20, 0), far above the tank's top at y 6, and returned
        // inactive. The name prefix picks the type, and any name that is neither CaliMari nor
        // Oxley becomes a catfish.
        GameObject Enemy(string name)
        {
            var go = Build.Obj(name, new Vector3(0, 20, 0));
            var model = Child(go, "model", typeof(SkinnedMeshRenderer), typeof(Animator));
            if (name.StartsWith("CaliMari"))
            {
                // Cali Mari hunts at z 1.9: its collider runs along z from in front of the fish to behind the piranhas.
                go.tag = "CaliMari";
                // Along z, a height of 5 around z 1.9 spans z -0.6..4.4, reaching the fish at z 0
                // and the piranhas at z 3.
                var body = go.AddComponent<CapsuleCollider>();
                body.radius = 1;
                body.height = 5;
                body.direction = 2;
                body.isTrigger = true;
                var ai = go.AddComponent<caliMariAI>();
                ai.moveSpeed = 12;
                ai.rotSpeed = 5;
                ai.fishArray = allFish;
                ai.actualObject = model;
                ai.mRend = model.GetComponent<SkinnedMeshRenderer>();
                ai.anim = model.GetComponent<Animator>();
                ai.tex = new Texture[2];
                ai.attackSFX = new[] { go.AddComponent<AudioSource>() };
            }
            else if (name.StartsWith("Oxley"))
            {
                go.tag = "Oxley";
                var ai = go.AddComponent<oxleyAI>();
                ai.sCol = Build.Sphere(go, 0.8f, true);
                ai.moveSpeed = 12;
                ai.rotSpeed = 3;
                ai.delay = new Vector2(5, 10);
                ai.health = 10;
                ai.puffDelay = 10;
                var puffed = Child(go, "puffed", typeof(SkinnedMeshRenderer));
                // An Oxley has two forms, index 0 the normal model and 1 the puffed one, with
                // mRend in the same order; it has health 10 and puffDelay 10.
                ai.forms = new[] { model, puffed };
                ai.actualObject = model;
                ai.mRend = new[] { model.GetComponent<SkinnedMeshRenderer>(), puffed.GetComponent<SkinnedMeshRenderer>() };
                ai.tex = new Texture[2];
            }
            else
            {
                go.tag = "Catfish";
                Build.Sphere(go, 0.8f, true);
                var ai = go.AddComponent<catfishAI>();
                ai.moveSpeed = 12;
                ai.rotSpeed = 5;
                ai.health = 10;
                ai.wanderDelay = new Vector2(2, 5);
                // A catfish collects from allCoins, all 40 coins.
                ai.coinArray = allCoins;
                ai.actualObject = model;
                ai.mRend = model.GetComponent<SkinnedMeshRenderer>();
                ai.anim = model.GetComponent<Animator>();
                ai.tex = new Texture[2];
                ai.collectSFX = new[] { go.AddComponent<AudioSource>() };
            }
            go.SetActive(false);
            return go;
        }

        // Order and length are kept, so entry i is object i's transform, and an empty array gives
        // an empty array.
        Transform[] Transforms(GameObject[] objects)
        {
            return objects.Select(o => o.transform).ToArray();
        }

        // Tags the new pet and deactivates it; callers then set its fields while it is inactive.
        T Pet<T>(string name, Vector3 position, string tag) where T : MonoBehaviour
        {
            var pet = Build.Script<T>(name, position);
            pet.tag = tag;
            pet.gameObject.SetActive(false);
            return pet;
        }
    }

}
