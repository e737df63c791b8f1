// The start's scene 0: Boot. The starting values, the surviving Scripts object and the first progress bar.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    public static void Boot()
    {
        // Created first, so its Awake writes the starting values before Resources reads them.
        var start = Build.Script<firstLoad>("firstLoad");
        start.coinStartValue = 100;
        start.shellStartValue = 0;
        start.crystalStartValue = 0;
        start.goldfishSpeed = 8;
        start.goldfishHungerRate = 5;
        start.goldfishDropRate = 5;
        // Every pet with an unlock in the home tank starts locked; Timmy has none, so he is free.
        start.timmyActive = true;
        start.bigMommaSpawnRate = 20;
        start.seabiscuitDropRate = 15;
        start.scratchyDamage = 1;
        start.eugeneMoveSpeed = 10;
        start.axieRechargeRate = 30;
        start.leoSlowSpeed = 1.5f;
        start.clambellDelay = 20;
        start.timmyMultiplier = 1.5f;
        start.maxFood = 3;
        start.foodLevel = 1;
        start.playerDamage = 1;
        start.goldfishCap = 10;
        start.piranhaCap = 5;
        start.sharkCap = 2;

        Build.Obj("Scripts", typeof(Resources), typeof(StayAlive));

        Build.MainCamera();
        var loader = Build.Script<LevelLoaderMainGame>("LevelLoaderMainGame");
        loader.slider = Build.Obj("loadingBar", typeof(Slider)).GetComponent<Slider>();
        Build.Placeholders();
    }
}
