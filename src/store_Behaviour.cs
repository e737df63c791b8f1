using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class store_Behaviour : MonoBehaviour {

	//store behaviour class : used to control the actions on buttons in the buy screen
	//attatched to StoreScripts in levels scene

	//fields
	[Header("Attributes")]
	public int goldfishCost;
	public int piranhaCost;
	public int sharkCost;

	public int goldfishCap;
	public int piranhaCap;
	public int sharkCap;

	[Header("Setup Fields")]
	public Transform[] goldfishArray;
	public Transform[] piranhaArray;
	public Transform[] sharkArray;
	public GameObject coinDisplay;

	public AudioSource speaker;
	public AudioClip buySFX;

	//methods

	void Start () {

		//set pop caps based off player data
		switch (PlayerPrefs.GetInt("popCapUpgradeLevel")) {

		case 0:
			goldfishCap = 10;
			piranhaCap = 5;
			sharkCap = 2;

			break;

		case 1:
			goldfishCap = 13;
			piranhaCap = 8;
			sharkCap = 4;

			break;

		case 2:
			goldfishCap = 16;
			piranhaCap = 11;
			sharkCap = 6;

			break;

		case 3:

			goldfishCap = 20;
			piranhaCap = 15;
			sharkCap = 10;
			break;

		default:
			break;
		}
	}
	
	void FixedUpdate () {

	}

	//all three fish have the same funciton, which checks for object pool availability and uses
	//coin data 
	public void PurchaseGoldfish () {

		// A purchase needs enough coins, room under the cap and a live game; if the pool has no
		// inactive fish, nothing is charged.
		if (Resources.coins >= goldfishCost && levelManager.goldfishCount < goldfishCap && levelManager.gameLive == true) { //checking coin count and living status

			for (int index = 0; index < goldfishArray.Length; index++) {

				//if object isnt active, activate it and remove coin amount from player
				if (goldfishArray [index].gameObject.activeSelf == false) {

					speaker.PlayOneShot (buySFX);
					fishPlacement (goldfishArray [index]);
					// AddScore both updates the display and deducts the cost from Resources.
					coinDisplay.SendMessage ("AddScore", -goldfishCost);
					levelManager.goldfishCount++;
					break;
				}
			}
		}
	}

	public void PurchasePiranha () {

		if (Resources.coins >= piranhaCost && levelManager.piranhaCount < piranhaCap && levelManager.gameLive == true) {

			for (int index = 0; index < piranhaArray.Length; index++) {

				if (piranhaArray [index].gameObject.activeSelf == false) {

					speaker.PlayOneShot (buySFX);
					fishPlacement (piranhaArray [index]);
					coinDisplay.SendMessage ("AddScore", -piranhaCost);
					levelManager.piranhaCount++;
					break;
				}
			}
		}
	}

	public void PurchaseShark () {

		if (Resources.coins >= sharkCost && levelManager.sharkCount < sharkCap && levelManager.gameLive == true) {

			for (int index = 0; index < sharkArray.Length; index++) {

				if (sharkArray [index].gameObject.activeSelf == false) {

					speaker.PlayOneShot (buySFX);
					fishPlacement (sharkArray [index]);
					coinDisplay.SendMessage ("AddScore", -sharkCost);
					levelManager.sharkCount++;
					break;
				}
			}
		}
	}
		
	//Moves the fish from object pool into tank
	private void fishPlacement (Transform fish) {

		// Every bought fish enters at the same fixed point.
		fish.position = new Vector3 (8.6f, 2.5f, 0.0f);
		fish.gameObject.SetActive (true);
	}
}
