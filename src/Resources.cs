using UnityEngine;

public class Resources : MonoBehaviour {

	//Resources class : responsible to handle all resource data.

	//attach to Scripts in Management scene

	//fields
	public static int coins;
	public static int crystals;
	public static int shells;
	public static Resources resourceScript;

	//methods

	void Awake () {

		//create singleton instance of resource script
		if (resourceScript == null) {
			
			resourceScript = this;
		} else if (resourceScript != this) {
			Destroy (this);
		}

		//fill data with initial player saved data
		coins = PlayerPrefs.GetInt ("coins");
		shells = PlayerPrefs.GetInt ("shells");
	}

	//sets up methods to change within the class
	public static void coinAdjust (int adjustment) {

		coins = coins + adjustment;
	}

	public static void crystalAdjust (int adjustment) {

		crystals = crystals + adjustment;
	}

	//shell adjust function adds data to player prefs list for easy access while implementing data
	//to new enemies
	public static void shellAdjust (int adjustment) {

		shells = shells + adjustment;
		PlayerPrefs.SetInt ("shells", shells);
	}
}
