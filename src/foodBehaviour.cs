using UnityEngine;

public class foodBehaviour : MonoBehaviour {

	//foodBehaviour class : attatched onto all food prefabs. Used to manage food behaviour
	//in levels and levelReplicator scenes

	//attach onto correcponding prefabs

	//fields
	[Header ("Attributes")]
	public int value;
	public float fallRate;

	//script methods

	void Start () {
		
	}
	
	void FixedUpdate () {
		
		//turning animation
		transform.Rotate (new Vector3 (0.0f, 0.0f, Random.Range (2, 7)));

		//upon falling too far, deallocate food and disable
		if (transform.position.y < levelManager.spawnYMin) {

			levelManager.foodCount--;
			gameObject.SetActive (false);
		}


		//checking player win streak perk and moving food accordingly
		if (levelManager.leo == true) { 

			// Falls more slowly while leo is on; leoFoodSlow must not be zero.
			transform.position = new Vector3 (transform.position.x, transform.position.y + fallRate * Time.deltaTime / levelManager.leoFoodSlow, transform.position.z);

		} else {

			transform.position = new Vector3 (transform.position.x, transform.position.y + fallRate * Time.deltaTime, transform.position.z);

		}

	}

	/// <summary>
	/// Every path that disables food decrements foodCount, which keeps it in step with touched's
	/// cap check.
	/// </summary>
	public void eaten () {
		//disable food when fish swim into food

		levelManager.foodCount--;
		gameObject.SetActive (false); 
	}
}
