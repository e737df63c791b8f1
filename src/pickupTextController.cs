using UnityEngine;

public class pickupTextController : MonoBehaviour {

	//pickupTextController : used to handle behaviour for text that appears upon collecting loot and coin

	//attached onto coin text prefab in game
	
	void OnEnable () {

		//disables prefab text after a short time period
		Invoke ("ending", 1.1f);
	}

	void ending () {

		//disable
		gameObject.SetActive (false);
	}
}
