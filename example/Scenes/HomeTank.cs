// The start's scene 1: the home tank, where pets are greeted, fed, played with, upgraded and unlocked.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static HomeParts;

public static partial class Scenes
{
    /// <summary>
    /// The main camera sits at the origin looking along +z (the pet Close methods put it back there);
    /// the tank lies ahead at z 10, its floor (tag "Stop") at y -5, most thrown balls start at z 4,
    /// and the fed fish leave their shells at three times their food's position, deep in the tank.
    /// </summary>
    public static void HomeTank()
    {
        // The main camera also carries fogTest and is handed to the camera rig below; its
        // GameObject, not the Camera, is what the pets and UpgradeManager receive as mainCam.
        var cam = Build.MainCamera();
        cam.transform.position = Vector3.zero;
        cam.gameObject.AddComponent<fogTest>();
        var mainCam = cam.gameObject;
        var arCam = Build.MainCamera("ARCam").gameObject;
        arCam.transform.position = Vector3.zero;
        // ARCam starts inactive, so ARPlane, created below as an active child, stays hidden in the
        // hierarchy until this camera object is switched on.
        arCam.SetActive(false);
        Build.Script<MoveCamera>("CameraRig").mainCam = cam;

        // speaker is the one effects source passed to every throw script, foodManager,
        // UpgradeManager and UI below; the second sfx entry is whatever AudioSource the main
        // camera carries.
        var speaker = Build.Obj("speaker", typeof(AudioSource)).GetComponent<AudioSource>();
        var music = Build.Obj("music", typeof(AudioSource)).GetComponent<AudioSource>();
        music.volume = 0.8f;
        var audio = Build.Script<audioController>("audioController");
        audio.sfx = new[] { speaker, cam.GetComponent<AudioSource>() };
        audio.bgm = new[] { music };

        // The floor's centre is at y -5.5 with a box 1 high, giving the top at y -5; ARPlane
        // repeats the same tag, centre and size under ARCam.
        var floor = Build.Obj("floor", new Vector3(0, -5.5f, 12));
        floor.tag = "Stop";
        Build.Box(floor, new Vector3(40, 1, 40));
        // The AR view's plane, as on a device: it shows with ARCam, so TurnOnAR does not hide it.
        var arPlane = Child("ARPlane", arCam, new Vector3(0, -5.5f, 12), true);
        arPlane.tag = "Stop";
        Build.Box(arPlane, new Vector3(40, 1, 40));
        // The background and the floor are both handed to UpgradeManager near the end, so these
        // are the objects it acts on; rotspeed 10 drives the background's tempScript1.
        var background = Build.Obj("background", new Vector3(0, 0, 40), typeof(MeshRenderer), typeof(tempScript1));
        background.GetComponent<tempScript1>().rotspeed = 10;
        Build.Obj("titleFish", new Vector3(0, 5, 20), typeof(tempMainMenu));
        Build.Obj("starfish", new Vector3(-9, -4.5f, 14), typeof(Spin));
        Build.Obj("platform", typeof(crossPlatformSwapper));

        // Two First Move targets share one tag: this one at z 8 and ARFirstMove at z 5, three
        // units nearer the camera; Eugene gets only this one, Clambell and Timmy neither.
        var firstMove = Build.Obj("First Move", new Vector3(0, -1, 8));
        firstMove.tag = "First Move";
        Build.Sphere(firstMove, 0.3f);
        var arFirstMove = Build.Obj("ARFirstMove", new Vector3(0, -1, 5)).transform;
        arFirstMove.tag = "First Move";
        Build.Sphere(arFirstMove.gameObject, 0.3f);
        // ballStart (z 4) and ARBallStart (z 2) are the ogPos and ARPos of most throw scripts;
        // ballStart also serves as every pet's camera spot and as foodManager's ogPos.
        var ballStart = Build.Obj("ballStart", new Vector3(0, -3, 4)).transform;
        var arBallStart = Build.Obj("ARBallStart", new Vector3(0, -3, 2)).transform;
        // throwTarget at z 10 lies in the pets' swimming plane and is the target of every ball
        // except Eugene's and Clambell's, which aim at the pets themselves.
        var throwTarget = Build.Obj("throwTarget", new Vector3(0, 0, 10));
        var throwPFX = Effect("throwPFX");
        // fetchYay and interactMenu start inactive and are shared by the three starter fish; each
        // unlockable pet gets its own hidden menu and yay object from Menu.
        var fetchYay = Build.Obj("fetchYay");
        fetchYay.SetActive(false);
        var interactMenu = Build.Obj("interactMenu");
        interactMenu.SetActive(false);

        // The chest is handed to Eugene, and its two children go to UpgradeManager, with only
        // closeChest active at the start.
        var chest = Build.Obj("Chest", new Vector3(6, -4, 10));
        chest.tag = "Chest";
        Build.Box(chest, new Vector3(2.5f, 2.5f, 2.5f));
        var closeChest = Child("closeChest", chest, Vector3.zero, true);
        var openChest = Child("openChest", chest, Vector3.zero, false);

        // The three fish and their foods, shells and shared ball (H7, H8, H9).
        var goldfishFood = Food("goldfishFood", new Vector3(-2, 1, 10));
        // Each fish has a tank food at z 10 and an AR food at z 6 with the same x and y; Food
        // leaves all six inactive.
        var gARFood = Food("gARFood", new Vector3(-2, 1, 6));
        var piranhaFood = Food("piranhaFood", new Vector3(1.5f, 1.5f, 10));
        var pARFood = Food("pARFood", new Vector3(1.5f, 1.5f, 6));
        var sharkFood = Food("sharkFood", new Vector3(3, -1, 10));
        var sARFood = Food("sARFood", new Vector3(3, -1, 6));
        // Shells are worth 1, 2 and 3 through shellAdded; tShell is wired only into foodManager,
        // since Tako's behaviour is given no shell field.
        var gShell = ShellAt("gShell", 1);
        var tShell = ShellAt("tShell", 2);
        var sShell = ShellAt("sShell", 3);
        // One ball carries all three starter throw scripts; Ball disables every one of them, so
        // none moves the ball until one is enabled.
        var ball = Ball("ball", typeof(ThrowBall), typeof(Tako_ThrowBall), typeof(Evtetro_ThrowBall));

        // Pet's second argument is the tag, so Goldfish and the unlockable Axie, BigMama,
        // Scratchy, Leo and Seabiscuit all share GoldfishSmall, while Eugene, Clambell and Timmy
        // carry their own.
        var goldfish = Pet<GoldfishBehaviour>("Goldfish", "GoldfishSmall", new Vector3(-4, 1, 10));
        var g = goldfish.GetComponent<GoldfishBehaviour>();
        g.firstMoveTarget = firstMove.transform;
        g.ARfirstMoveTarget = arFirstMove;
        // The goldfish's lookAtTarget and camPos are one Transform at z 7, three units in front of
        // the tank plane, so moving either moves both.
        g.lookAtTarget = Mark("goldfishLookAt", new Vector3(0, 0, 7));
        g.goldfishCam = ballStart;
        g.camPos = g.lookAtTarget;
        g.goldfish = goldfish.transform;
        // The looker is an active child at the pet's origin, so it always travels with the pet.
        g.looker = Child("goldfishLooker", goldfish, Vector3.zero, true).transform;
        g.love = Love("goldfishHeart", goldfish);
        g.interactMenu = interactMenu;
        g.mainCam = mainCam;
        g.food = goldfishFood;
        g.arFood = gARFood;
        g.shell = gShell;
        g.ball = ball;
        // The Animator is added here rather than in Pet, so only the pets that are handed anim get
        // one; Clambell's goes to its throw script instead.
        g.anim = goldfish.AddComponent<Animator>();
        g.moveSpeed = 12;
        // Wander(g, 8, 3) gives x -8..8 and y -3..3 with z pinned at 10, the same box the other
        // pets get written out by hand.
        Wander(g, 8, 3);

        var tako = Pet<PiranhaBehaviour>("Tako", "Piranha", new Vector3(0, 2, 10));
        var p = tako.GetComponent<PiranhaBehaviour>();
        p.firstMoveTarget = firstMove.transform;
        p.ARfirstMoveTarget = arFirstMove;
        p.lookAtTarget = Mark("takoLookAt", new Vector3(0, 0.5f, 7));
        p.piranhaCam = ballStart;
        p.piranha = tako.transform;
        p.looker = Child("takoLooker", tako, Vector3.zero, true).transform;
        p.love = Love("takoHeart", tako);
        p.interactMenu = interactMenu;
        p.mainCam = mainCam;
        p.food = piranhaFood;
        p.arFood = pARFood;
        p.ball = ball;
        p.anim = tako.AddComponent<Animator>();
        p.moveSpeed = 12;
        // zPosMin equals zPosMax at 10, so Tako's range along z is zero and it stays in the tank's
        // plane.
        p.xPosMin = -8; p.xPosMax = 8; p.yPosMin = -3; p.yPosMax = 3; p.zPosMin = p.zPosMax = 10;

        var evtetro = Pet<SharkBehaviour>("Evtetro", "Shark", new Vector3(4, -1, 10));
        var s = evtetro.GetComponent<SharkBehaviour>();
        s.firstMoveTarget = firstMove.transform;
        s.ARfirstMoveTarget = arFirstMove;
        s.lookAtTarget = Mark("evtetroLookAt", new Vector3(0, -0.5f, 7));
        s.sharkCam = ballStart;
        s.camPos = s.lookAtTarget;
        s.shark = evtetro.transform;
        s.looker = Child("evtetroLooker", evtetro, Vector3.zero, true).transform;
        s.love = Love("evtetroHeart", evtetro);
        s.interactMenu = interactMenu;
        s.mainCam = mainCam;
        s.food = sharkFood;
        s.arFood = sARFood;
        s.shell = sShell;
        s.ball = ball;
        s.anim = evtetro.AddComponent<Animator>();
        s.moveSpeed = 12;
        s.xPosMin = -8; s.xPosMax = 8; s.yPosMin = -3; s.yPosMax = 3; s.zPosMin = s.zPosMax = 10;

        // The three starter throw scripts share ballStart, arBallStart, fetchYay and angle 20;
        // only the nose differs, an active child 0.5 ahead of each fish along its local z.
        ThrowScript(ball.GetComponent<ThrowBall>(), ball, throwTarget, Child("goldfishNose", goldfish, new Vector3(0, 0, 0.5f), true), fetchYay, mainCam, throwPFX, ballStart, arBallStart, speaker, 20);
        ThrowScript(ball.GetComponent<Tako_ThrowBall>(), ball, throwTarget, Child("takoNose", tako, new Vector3(0, 0, 0.5f), true), fetchYay, mainCam, throwPFX, ballStart, arBallStart, speaker, 20);
        ThrowScript(ball.GetComponent<Evtetro_ThrowBall>(), ball, throwTarget, Child("evtetroNose", evtetro, new Vector3(0, 0, 0.5f), true), fetchYay, mainCam, throwPFX, ballStart, arBallStart, speaker, 20);

        // The unlockable pets: each behaviour object runs from the start (its Awake reads the lock),
        // parked at its spot while locked; UpgradeManager shows its model child once unlocked.
        var axieBall = Ball("axieBall", typeof(Axie_ThrowBall));
        var bigmamaBall = Ball("bigmamaBall", typeof(BigMama_ThrowBall));
        var scratchyBall = Ball("scratchyBall", typeof(Scratchy_ThrowBall));
        var leoBall = Ball("leoBall", typeof(Leo_Throwball));
        var seabiscuitBall = Ball("seabiscuitBall", typeof(Seabiscuit_Throwball));
        var eugeneBall = Ball("eugeneBall", typeof(Eugene_ThrowBall));
        var clambellBall = Ball("clambellBall", typeof(Clambell_ThrowBall));
        var timBall = Ball("timBall", typeof(Timmy_ThrowBall));

        var axie = Pet<AxieBehaviour>("Axie", "GoldfishSmall", new Vector3(4, 4, 12));
        var a = axie.GetComponent<AxieBehaviour>();
        a.firstMoveTarget = firstMove.transform;
        a.ARfirstMoveTarget = arFirstMove;
        a.lookAtTarget = Mark("axieSpot", axie.transform.position);
        // Axie's foodTarget and camPos are one z 7 mark while lookAtTarget marks Axie's own
        // starting spot; Seabiscuit below swaps these roles, with its foodTarget on its spot.
        a.foodTarget = a.camPos = Mark("axieCamPos", new Vector3(0, 0, 7));
        a.axieCam = ballStart;
        a.axie = axie.transform;
        a.looker = Child("axieLooker", axie, Vector3.zero, true).transform;
        a.love = Love("axieHeart", axie);
        a.interactMenu = Menu("axieMenu");
        a.mainCam = mainCam;
        a.ball = axieBall;
        a.moveSpeed = 12;
        a.xPosMin = -8; a.xPosMax = 8; a.yPosMin = -3; a.yPosMax = 3; a.zPosMin = a.zPosMax = 10;

        var bigmama = Pet<BigMamaBehaviour>("BigMama", "GoldfishSmall", new Vector3(7, -4, 12));
        var b = bigmama.GetComponent<BigMamaBehaviour>();
        b.firstMoveTarget = firstMove.transform;
        b.ARfirstMoveTarget = arFirstMove;
        b.lookAtTarget = Mark("bigmamaSpot", bigmama.transform.position);
        b.camPos = Mark("bigmamaCamPos", new Vector3(0, 0, 7));
        b.bigmamaCam = ballStart;
        b.bigmama = bigmama.transform;
        b.looker = Child("bigmamaLooker", bigmama, Vector3.zero, true).transform;
        b.love = Love("bigmamaHeart", bigmama);
        b.interactMenu = Menu("bigmamaMenu");
        // BigMama and Timmy take mainCam as a Transform while the other pets take the GameObject,
        // so these fields differ in type between behaviours.
        b.mainCam = mainCam.transform;
        b.ball = bigmamaBall;
        b.moveSpeed = 12;
        b.xPosMin = -8; b.xPosMax = 8; b.yPosMin = -3; b.yPosMax = 3; b.zPosMin = b.zPosMax = 10;

        var scratchy = Pet<ScratchyBehaviour>("Scratchy", "GoldfishSmall", new Vector3(-7, -4, 12));
        var sc = scratchy.GetComponent<ScratchyBehaviour>();
        sc.firstMoveTarget = firstMove.transform;
        sc.ARfirstMoveTarget = arFirstMove;
        sc.lookAtTarget = Mark("scratchySpot", scratchy.transform.position);
        sc.foodTarget = sc.camPos = Mark("scratchyCamPos", new Vector3(0, 0, 7));
        sc.scratchyCam = ballStart;
        sc.scratchy = scratchy.transform;
        sc.looker = Child("scratchyLooker", scratchy, Vector3.zero, true).transform;
        sc.love = Love("scratchyHeart", scratchy);
        sc.interactMenu = Menu("scratchyMenu");
        sc.mainCam = mainCam;
        sc.ball = scratchyBall;
        sc.moveSpeed = 12;
        sc.xPosMin = -8; sc.xPosMax = 8; sc.yPosMin = -3; sc.yPosMax = 3; sc.zPosMin = sc.zPosMax = 10;

        var leo = Pet<LeoBehaviour>("Leo", "GoldfishSmall", new Vector3(-8, 2, 12));
        var l = leo.GetComponent<LeoBehaviour>();
        l.firstMoveTarget = firstMove.transform;
        l.ARfirstMoveTarget = arFirstMove;
        l.lookAtTarget = Mark("leoSpot", leo.transform.position);
        l.foodTarget = l.camPos = Mark("leoCamPos", new Vector3(0, 0, 7));
        l.leoCam = ballStart;
        l.leo = leo.transform;
        l.looker = Child("leoLooker", leo, Vector3.zero, true).transform;
        l.love = Love("leoHeart", leo);
        l.interactMenu = Menu("leoMenu");
        l.mainCam = mainCam;
        l.ball = leoBall;
        l.moveSpeed = 12;
        l.xPosMin = -8; l.xPosMax = 8; l.yPosMin = -3; l.yPosMax = 3; l.zPosMin = l.zPosMax = 10;

        var seabiscuit = Pet<SeabiscuitBehaviour>("Seabiscuit", "GoldfishSmall", new Vector3(-4, -4, 12));
        var sb = seabiscuit.GetComponent<SeabiscuitBehaviour>();
        sb.firstMoveTarget = firstMove.transform;
        sb.ARfirstMoveTarget = arFirstMove;
        sb.foodTarget = Mark("seabiscuitSpot", seabiscuit.transform.position);
        sb.lookAtTarget = sb.camPos = Mark("seabiscuitCamPos", new Vector3(0, 0, 7));
        sb.seabiscuitCam = ballStart;
        sb.seabiscuit = seabiscuit.transform;
        sb.looker = Child("seabiscuitLooker", seabiscuit, Vector3.zero, true).transform;
        sb.love = Love("seabiscuitHeart", seabiscuit);
        sb.interactMenu = Menu("seabiscuitMenu");
        sb.mainCam = mainCam;
        sb.ball = seabiscuitBall;
        sb.moveSpeed = 12;
        sb.xPosMin = -8; sb.xPosMax = 8; sb.yPosMin = -3; sb.yPosMax = 3; sb.zPosMin = sb.zPosMax = 10;

        var eugene = Pet<EugeneBehaviour>("Eugene", "Eugene", new Vector3(4, -4, 10));
        var e = eugene.GetComponent<EugeneBehaviour>();
        // Eugene's firstMoveTarget and foodTarget are the same First Move sphere; with x -6..4 and
        // y fixed at -4 he stays one unit above the floor's top, and moves at 20, not 12.
        e.firstMoveTarget = e.foodTarget = firstMove.transform;
        e.lookAtTarget = Mark("eugeneSpot", eugene.transform.position);
        e.eugeneCam = ballStart;
        e.eugene = eugene.transform;
        e.chest = chest.transform;
        e.looker = Child("eugeneLooker", eugene, Vector3.zero, true).transform;
        e.love = Love("eugeneHeart", eugene);
        e.interactMenu = Menu("eugeneMenu");
        e.mainCam = mainCam;
        e.ball = eugeneBall;
        e.moveSpeed = 20;
        e.xPosMin = -6; e.xPosMax = 4; e.yPosMin = e.yPosMax = -4; e.zPosMin = e.zPosMax = 10;

        // Clambell gets only a heart and its menu here; its Animator is kept in clamAnim and
        // handed to its throw script after that script is wired.
        var clambell = Pet<ClambellBehaviour>("Clambell", "Clambell", new Vector3(0, -4.5f, 12));
        var c = clambell.GetComponent<ClambellBehaviour>();
        c.love = Love("clambellHeart", clambell);
        c.myInteract = Menu("clambellMenu");
        var clamAnim = clambell.AddComponent<Animator>();

        // Timmy gets no heart and no Animator; tim and timmy are the same object, once as a
        // Transform and once as a GameObject.
        var timmy = Pet<TimBehaviour>("Timmy", "Timmy", new Vector3(9, -4, 10));
        var t = timmy.GetComponent<TimBehaviour>();
        t.tim = timmy.transform;
        t.timmy = timmy;
        t.mainCam = mainCam.transform;
        t.myInteract = Menu("timMenu");

        ThrowScript(axieBall.GetComponent<Axie_ThrowBall>(), axieBall, throwTarget, Child("axieNose", axie, new Vector3(0, 0, 0.5f), true), Menu("axieYay"), mainCam, throwPFX, ballStart, arBallStart, speaker, 20);
        // BigMama's throw script is kept as bt so the babies built below can be attached; its
        // angle 0 makes angleSpeed 0 as well.
        var bt = ThrowScript(bigmamaBall.GetComponent<BigMama_ThrowBall>(), bigmamaBall, throwTarget, Child("bigmamaNose", bigmama, new Vector3(0, 0, 0.5f), true), Menu("bigmamaYay"), mainCam, throwPFX, ballStart, arBallStart, speaker, 0);
        ThrowScript(scratchyBall.GetComponent<Scratchy_ThrowBall>(), scratchyBall, throwTarget, Child("scratchyNose", scratchy, new Vector3(0, 0, 0.5f), true), Menu("scratchyYay"), mainCam, throwPFX, ballStart, arBallStart, speaker, 20);
        ThrowScript(leoBall.GetComponent<Leo_Throwball>(), leoBall, throwTarget, Child("leoNose", leo, new Vector3(0, 0, 0.5f), true), Menu("leoYay"), mainCam, throwPFX, ballStart, arBallStart, speaker, 20);
        ThrowScript(seabiscuitBall.GetComponent<Seabiscuit_Throwball>(), seabiscuitBall, throwTarget, Child("seabiscuitNose", seabiscuit, new Vector3(0, 0, 0.5f), true), Menu("seabiscuitYay"), mainCam, throwPFX, ballStart, arBallStart, speaker, 20);
        // Eugene's and Clambell's balls start straight above their pets and fly at them.
        // Eugene walks once his menu closes, so his ball and its start ride along with him.
        var eugeneBallStart = Child("eugeneBallStart", eugene, new Vector3(0, 4, 0), true).transform;
        eugeneBall.transform.SetParent(eugene.transform);
        // The same Transform is passed as ogPos and ARPos, so the AR view has no separate start
        // for this ball.
        ThrowScript(eugeneBall.GetComponent<Eugene_ThrowBall>(), eugeneBall, eugene, Child("eugeneNose", eugene, new Vector3(0, 0, 0.5f), true), Menu("eugeneYay"), mainCam, throwPFX, eugeneBallStart, eugeneBallStart, speaker, 0);
        // Unlike Eugene's, Clambell's start is a free mark fixed once from its position: (0, -4.5,
        // 12) + (0, 4, 0) gives (0, -0.5, 12), which stays there if Clambell moves.
        var clambellBallStart = Mark("clambellBallStart", clambell.transform.position + new Vector3(0, 4, 0));
        var ct = ThrowScript(clambellBall.GetComponent<Clambell_ThrowBall>(), clambellBall, clambell, Child("clambellNose", clambell, Vector3.zero, true), Menu("clambellYay"), mainCam, throwPFX, clambellBallStart, clambellBallStart, speaker, 0);
        ct.anim = clamAnim;
        ThrowScript(timBall.GetComponent<Timmy_ThrowBall>(), timBall, throwTarget, Child("timNose", timmy, new Vector3(0, 0, 0.5f), true), Menu("timYay"), mainCam, throwPFX, ballStart, arBallStart, speaker, 20);

        // The babies sit at x 6, 7 and 8 (6 + i), y -3, z 12, and roam x 4..9, y -4..-2; all
        // follow bigmamaBall, and the same three go to bt and to every foodManager.
        var babies = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            babies[i] = Build.Obj("baby[" + i + "]", new Vector3(6 + i, -3, 12), typeof(BG_AI));
            var baby = babies[i].GetComponent<BG_AI>();
            baby.ball = bigmamaBall;
            baby.goldfish = babies[i].transform;
            baby.looker = Child("babyLooker[" + i + "]", babies[i], Vector3.zero, true).transform;
            baby.moveSpeed = 12;
            baby.xPosMin = 4; baby.xPosMax = 9; baby.yPosMin = -4; baby.yPosMax = -2; baby.zPosMin = baby.zPosMax = 12;
        }
        bt.babyOne = babies[0];
        bt.babyTwo = babies[1];
        bt.babyThree = babies[2];

        // AR_Fish roams x -8..-2, y 2..4 at z 10, the upper left of the tank, and turns at
        // rotSpeed 1.
        var arFish = Build.Obj("AR_Fish", new Vector3(-6, 3, 10), typeof(AR_AIBehaviour));
        Build.Sphere(arFish, 0.6f);
        var ar = arFish.GetComponent<AR_AIBehaviour>();
        ar.love = Love("arFishHeart", arFish);
        ar.moveSpeed = 12;
        ar.rotSpeed = 1;
        ar.xPosMin = -8; ar.xPosMax = -2; ar.yPosMin = 2; ar.yPosMax = 4; ar.zPosMin = ar.zPosMax = 10;
        // BG_Scratchy sits at z 20, well behind the pets' z 10 plane, and roams the full width x
        // -9..9 just above the floor, y -4..-3.
        var bgScratchy = Build.Script<BG_Scratchy>("BG_Scratchy", new Vector3(-8, -4, 20));
        bgScratchy.scratchy = bgScratchy.transform;
        bgScratchy.looker = Child("bgScratchyLooker", bgScratchy.gameObject, Vector3.zero, true).transform;
        bgScratchy.moveSpeed = 12;
        bgScratchy.xPosMin = -9; bgScratchy.xPosMax = 9; bgScratchy.yPosMin = -4; bgScratchy.yPosMax = -3; bgScratchy.zPosMin = bgScratchy.zPosMax = 20;

        // The skins: Cowico, Clownfish and Cheddar swim only once owned (or while previewed).
        var cowico = Skin<CowicoBehaviour>("Cowico", new Vector3(-2, -2, 10));
        var cw = cowico.GetComponent<CowicoBehaviour>();
        cw.goldfish = cowico.transform;
        cw.looker = Child("cowicoLooker", cowico, Vector3.zero, true).transform;
        cw.firstMoveTarget = firstMove.transform;
        cw.ARfirstMoveTarget = arFirstMove;
        // The skins borrow the starter fish's look targets: Cowico and Clownfish use the
        // goldfish's z 7 mark and Cheddar the shark's, so these marks are shared objects.
        cw.lookAtTarget = g.lookAtTarget;
        cw.goldfishCam = ballStart;
        cw.mainCam = mainCam;
        cw.moveSpeed = 12;
        cw.xPosMin = -8; cw.xPosMax = 8; cw.yPosMin = -3; cw.yPosMax = 3; cw.zPosMin = cw.zPosMax = 10;
        var clownfish = Skin<ClownfishBehaviour>("Clownfish", new Vector3(2, -2, 10));
        var cf = clownfish.GetComponent<ClownfishBehaviour>();
        cf.goldfish = clownfish.transform;
        cf.looker = Child("clownfishLooker", clownfish, Vector3.zero, true).transform;
        cf.firstMoveTarget = firstMove.transform;
        cf.ARfirstMoveTarget = arFirstMove;
        cf.lookAtTarget = g.lookAtTarget;
        cf.goldfishCam = ballStart;
        cf.mainCam = mainCam;
        cf.moveSpeed = 12;
        cf.xPosMin = -8; cf.xPosMax = 8; cf.yPosMin = -3; cf.yPosMax = 3; cf.zPosMin = cf.zPosMax = 10;
        var cheddar = Skin<CheddarBehaviour>("Cheddar", new Vector3(5, 2, 10));
        var ch = cheddar.GetComponent<CheddarBehaviour>();
        ch.shark = cheddar.transform;
        ch.looker = Child("cheddarLooker", cheddar, Vector3.zero, true).transform;
        ch.firstMoveTarget = firstMove.transform;
        ch.ARfirstMoveTarget = arFirstMove;
        ch.lookAtTarget = s.lookAtTarget;
        ch.sharkCam = ballStart;
        ch.mainCam = mainCam;
        ch.moveSpeed = 12;
        ch.xPosMin = -8; ch.xPosMax = 8; ch.yPosMin = -3; ch.yPosMax = 3; ch.zPosMin = ch.zPosMax = 10;

        // foodManager answers the feed and ball buttons; each food carries one too, so that the
        // food's own collision with its fish starts the eating.
        var food = Build.Obj("foodManager", typeof(foodManager), typeof(Animator));
        // The loop wires the manager and all six foods alike; yummyPFX is a new effect for each of
        // the seven holders, while anim is always the manager's own Animator.
        foreach (var holder in new[] { food, goldfishFood, gARFood, piranhaFood, pARFood, sharkFood, sARFood })
        {
            var fm = holder.GetComponent<foodManager>();
            fm.goldfishFood = goldfishFood;
            fm.gARFood = gARFood;
            fm.piranhaFood = piranhaFood;
            fm.pARFood = pARFood;
            fm.sharkFood = sharkFood;
            fm.sARFood = sARFood;
            fm.yummyPFX = Effect("yummyPFX");
            fm.babyOne = babies[0];
            fm.babyTwo = babies[1];
            fm.babyThree = babies[2];
            fm.ball = ball;
            fm.timBall = timBall;
            fm.clambellBall = clambellBall;
            fm.axieBall = axieBall;
            fm.bigmamaBall = bigmamaBall;
            fm.scratchyBall = scratchyBall;
            fm.eugeneBall = eugeneBall;
            fm.leoBall = leoBall;
            fm.seabiscuitBall = seabiscuitBall;
            fm.ogPos = ballStart.gameObject;
            fm.gShell = gShell;
            fm.tShell = tShell;
            fm.sShell = sShell;
            fm.anim = food.GetComponent<Animator>();
            fm.myInteract = interactMenu;
            fm.speaker = speaker;
        }

        // For the seven unlockables UpgradeManager gets the hidden model children from Model, not
        // the behaviour objects; for the three starters and Timmy it gets the pet objects
        // themselves.
        var um = Build.Script<UpgradeManager>("UpgradeManager");
        um.mainCam = mainCam;
        um.ARCam = arCam;
        um.firstMove = firstMove.transform;
        um.timCam = Mark("timCam", new Vector3(9, -4, 6));
        um.timPos = timmy;
        um.speaker = speaker;
        um.background = background;
        um.floor = floor;
        um.guppyBaby = goldfish;
        um.piranha = tako;
        um.evtetro = evtetro;
        um.timmy = timmy;
        um.scratchy = Model("scratchyModel", scratchy);
        um.seabiscuit = Model("seabiscuitModel", seabiscuit);
        um.bigmama = Model("bigmamaModel", bigmama);
        um.leo = Model("leoModel", leo);
        um.eugene = Model("eugeneModel", eugene);
        um.axie = Model("axieModel", axie);
        um.clambell = Model("clambellModel", clambell);
        // Each black object spins with LockedSpin 0.5 in front of its pet along z, built as a
        // separate object rather than a child.
        um.blackScratchy = Black("blackScratchy", scratchy);
        um.blackSeabiscuit = Black("blackSeabiscuit", seabiscuit);
        um.blackBigmama = Black("blackBigmama", bigmama);
        um.blackLeo = Black("blackLeo", leo);
        um.blackEugene = Black("blackEugene", eugene);
        um.blackAxie = Black("blackAxie", axie);
        um.blackClambell = Black("blackClambell", clambell);
        // Each Pos mark sits 6 nearer the camera than its pet: Scratchy at (-7, -4, 12) gives (-7,
        // -4, 6).
        um.scratchyPos = Mark("scratchyPos", scratchy.transform.position + new Vector3(0, 0, -6)).gameObject;
        um.seabiscuitPos = Mark("seabiscuitPos", seabiscuit.transform.position + new Vector3(0, 0, -6)).gameObject;
        um.bigmamaPos = Mark("bigmamaPos", bigmama.transform.position + new Vector3(0, 0, -6)).gameObject;
        um.leoPos = Mark("leoPos", leo.transform.position + new Vector3(0, 0, -6)).gameObject;
        um.eugenePos = Mark("eugenePos", eugene.transform.position + new Vector3(0, 0, -6)).gameObject;
        um.axiePos = Mark("axiePos", axie.transform.position + new Vector3(0, 0, -6)).gameObject;
        um.clambellPos = Mark("clambellPos", clambell.transform.position + new Vector3(0, 0, -6)).gameObject;
        um.cowico = cowico;
        um.clownfish = clownfish;
        um.cheddar = cheddar;
        um.openChest = openChest;
        um.closeChest = closeChest;
        // Both pipes sit one unit behind Leo at (-8, 2, 13); greenPipe starts shown and normalPipe
        // hidden.
        um.greenPipe = Build.Obj("greenPipe", leo.transform.position + new Vector3(0, 0, 1));
        um.normalPipe = Build.Obj("normalPipe", leo.transform.position + new Vector3(0, 0, 1));
        um.normalPipe.SetActive(false);
        um.collectionPFX = Effect("collectionPFX");
        um.defensePFX = Effect("defensePFX");
        um.supportPFX = Effect("supportPFX");
        um.incomePFX = Effect("incomePFX");
        um.openUPMenu = Build.Obj("openUPMenu");
        um.fishUPMenu = Build.Obj("fishUPMenu");
        um.notEnoughText = Build.Obj("notEnoughText", typeof(Image)).GetComponent<Image>();
        um.notEnoughText.gameObject.SetActive(false);
        um.offAR = Build.Obj("offAR", typeof(Button)).GetComponent<Button>();
        um.offAR.gameObject.SetActive(false);
        // Slot finds the field by this exact string, so each name must be a public UpgradeManager
        // field that accepts the component, or the reflection call fails.
        foreach (var name in new[] { "cowicoTick", "wedgeTick", "cheddarTick" })
        {
            Slot<Image>(um, name, false);
        }
        foreach (var name in new[] { "cowicoTicked", "wedgeTicked", "cheddarTicked", "yaySeabiscuit", "yayScratchy", "yayBigmama", "yayLeo", "yayAxie", "yayEugene", "yayClambell" })
        {
            Slot<Button>(um, name, false);
        }
        // The Yes image names are built from the pet name, so scratchy gives the field
        // scratchyYes.
        foreach (var pet in new[] { "scratchy", "seabiscuit", "bigmama", "leo", "eugene", "axie", "clambell", "cowico", "clownfish", "cheddar" })
        {
            Slot<Image>(um, pet + "Yes", false);
        }
        // The upgrade panels start on their level-0 description and cost.
        foreach (var field in typeof(UpgradeManager).GetFields())
        {
            // Only GameObject fields still null after the wiring above are filled, so fields
            // already set, such as openUPMenu, keep their objects; the match is on the DescText or
            // UpgradeCost suffix, or on foodUPImage1 exactly.
            if (field.FieldType == typeof(GameObject) && field.GetValue(um) == null && (field.Name.EndsWith("DescText") || field.Name.EndsWith("UpgradeCost") || field.Name == "foodUPImage1"))
            {
                // Each filled field gets a new active object named after the field itself.
                field.SetValue(um, Build.Obj(field.Name));
            }
        }
        foreach (var name in new[] { "cowicoYesText", "cowicoNoText" })
        {
            Slot<Text>(um, name, false);
        }
        // The goldfish and the shark get their MeshRenderers here; the texture arrays hold 3 and 2
        // entries, all null.
        var goldfishSkin = goldfish.AddComponent<MeshRenderer>();
        um.goldfishRend = goldfishSkin;
        um.goldfishOptions = new Texture[3];
        um.sharkRend = evtetro.AddComponent<MeshRenderer>();
        um.sharkOptions = new Texture[2];

        // The drop's Animator is added on the same object and then linked to its anim field.
        var drop = Build.Obj("UI_Drop", typeof(UI_Drop), typeof(Animator)).GetComponent<UI_Drop>();
        drop.anim = drop.GetComponent<Animator>();
        var shellCount = Build.Obj("shellCount", typeof(Text)).GetComponent<Text>();
        Build.Script<AR_Manager>("AR_Manager").displayShells = shellCount;

        var ui = Build.Script<UI_Behaviour>("UI");
        ui.fader = Build.Obj("fader", typeof(sceneFade), typeof(Animator));
        ui.fader.GetComponent<sceneFade>().anim = ui.fader.GetComponent<Animator>();
        ui.fader.SetActive(false);
        // petArray holds 8 null entries, and popCountText gets 4 Text objects that start hidden.
        ui.petArray = new GameObject[8];
        ui.popCountText = new Text[4];
        for (int i = 0; i < 4; i++)
        {
            ui.popCountText[i] = Build.Obj("popCountText[" + i + "]", typeof(Text)).GetComponent<Text>();
            ui.popCountText[i].gameObject.SetActive(false);
        }
        ui.speaker = speaker;

        // The tutorial opens on page 1 with only the next button active; pages 2 to 4 and the last
        // and exit buttons start hidden, all inside the inactive tutorialMenu.
        var tutorial = Build.Obj("tutorialMenu");
        tutorial.SetActive(false);
        var pages = Build.Script<Menu_Tutoril>("Menu_Tutoril");
        pages.tutorial = tutorial;
        pages.tutorial1 = Child("tutorialPage1", tutorial, Vector3.zero, true);
        pages.tutorial2 = Child("tutorialPage2", tutorial, Vector3.zero, false);
        pages.tutorial3 = Child("tutorialPage3", tutorial, Vector3.zero, false);
        pages.tutorial4 = Child("tutorialPage4", tutorial, Vector3.zero, false);
        pages.nextButton = Child("nextButton", tutorial, Vector3.zero, true);
        pages.lastButton = Child("lastButton", tutorial, Vector3.zero, false);
        pages.exitButton = Child("exitButton", tutorial, Vector3.zero, false);

        var rename = Build.Script<ChangeName>("ChangeName");
        rename.nameText = Build.Obj("nameText", typeof(Text)).GetComponent<Text>();
        // The shown name starts as Player; the typed name's Text sits inside changeNameField,
        // which is hidden along with it.
        rename.nameText.text = "Player";
        rename.changeNameField = Build.Obj("changeNameField");
        rename.changedNameText = Child("typedName", rename.changeNameField, Vector3.zero, true).AddComponent<Text>();
        rename.changeNameField.SetActive(false);
        Build.Script<Screenshot>("Screenshot");

        Build.Placeholders();
    }
}

/// <summary>The home tank's building blocks, shared with the trophy room.</summary>
static class HomeParts
{
    public static GameObject Child(string name, GameObject parent, Vector3 local, bool active)
    {
        // The local position is set before the active flag, so an inactive child is still placed;
        // callers pass a position relative to the parent.
        var go = Build.Child(parent, name);
        go.transform.localPosition = local;
        go.SetActive(active);
        return go;
    }

    public static Transform Mark(string name, Vector3 position)
    {
        // Only the Transform is returned, and callers use it as a fixed spot in world space.
        return Build.Obj(name, position).transform;
    }

    public static GameObject Menu(string name)
    {
        var go = Build.Obj(name);
        go.SetActive(false);
        return go;
    }

    /// <summary>An effect that hides itself 3 s after it is shown.</summary>
    public static GameObject Effect(string name)
    {
        var go = Build.Obj(name, typeof(PFXBehaviour));
        // self points back at the object itself, and the object starts inactive, so nothing shows
        // until the effect is activated.
        go.GetComponent<PFXBehaviour>().self = go;
        go.SetActive(false);
        return go;
    }

    public static GameObject Love(string name, GameObject pet)
    {
        // The heart is a child 1 above its pet, so it follows the pet, and it starts inactive.
        var go = Child(name, pet, new Vector3(0, 1, 0), true);
        go.AddComponent<Heart>().self = go;
        go.SetActive(false);
        return go;
    }

    /// <summary>A pet's behaviour object with the collider that taps, food and balls reach.</summary>
    public static GameObject Pet<T>(string name, string tag, Vector3 position) where T : MonoBehaviour
    {
        var go = Build.Obj(name, position, typeof(T));
        go.tag = tag;
        // Clambell and Eugene get a radius 0.8 collider and every other pet 0.6; the check is on
        // the name, so renaming either pet changes its size.
        Build.Sphere(go, name == "Clambell" || name == "Eugene" ? 0.8f : 0.6f);
        return go;
    }

    public static GameObject Skin<T>(string name, Vector3 position) where T : MonoBehaviour
    {
        // Unlike Pet, Skin adds no tag and no collider and leaves the object inactive.
        var go = Build.Obj(name, position, typeof(T));
        go.SetActive(false);
        return go;
    }

    public static GameObject Model(string name, GameObject pet)
    {
        return Child(name, pet, Vector3.zero, false);
    }

    public static GameObject Black(string name, GameObject pet)
    {
        // The position is taken from the pet once, at build time, and the object is not parented,
        // so it does not follow the pet.
        var go = Build.Obj(name, pet.transform.position + new Vector3(0, 0, 0.5f), typeof(LockedSpin));
        return go;
    }

    public static GameObject Food(string name, Vector3 position)
    {
        // Each food carries its own foodManager and a 0.3 collider, and starts hidden.
        var go = Build.Obj(name, position, typeof(foodManager));
        Build.Sphere(go, 0.3f);
        go.SetActive(false);
        return go;
    }

    public static GameObject ShellAt(string name, int value)
    {
        var go = Build.Obj(name, typeof(Shell));
        Build.Sphere(go, 0.6f);
        var shell = go.GetComponent<Shell>();
        shell.self = go;
        // shellAdded is the shell's worth; the shell's effect is its own hidden Effect named after
        // it, such as gShellEffect.
        shell.shellAdded = value;
        shell.effect = Effect(name + "Effect");
        go.SetActive(false);
        return go;
    }

    /// <summary>A ball, hidden, with its throw scripts switched off until a Spawn button turns one on.</summary>
    public static GameObject Ball(string name, params Type[] scripts)
    {
        var go = Build.Obj(name, scripts);
        Build.Sphere(go, 0.3f);
        // GetComponents<MonoBehaviour> returns every script on the ball, so all throw scripts are
        // disabled together; the collider is not a MonoBehaviour and stays enabled.
        foreach (var script in go.GetComponents<MonoBehaviour>()) script.enabled = false;
        go.SetActive(false);
        return go;
    }

    public static void Slot<T>(UpgradeManager um, string field, bool active) where T : Component
    {
        var go = Build.Obj(field, typeof(T));
        go.SetActive(active);
        // The component, not the GameObject, is stored in the field, and the object keeps the
        // active state given.
        typeof(UpgradeManager).GetField(field).SetValue(um, go.GetComponent<T>());
    }

    /// <summary>Wires one throw script: every ball script has the same inspector fields.</summary>
    public static T ThrowScript<T>(T script, GameObject ball, GameObject target, GameObject nose, GameObject yay, GameObject mainCam, GameObject throwPFX, Transform ogPos, Transform arPos, AudioSource speaker, float angle) where T : MonoBehaviour
    {
        // verticalSpeed 3 and speed 10 are the same for every ball; angleSpeed is twice the angle,
        // so 20 gives 40 and 0 gives 0.
        var values = new Dictionary<string, object>
        {
            { "target", target }, { "nose", nose }, { "self", ball }, { "yay", yay }, { "mainCam", mainCam },
            { "throwPFX", throwPFX }, { "ogPos", ogPos }, { "ARPos", arPos }, { "myself", ball.transform },
            { "collide", ball.GetComponent<Collider>() }, { "speaker", speaker }, { "verticalSpeed", 3f },
            { "speed", 10f }, { "angle", angle }, { "angleSpeed", angle * 2 }
        };
        // Each key must name a public field of T whose type accepts its value, such as ARPos a
        // Transform and collide a Collider; a missing field makes GetField return null and
        // SetValue throw.
        foreach (var pair in values) typeof(T).GetField(pair.Key).SetValue(script, pair.Value);
        return script;
    }

    public static void Wander(GoldfishBehaviour fish, float x, float y)
    {
        // The range is mirrored around zero: x 8 and y 3 give -8..8 and -3..3, with z pinned at
        // 10.
        fish.xPosMin = -x; fish.xPosMax = x; fish.yPosMin = -y; fish.yPosMax = y; fish.zPosMin = fish.zPosMax = 10;
    }
}
