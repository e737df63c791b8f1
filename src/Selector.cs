using UnityEngine;

public class Selector : MonoBehaviour {

	//handles class list for searching and returning with certain conditions
	//atatched to Scripts in levels scene

	//searches closest instance of specific array from Transform instance sent
	public static GameObject Finder (GameObject[] searchArray, Transform sentTransform) {
		
		//initialise
		GameObject closestFish;
		float distance = Mathf.Infinity;
		closestFish = null;

		//loop through search array
		foreach (GameObject fish in searchArray ) {

			//check if fish is active
			if (fish.activeSelf == true) {

				float curDistance = Vector3.Distance(sentTransform.position, fish.transform.position); //calc distance

				if (curDistance < distance) { 

					distance = curDistance; //store shortest distance
					closestFish = fish; //store game object with closest distance
				}
			}
		}

		//returns game object
		return closestFish;
	}

	//specific finder for piranha behaviour, searchs list for goldfish small pieces to chase after
	public static GameObject PiranhaFinder (GameObject[] searchArray, Transform sentTransform) {

		//same method as Finder with added condition for goldfish small prefab
		GameObject closestFish;

		float distance = Mathf.Infinity;
		closestFish = null;

		foreach (GameObject fish in searchArray ) {

			if (fish.activeSelf == true) {

				if (fish.tag == "GoldfishSmall") {

					float curDistance = Vector3.Distance (sentTransform.position, fish.transform.position);

					if (curDistance < distance) { 

						distance = curDistance; 
						closestFish = fish; 
					}
				}

			}
		}

		return closestFish;
	}
}
