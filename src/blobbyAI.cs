/*
 * Drives a feeding creature that each physics step heads for the object Selector.Finder picks from
 * foodArray, turns toward its direction of travel, and gains hunger from whatever its trigger
 * touches. Once hunger passes hungerLevel, FixedUpdate switches to deathSequence, which steers it
 * off to the left, signals hiddenBlobby and deactivates it. OnEnable resets hunger, life, collider
 * and rotation, so a reactivated object starts a fresh cycle.
 */
using UnityEngine;

public class blobbyAI : MonoBehaviour {

	[Header("Attributes")]
	public float moveSpeed;
	public float rotSpeed;
	public float hunger;
	public float normSpeed;
	public float leaveSpeed;
	public float hungerLevel;

	[Header("Setup Fields")]
	public Transform target;
	public GameObject[] foodArray;
	public GameObject hiddenBlobby;

	bool isAlive;
	GameObject nearestFood;
	private float lastFrameX;
	 public CapsuleCollider sCol;

	void OnEnable () {
		hunger = 0;
		isAlive = true;
		sCol.enabled = true;
		lastFrameX = transform.position.x;
		transform.rotation = Quaternion.Euler(Vector3.zero);
	}

	void FixedUpdate () {
		if (isAlive){Movement();} else {deathSequence();
		}
	}

	void Movement () {
	// Restored every step because deathSequence overwrites moveSpeed with leaveSpeed and OnEnable
	// does not reset it.
	moveSpeed = normSpeed;
	nearestFood = Selector.Finder(foodArray, transform);

	if (nearestFood != null) {
		if (nearestFood.activeSelf) {
			target = nearestFood.transform;
			nextMove(target.position);
		}
	}

	// Turns toward -45 degrees yaw when x grew since the last step and +45 when it shrank; no
	// change in x leaves the rotation alone.
	if (transform.position.x > lastFrameX)
			{transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0,-45,0), rotSpeed * Time.deltaTime);}
		else if (transform.position.x < lastFrameX)
			{transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0,45,0), rotSpeed * Time.deltaTime);}
		lastFrameX = transform.position.x;
	}

	void nextMove (Vector3 moveTarget) {
		Vector3 v = Vector3.zero;
		// Smooth time is moveSpeed times the step length, so a larger moveSpeed approaches more
		// slowly: normSpeed 10 at a 0.02 s step gives 0.2 s.
		transform.position = Vector3.SmoothDamp(transform.position, moveTarget, ref v, moveSpeed * Time.deltaTime);
	}

	void eatFood (int foodValue) {
		hunger += foodValue;
		// Strictly greater: with hungerLevel 10, hunger of exactly 10 keeps it alive, while 6 plus
		// a Shark's 10 gives 16 and ends it.
		if (hunger > hungerLevel) {
			isAlive = false;
		}
	}

	void OnTriggerEnter (Collider other) {
		switch (other.gameObject.tag) {
			case "GoldfishSmall":
				eatFood(2);
			break;
			case "GoldfishMedium":
				eatFood(4);
			break;
			case "GoldfishLarge":
				eatFood(6);
			break;
			case "GoldfishKing":
				eatFood(8);
			break;
			case "Foodlvl1":
				eatFood(1);
			break;
			case "Foodlvl2":
				eatFood(2);
			break;
			case "Foodlvl3":
				eatFood(3);
			break;
			case "Piranha":
				eatFood(6);
			break;
			case "Shark":
				eatFood(10);
			break;
			default:
			break;
		}
		// Sent for every tag, including ones that add no hunger.
		other.SendMessage("eaten");
	}

	void deathSequence () {
		// Disabling the collider stops further feeding while it leaves.
		sCol.enabled = false;
		moveSpeed = leaveSpeed;
		nextMove(new Vector3(-10,4,0));

		if (transform.position.x > lastFrameX)
			{transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0,-45,0), rotSpeed * Time.deltaTime);}
		else if (transform.position.x < lastFrameX)
			{transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0,45,0), rotSpeed * Time.deltaTime);}
		lastFrameX = transform.position.x;

		if (transform.position.x < -9) {
			hiddenBlobby.SendMessage("posSwitch");
			gameObject.SetActive(false);
		}
	}
}
