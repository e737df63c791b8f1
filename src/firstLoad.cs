/*
 * Writes a full set of starting values into PlayerPrefs as soon as the component wakes. These
 * cover currencies, sound toggles, goldfish stats, pet unlock flags and abilities, food, weapon
 * damage, population caps, code strings, skins and upgrade levels. Nearly every value comes from
 * an Inspector field, so tuning a new game means editing this component in the scene. Each key is
 * a fixed string, and any script reading these values must use the same spelling.
 */
using UnityEngine;

public class firstLoad : MonoBehaviour {

     [Header ("Resources")]
      [Header("Game Start Values")]
      public int      coinStartValue;
      public int      shellStartValue;
      public int      crystalStartValue;
      [Header("Goldfish")]
      public float    goldfishSpeed;
      public float    goldfishHungerRate;
      public float    goldfishDropRate;
      [Header("Activate Pets")]
      public bool     bigMommaActive;
      public bool     seabiscuitActive;
      public bool     scratchyActive;
      public bool     eugeneActive;
      public bool     axieActive;
      public bool     leoActive;
      public bool     clambellActive;
      public bool     timmyActive;
      [Header("Pet Abilities")]
      public float    bigMommaSpawnRate;
      public float    seabiscuitDropRate;
      public float    scratchyDamage;
      public float    eugeneMoveSpeed;
      public float    axieRechargeRate;
      public float    leoSlowSpeed;
      public float    clambellDelay;
      public float    timmyMultiplier;
      [Header("Food")]
      public int      maxFood;
      public int      foodLevel;
      [Header("Player Weapon")]
      public int      playerDamage;
      public int      firstTime;
      [Header("Pop Caps")]
      public int      goldfishCap;
      public int      piranhaCap;
      public int      sharkCap;
      [Header("Promo Codes")]
      private const string goldfishCodeCalico  = "TapTapCaliGo";
      private const string developerAccessOn   = "DEV_ACCESS_ON_CODE";
      private const string developerAccessOff  = "DEV_ACCESS_OFF_CODE";
	[Header("Skins")]
	  public int goldfishSkinCalico;
	  public int goldfishSkinClown;
	  public int piranhaSkinBioluminescent;
	  public int sharkSkinTiger;
	  public int goldfishActiveSkin;
	  public int piranhaActiveSkin;
	  public int sharkActiveSkin;
      [Header("Upgrades")]
      public int goldfishUpgradeLevel;
      public int piranhaUpgradeLevel;
      public int sharkUpgradeLevel;
      public int timmyUpgradeLevel;
      public int scratchyUpgradeLevel;
       public int seabiscuitUpgradeLevel;
       public int bigMommaUpgradeLevel;
       public int leoUpgradeLevel;
       public int axieUpgradeLevel;
       public int eugeneUpgradeLevel;
       public int clambellUpradeLevel;
       public int damageUpgradeLevel;
       public int foodCapUpgradeLevel;
       public int popCapUpgradeLevel;
       public int foodUpgradeLevel;

/// <summary>
/// Every key is set unconditionally whenever this object wakes, replacing any value saved earlier
/// under the same key.
/// </summary>
void Awake () {
          PlayerPrefs.SetInt("coins", coinStartValue);
          PlayerPrefs.SetInt("shells", shellStartValue);
          PlayerPrefs.SetInt("crystals", crystalStartValue);
          // Both sound keys are written as 0 regardless of any field.
          PlayerPrefs.SetInt("sfxActive",0);
          PlayerPrefs.SetInt("bgmActive",0);
          //Goldfish
          PlayerPrefs.SetFloat("goldfishMoveSpeed", goldfishSpeed);
          PlayerPrefs.SetFloat("goldfishHungerRate", goldfishHungerRate);
          PlayerPrefs.SetFloat("goldfishDropRate", goldfishDropRate);
          // Pets - these bools get converted to hashcodes for use with player prefs. 
          PlayerPrefs.SetInt("bigMommaActive", bigMommaActive.GetHashCode());
          PlayerPrefs.SetInt("seabiscuitActive", seabiscuitActive.GetHashCode());
          PlayerPrefs.SetInt("scratchyActive", scratchyActive.GetHashCode());
          PlayerPrefs.SetInt("eugeneActive", eugeneActive.GetHashCode());
          PlayerPrefs.SetInt("axieActive", axieActive.GetHashCode());
          PlayerPrefs.SetInt("leoActive", leoActive.GetHashCode());
          PlayerPrefs.SetInt("clambellActive", clambellActive.GetHashCode());
          PlayerPrefs.SetInt("timmyActive", timmyActive.GetHashCode());
          // Abilities
          PlayerPrefs.SetFloat("bigMommaSpawnRate", bigMommaSpawnRate);
          PlayerPrefs.SetFloat("seabiscuitDropRate", seabiscuitDropRate);
          PlayerPrefs.SetFloat("scratchyDamage", scratchyDamage);
          PlayerPrefs.SetFloat("eugeneMoveSpeed", eugeneMoveSpeed);
          PlayerPrefs.SetFloat("axieRechargeRate", axieRechargeRate);
          PlayerPrefs.SetFloat("leoSlowSpeed", leoSlowSpeed);
          PlayerPrefs.SetFloat("clambellDropRate", clambellDelay);
          PlayerPrefs.SetFloat("timmyMultiplier", timmyMultiplier);
          // Food values
          PlayerPrefs.SetInt("maxFood", maxFood);
          PlayerPrefs.SetInt("foodLevel", foodLevel);
          // Player weapon values
          PlayerPrefs.SetInt("playerDamage", playerDamage);
          // Pop caps
          PlayerPrefs.SetInt("goldfishCap", goldfishCap);
          PlayerPrefs.SetInt("piranhaCap", piranhaCap);
          PlayerPrefs.SetInt("sharkCap", sharkCap);
          // Promo Codes
          PlayerPrefs.SetString("goldfishCodeCalico",goldfishCodeCalico);
          PlayerPrefs.SetString("developerAccessOn",developerAccessOn);
          PlayerPrefs.SetString("developerAccessOff",developerAccessOff);
		// Skins
		  PlayerPrefs.SetInt("goldfishSkinCalico", goldfishSkinCalico);
		  PlayerPrefs.SetInt("goldfishSkinClown", goldfishSkinClown);
		  PlayerPrefs.SetInt("piranhaSkinBioluminescent", piranhaSkinBioluminescent);
		  PlayerPrefs.SetInt("sharkSkinTiger", sharkSkinTiger);
		// Active Skins
		  PlayerPrefs.SetInt("goldfishActiveSkin", goldfishActiveSkin);
		  PlayerPrefs.SetInt("piranhaActiveSkin", piranhaActiveSkin);
		  PlayerPrefs.SetInt("sharkActiveSkin", sharkActiveSkin);
          // Upgrades
          PlayerPrefs.SetInt("goldfishUpgradeLevel", goldfishUpgradeLevel);
          PlayerPrefs.SetInt("piranhaUpgradeLevel",piranhaUpgradeLevel);
          PlayerPrefs.SetInt("sharkUpgradeLevel",sharkUpgradeLevel);
          PlayerPrefs.SetInt("timmyUpgradeLevel",timmyUpgradeLevel);
          PlayerPrefs.SetInt("scratchyUpgradeLevel" , scratchyUpgradeLevel);
          PlayerPrefs.SetInt("seabiscuitUpgradeLevel" , seabiscuitUpgradeLevel);
          PlayerPrefs.SetInt("eugeneUpgradeLevel" , eugeneUpgradeLevel);
          PlayerPrefs.SetInt("leoUpgradeLevel", leoUpgradeLevel);
          PlayerPrefs.SetInt("bigMommaUpgradeLevel", bigMommaUpgradeLevel);
          PlayerPrefs.SetInt("axieUpgradeLevel", axieUpgradeLevel);
          PlayerPrefs.SetInt("clambellUpgradeLevel", clambellUpradeLevel);
          PlayerPrefs.SetInt("damageUpgradeLevel", damageUpgradeLevel);
          PlayerPrefs.SetInt("foodCapUpgradeLevel", foodCapUpgradeLevel);
          PlayerPrefs.SetInt("popCapUpgradeLevel", popCapUpgradeLevel);
          PlayerPrefs.SetInt("foodUpgradeLevel", foodUpgradeLevel);
          }
}
