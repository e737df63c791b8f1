// The start's scene 6: Tutorial. Nugget's guided lines, one goldfish to feed, coins, a free goldfish, Scratchy and Cali Mari.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    public static void Tutorial()
    {
        // cam is handed to every food piece and coin as cam1.
        var cam = Build.MainCamera();
        // The coin counter's camera: coins fly from the main camera's view into its corner.
        var uiCam = Build.Obj("UICamera", new Vector3(0, 0, -10));
        var animPos = Build.Obj("animPos");
        animPos.transform.SetParent(uiCam.transform);
        // As a child at local (-9, 5, 10) of an object at z -10, animPos sits at world (-9, 5, 0),
        // scaled to 0.5.
        animPos.transform.localPosition = new Vector3(-9, 5, 10);
        animPos.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);

        var manager = Build.Obj("tutorialManager", typeof(AudioSource), typeof(tutorialManager)).GetComponent<tutorialManager>();
        // tuteMan, the manager's game object, is the one reference every tutorial piece is given.
        var tuteMan = manager.gameObject;

        // The tank behind the fish: a tap anywhere on it drops the food.
        var spawner = Build.Script<tutorialFoodSpawner>("tutorialFoodSpawner", new Vector3(0, 0, 5));
        // The box is 22 by 12 around (0, 0, 5), so it spans x -11..11 and y -6..6.
        Build.Box(spawner.gameObject, new Vector3(22, 12, 0.2f));

        var coinDisplay = Build.Script<coinDisplay>("coinDisplay");
        var coinArray = Build.Obj("coinArray");

        // Builds one hidden tutorialFoodBehaviour with a sphere of the given radius; food and
        // coins both come from it, so coins carry the same camera, counter, coinArray and animPos
        // links. It reads coinDisplay, coinArray and animPos, so it is defined after them.
        Func<string, float, tutorialFoodBehaviour> piece = (name, radius) =>
        {
            var go = Build.Obj(name, typeof(tutorialFoodBehaviour));
            go.SetActive(false);
            var b = go.GetComponent<tutorialFoodBehaviour>();
            b.sCol = Build.Sphere(go, radius, true);
            b.fallRate = -0.5f;
            b.tuteMan = tuteMan;
            b.coinDisplay = coinDisplay.gameObject;
            b.cam1 = cam.gameObject;
            b.cam2 = uiCam;
            b.coinArray = coinArray;
            b.animPos = animPos;
            return b;
        };
        // The spawner's Food array holds just this one piece, with radius 0.25 and leoSlow 1.
        var food = piece("food", 0.25f);
        food.tag = "Foodlvl1";
        food.leoSlow = 1;
        spawner.Food = new[] { food.transform };

        // Coins set their own slow-down in OnEnable; they are big enough to be tapped off a goldfish's back.
        var coins = new Transform[4];
        // Four coins worth 15 each, with radius 0.5 against the food's 0.25, all parented under
        // coinArray.
        for (int i = 0; i < coins.Length; i++)
        {
            var coin = piece("coin" + i, 0.5f);
            coin.tag = "Coin";
            coin.value = 15;
            coin.transform.SetParent(coinArray.transform);
            coins[i] = coin.transform;
        }

        var growEffects = Build.Pool("growEffect", 2);
        Func<string, Vector3, bool, tutorialGoldfish> fish = (name, at, active) =>
        {
            var go = Build.Obj(name, at, typeof(SkinnedMeshRenderer), typeof(tutorialGoldfish));
            Build.Sphere(go, 0.4f, true);
            var f = go.GetComponent<tutorialGoldfish>();
            f.moveSpeed = 20;
            f.rotSpeed = 5;
            f.food = food.transform;
            f.tuteMan = tuteMan;
            f.grow1 = Build.Obj(name + "Small", at);
            f.grow2 = Build.Obj(name + "Big", at);
            f.grow1.transform.SetParent(go.transform);
            f.grow2.transform.SetParent(go.transform);
            f.grow2.SetActive(false);
            f.mRend = go.GetComponent<SkinnedMeshRenderer>();
            f.coinArray = coins;
            f.growEffectArray = growEffects;
            go.SetActive(active);
            return f;
        };
        // Only this first goldfish starts active, at (-3, 1, 0); the three bought ones start
        // inactive at the origin.
        var goldfish = fish("Goldfish", new Vector3(-3, 1, 0), true);
        var bought = new Transform[3];
        for (int i = 0; i < bought.Length; i++)
        {
            bought[i] = fish("boughtGoldfish" + i, Vector3.zero, false).transform;
        }
        // fishes holds the starting goldfish at index 0 and bought fish 0..2 at indexes 1..3,
        // giving Cali Mari all four as prey.
        var fishes = new GameObject[bought.Length + 1];
        fishes[0] = goldfish.gameObject;
        for (int i = 0; i < bought.Length; i++)
        {
            fishes[i + 1] = bought[i].gameObject;
        }

        // Cali Mari and Scratchy come in along the top, above the goldfish, and meet there.
        var cali = Build.Obj("CaliMari", new Vector3(12, 5.5f, 0), typeof(MeshRenderer), typeof(tutorialCaliMari));
        cali.tag = "CaliMari";
        Build.Sphere(cali, 1, true);
        var caliMari = cali.GetComponent<tutorialCaliMari>();
        caliMari.moveSpeed = 12;
        caliMari.rotSpeed = 5;
        caliMari.fishArray = fishes;
        caliMari.entrance = new Vector3(2, 5.5f, 0);
        caliMari.tuteMan = tuteMan;
        caliMari.mRend = cali.GetComponent<MeshRenderer>();
        caliMari.tex = new Texture[2];
        cali.SetActive(false);

        var scratchy = Build.Script<tutorialScratchy>("Scratchy", new Vector3(-13, 5.5f, 0));
        Build.Sphere(scratchy.gameObject, 0.8f, true);
        scratchy.moveSpeed = 8;
        scratchy.rotSpeed = 5;
        // Scratchy's only enemy is this Cali Mari.
        scratchy.enemyArray = new[] { cali };
        scratchy.tuteMan = tuteMan;
        scratchy.entrance = new Vector3(-2, 5.5f, 0);
        scratchy.goTo = new Vector3(-3, 5.5f, 0);
        scratchy.gameObject.SetActive(false);

        coinDisplay.coinText = Build.Obj("coinText", typeof(Text)).GetComponent<Text>();
        coinDisplay.coinPopUp = Build.Pool("coinPopUp", 2, false, typeof(Text), typeof(pickupTextController));
        // Two pop-ups, with coinPopUpText built in the same order as coinPopUp.
        coinDisplay.coinPopUpText = Array.ConvertAll(coinDisplay.coinPopUp, p => p.GetComponent<Text>());
        coinDisplay.positiveColor = Color.green;
        coinDisplay.negativeColor = Color.red;

        var fade = Build.Obj("sceneFade", typeof(Animator), typeof(sceneFade)).GetComponent<sceneFade>();
        fade.anim = fade.GetComponent<Animator>();
        fade.fadeIn = Build.Obj("fadeIn", typeof(Image));
        fade.fadeOut = Build.Obj("fadeOut", typeof(Image));
        // The fade object and its fadeOut start inactive, while fadeIn stays active.
        fade.fadeOut.SetActive(false);
        fade.gameObject.SetActive(false);

        manager.goldfish = goldfish.transform;
        manager.caliMari = cali.transform;
        manager.scratchy = scratchy.transform;
        // goldfishArray holds the three bought fish, not the starter.
        manager.goldfishArray = bought;
        manager.nuggetText = Build.Obj("nuggetText", typeof(Text)).GetComponent<Text>();
        // tapContinue sits at y -5 and starts hidden.
        manager.tapContinue = Build.Obj("tapContinue", new Vector3(0, -5, 0), typeof(Text));
        manager.tapContinue.SetActive(false);
        manager.store = Build.Obj("store");
        manager.bg = spawner.gameObject;
        manager.fadeIn = fade.fadeIn;
        // fadeOut and fader both point at the fade object itself, while fadeIn is that object's
        // fadeIn image.
        manager.fadeOut = fade.gameObject;
        manager.fader = fade.gameObject;
        Build.Placeholders();
    }
}
