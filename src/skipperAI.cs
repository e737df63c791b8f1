/*
 * Every frame this finds the nearest active enemy in enemyArray. When a shot is ready, it
 * activates a pooled ball at ballSpawn aimed at that enemy, then waits a random time between
 * fireDelay.x and fireDelay.y before it can fire again.
 */
using UnityEngine;

public class skipperAI : MonoBehaviour {

	[Header("Attributes")]
	public bool mudReady;
	public Vector2 fireDelay;
	[Header("Setup Fields")]
	public Transform ballSpawn;
	public GameObject[] enemyArray;
	public GameObject[] ballArray;
	public GameObject nearestEnemy;
	public Transform target;

	// Use this for initialization
	void Start () {
		mudReady = true;
	}
	
	// Update is called once per frame
	void Update () {
		targetSelection ();

	}



	void targetSelection()
	{
		// Starting at infinity means the first active enemy always wins; with no active enemy,
		// nearestEnemy stays null and nothing fires.
		float shortDistance = Mathf.Infinity;
		nearestEnemy = null;
		foreach (GameObject enemy in enemyArray) {
			if (enemy.activeSelf) {
				float distance = Vector3.Distance (transform.position, enemy.transform.position);
				if (distance < shortDistance) {
					shortDistance = distance;
					nearestEnemy = enemy;

				}
			}
		}
		if (nearestEnemy != null && nearestEnemy.activeSelf) {
			target = nearestEnemy.transform;
			mudSelection ();
		}
	}
	void mudSelection()
	{
		if (mudReady) {
			for (int i = 0; i < ballArray.Length; i++) {
				if (!ballArray [i].activeSelf) {
					ballArray [i].transform.position = ballSpawn.transform.position;
					ballArray [i].SetActive (true);
					// The ball's own targetSelection method receives the target through
					// SendMessage.
					ballArray [i].SendMessage ("targetSelection", target);
					// Cleared only when a free ball was found; if every ball is in use, the next
					// frame tries again.
					mudReady = false;

					Invoke ("mudGather", Random.Range (fireDelay.x, fireDelay.y));
					break;
				}
			}
		}
			
	}
	void mudGather(){
		mudReady = true;
	}

}
