/*
 * Moves a food-dropping pet around the tank and drops pooled food at random intervals while
 * levelManager.gameLive holds. Start reads the upgrade level and base drop rate from PlayerPrefs,
 * which set the wait range and which food pool is used. wander picks a new random point inside the
 * spawn bounds every 5 to 9 seconds, and FixedUpdate glides toward it, turning to face the
 * direction of travel. FoodSelector reactivates inactive items from one of two pools at foodSpawn
 * and raises levelManager.foodCount once for each item.
 */
using System.Collections;
using UnityEngine;

public class seabiscuitAI : MonoBehaviour
{
	[Header("Attributes")]
	public float moveSpeed;
	public float rotSpeed;
	/// <summary>
	/// x is the shortest and y the longest wait between drops, in seconds; Start overwrites both.
	/// </summary>
	public Vector2 delay;
	[Header("Setup Fields")]
	public Transform target;

	public Transform foodSpawn;

	Vector3 goTo;
	float lastFrameX;
	public Transform[] foodArraylvl1;
	public Transform[] foodArraylvl2;

	bool doubleDrop, lvl2Food;

	void Start()
	{
		doubleDrop = false;
		lvl2Food = false;
		// Both coroutines loop only while gameLive is true; once it turns false they end and are
		// not restarted here.
		StartCoroutine (wander ());
		StartCoroutine (foodDrop ());
		lastFrameX = transform.position.x;
		transform.rotation = Quaternion.Euler (Vector3.zero);
		// Levels 1 to 3 cut 5 seconds from the base rate; level 2 also switches to the second food
		// pool, and level 3 adds double drops. Example: a stored rate of 20 at level 3 gives waits
		// of 15 to 18 seconds.
		switch (PlayerPrefs.GetInt ("seabiscuitUpgradeLevel")) {
		case 0:
			delay.x = PlayerPrefs.GetFloat ("seabiscuitDropRate");
			break;
		case 1:
			delay.x = PlayerPrefs.GetFloat ("seabiscuitDropRate")-5;
			break;
		case 2:
			delay.x = PlayerPrefs.GetFloat ("seabiscuitDropRate")-5;
			lvl2Food = true;
			break;
		case 3:
			delay.x = PlayerPrefs.GetFloat ("seabiscuitDropRate")-5;
			lvl2Food = true;
			doubleDrop = true;
			break;
		default:
			delay.x = PlayerPrefs.GetFloat ("seabiscuitDropRate");
			break;
		}
		delay.y = delay.x * 1.2f;



	}

	void FixedUpdate()
	{
		Movement ();
	}

	void Movement()
	{
		nextMove (goTo);
		// Compares with the previous physics step's x to choose a facing: moving right turns
		// toward 180 degrees yaw, moving left turns back to 0, and no horizontal change keeps the
		// current rotation.
		if (transform.position.x > lastFrameX) {
			transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.Euler(0,180,0),rotSpeed*Time.deltaTime);
		}
		else if (transform.position.x < lastFrameX){
			transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.Euler(0,0,0),rotSpeed*Time.deltaTime);
		}
		lastFrameX = transform.position.x;
	}

	void nextMove(Vector3 moveTarget)
	{
		Vector3 velocity = Vector3.zero;
		transform.position = Vector3.SmoothDamp (transform.position, moveTarget, ref velocity, moveSpeed * Time.deltaTime);
	}

	IEnumerator wander()
	{
		while (levelManager.gameLive) {
			goTo = new Vector3 (Random.Range (levelManager.spawnXMin, levelManager.spawnXMax), 
				Random.Range (levelManager.spawnYMin, levelManager.spawnYMax), 0);
			// The int overload excludes the upper bound, giving waits of 5 to 9 whole seconds.
			yield return new WaitForSeconds (Random.Range (5, 10));
		}
	}

	IEnumerator foodDrop()
	{
		while(levelManager.gameLive){
			yield return new WaitForSeconds (Random.Range (delay.x,delay.y));
			FoodSelector ();
		}
		yield return null;
	}
	void FoodSelector()
	{
		int targetFood = 1;
		// Random.Range(0, 5) with ints returns 0 to 4, so a double drop has a one-in-five chance.
		if (doubleDrop && Random.Range (0, 5) == 3) {
			targetFood = 2;
		}
		int foodDropped = 0;
		if (!lvl2Food) {
			for (int i = 0; i < foodArraylvl1.Length; i++) {
				if (!foodArraylvl1 [i].gameObject.activeSelf) {
					foodArraylvl1 [i].position = foodSpawn.position;
					foodArraylvl1 [i].gameObject.SetActive (true);
					levelManager.foodCount++;
					foodDropped++;
					// Stops once targetFood items are placed; if the pool runs out of inactive
					// items, fewer are dropped.
					if (foodDropped >= targetFood) {
						break;
					}
				}
			}
		} 
		else {
			for(int i = 0; i < foodArraylvl2.Length; i++){
				if (!foodArraylvl2 [i].gameObject.activeSelf) {
					foodArraylvl2 [i].position = foodSpawn.position;
					foodArraylvl2[i].gameObject.SetActive(true);
					levelManager.foodCount++;
					foodDropped++;
					if (foodDropped >= targetFood) {
						break;
					}
				}
			}
		}
	}


}
