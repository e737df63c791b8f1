/*
 * Moves a collector in one of two modes: chasing a coin that Selector.Finder picks from coinArray,
 * or drifting toward random points inside levelManager's spawn bounds chosen by the wander
 * coroutine. findCoin is the shared switch: Movement sets it during a chase and OnTriggerEnter
 * clears it on pickup. nextMove's speed mode and the coroutine's choice of new points both depend
 * on it. Damage flashes a hit texture and deactivates the object at zero health.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class catfishAI : MonoBehaviour {

	[Header("Attributes")]
	public float moveSpeed;
	public float rotSpeed;
	public float health;
	public Vector2 wanderDelay;
	
	[Header("Setup Fields")]
	public Transform target;
	public GameObject[] coinArray;

	bool isAlive;
	private bool findCoin;
	public GameObject nearestCoin;
	public GameObject actualObject;
	private float lastFrameX;
	public Animator anim;
	public SkinnedMeshRenderer mRend;
	public Texture[] tex;
	private Vector3 goTo;
	public AudioSource[] collectSFX;

	void OnEnable () {
		isAlive = true;
		lastFrameX = transform.position.x;
		transform.rotation = Quaternion.Euler(Vector3.zero);
		health = 10;
		// Deactivation stops coroutines, so each enable starts exactly one new wander loop.
		StartCoroutine(wander());
	}

	void FixedUpdate () {
		if (isAlive) {Movement();}
	}

	void Movement () {
		if (nearestCoin != null) {
			// A coin that went inactive or was tagged Collected is dropped and a new one sought.
			if (!nearestCoin.activeSelf || nearestCoin.tag == "Collected") {
				nearestCoin = Selector.Finder(coinArray, transform);
			}
		} else {
			nearestCoin = Selector.Finder(coinArray, transform);
		}

		if (nearestCoin != null) {
			if (nearestCoin.activeSelf) {
			target = nearestCoin.transform;
			findCoin = true;
			goTo = target.position;
			nextMove(goTo);
			}
		} else {
			// With no coin the chase ends and the wander point from the coroutine is followed.
			findCoin = false;
			nextMove(goTo);
		}

		if (transform.position.x > lastFrameX)
			{actualObject.transform.rotation = Quaternion.Slerp(actualObject.transform.rotation, Quaternion.Euler(0,-210,0), rotSpeed * Time.deltaTime);}
		else if (transform.position.x < lastFrameX)
			{actualObject.transform.rotation = Quaternion.Slerp(actualObject.transform.rotation, Quaternion.Euler(0,-150,0), rotSpeed * Time.deltaTime);}
		lastFrameX = transform.position.x;
	}

	void nextMove (Vector3 moveTarget) {
		// Wandering overwrites moveSpeed with 12, giving a smooth time of 12 times the step
		// length, 0.24 s at a 0.02 s step.
		if (!findCoin) {
			moveSpeed = 12f;
			Vector3 v = Vector3.zero;
			transform.position = Vector3.SmoothDamp(transform.position, moveTarget, ref v, moveSpeed * Time.deltaTime);
		} else if (findCoin){
			// Chasing moves at a steady rate; with moveSpeed 8 at a 0.02 s step, Lerp(2, 10, 0.16)
			// gives 3.28 units per second, about 0.066 units per step.
			float lerpSpeed = Mathf.Lerp(moveSpeed/4, 10f, 8 * Time.deltaTime);
			transform.position = Vector3.MoveTowards(transform.position, moveTarget, lerpSpeed * Time.deltaTime);
		}
	}

	IEnumerator wander () {
		while (true) {
			// While wandering it picks a point and waits between wanderDelay.x and wanderDelay.y
			// seconds; while chasing it only waits a frame and checks again.
			if (!findCoin) {goTo = new Vector3(Random.Range(levelManager.spawnXMin, levelManager.spawnXMax), Random.Range(levelManager.spawnYMin, levelManager.spawnYMax),0);
			yield return new WaitForSeconds (Random.Range(wanderDelay.x, wanderDelay.y));}
			yield return null;
		}
	}

	void OnTriggerEnter (Collider other) {
		if (other.CompareTag("Coin")) {
			other.SendMessage("catfished");
			anim.SetTrigger("collect");
			for (var i = 0; i < collectSFX.Length; i++) {
			if(!collectSFX[i].isPlaying){
				collectSFX[i].Play();
				break;}
			}
			// Clearing both makes the next Movement search again and lets the coroutine resume
			// picking points.
			findCoin = false;
			nearestCoin = null;
		}
	}

	void TakeDamage (float damage) {
		health -= damage;
		mRend.material.SetTexture("_MainTex", tex[1]);
		if (health <= 0){
			death();}
			else {
		Invoke ("returnToNormal", 0.1f);
		}
	}

	void returnToNormal () {
		mRend.material.SetTexture("_MainTex", tex[0]);
	}

	void death () {
		isAlive = false;
		gameObject.SetActive(false);
	}
}
