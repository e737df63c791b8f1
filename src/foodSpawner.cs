using UnityEngine;

public class foodSpawner : MonoBehaviour {

	//foodSpawner class : used to handle food pool in level and the releasing of it upon
	//touching the spawnZone

	//attach onto FoodSpawner in leves

	//fields
	[Header("Attributes")]
	public int maxFood;
	public int foodLevel;

	[Header ("Setup Fields")]
	public Transform[] lvl1FoodArray;
	public Transform[] lvl2FoodArray;
	public Transform[] lvl3FoodArray;

	public GameObject coinDisplay;

	//methods

	void Awake () {

		//by using perks, this sets the max food you can have at a given time and what
		//food level you spawn in game
		maxFood = PlayerPrefs.GetInt ("maxFood");
		foodLevel = PlayerPrefs.GetInt ("foodLevel");

		// Upgrade levels outside 0 to 3 leave maxFood at the stored PlayerPrefs value.
		switch (PlayerPrefs.GetInt ("foodCapUpgradeLevel")) {

		case 0:
			maxFood = 3;
			break;

		case 1:
			maxFood = 5;
			break;

		case 2:
			maxFood = 7;
			break;

		case 3:
			maxFood = 10;
			break;
		}

		// Food level 2 follows food upgrade level 1; level 3 is never chosen here.
		switch (PlayerPrefs.GetInt ("foodUpgradeLevel")) {

		case 0:
			foodLevel = 1;
			break;

		case 1:
			foodLevel = 2;
			break;

		default:
			foodLevel = 1;
			break;
		}
	}

	public void touched () {
		//function searching for available food object and releasing it 
		//allocated cost to food released to keep within design scope

		if (Resources.coins >= (foodLevel == 1 ? 2 : 5) && levelManager.foodCount < maxFood) { //checking for min coins and food below the max

			//switchs food values corrsponding to player perk data
			switch (foodLevel) {
			case 1:
				//looping through food array finding non-active object and releasing it and removing point amount
				for (int index = 0; index < lvl1FoodArray.Length; index++) {

					if (lvl1FoodArray [index].gameObject.activeSelf == false) {

						foodPlacement (lvl1FoodArray[index]);
						levelManager.foodCount++;
						coinDisplay.SendMessage ("AddScore", -2);
						break;

					}
				}
				break;

			case 2:

				for (int index = 0; index < lvl2FoodArray.Length; index++) {

					if (lvl2FoodArray [index].gameObject.activeSelf == false) {

						foodPlacement (lvl2FoodArray[index]);
						levelManager.foodCount++;
						coinDisplay.SendMessage ("AddScore", -5);
						break;
					}
				}
				break;

			case 3:

				for (int index = 0; index < lvl3FoodArray.Length; index++) {

					if (lvl3FoodArray [index].gameObject.activeSelf == false) {

						foodPlacement (lvl3FoodArray[index]);
						levelManager.foodCount++;
						coinDisplay.SendMessage ("AddScore", -5);
						break;
					}
				}
				break;

			default:
				break;
			}
		}
	}

	//finds appropriate food and transforms it from object pool down into tank
	private void foodPlacement (Transform food) {
		// Placement uses the mouse position, which Unity also sets from touches, at the camera's z
		// before flattening to z zero.
		Vector3 pos = Input.mousePosition;
		pos.z = 0.0f;
		food.position = Camera.main.ScreenToWorldPoint (pos);
		food.position = new Vector3 (food.position.x, food.position.y, 0.0f);
		food.gameObject.SetActive (true);
	}

}
