/*
 * Moves a fish toward random points inside levelManager's spawn bounds while the game is live.
 * After puffDelay seconds it switches to a puffed form that is faster, tougher and poisons what it
 * touches. Start launches both the wander coroutine and the timer, which only raises puffup; the
 * next FixedUpdate then performs the one-time puff. puffed then decides which renderer flashes on
 * damage, whether facing follows movement, and whether trigger contacts send poisoned.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class oxleyAI : MonoBehaviour {

	[Header("Attributes")]
	public float moveSpeed;
	public float rotSpeed;
	public Vector2 delay;
	public float health;
	public float puffDelay;
	
	[Header("Setup Fields")]
	public Transform target;
	private Vector3 goTo;
	public GameObject[] forms;
	public SphereCollider sCol;
	private float lastFrameX;
	private Vector3 v;
	private bool puffup;
	private bool puffed;
	private bool isAlive;
	public GameObject actualObject;
	public SkinnedMeshRenderer[] mRend;
	public Texture[] tex;

	/// <summary>
	/// Setup lives in Start, so it runs once per object and is not repeated if the object is
	/// reactivated.
	/// </summary>
	void Start () {
		StartCoroutine(wander());
		Invoke("timer", puffDelay);
		lastFrameX = transform.position.x;
		transform.rotation = Quaternion.Euler(Vector3.zero);
		puffed = false;
		puffup = false;
		isAlive = true;
		// Only the second form starts hidden; puff shows it without hiding forms[0].
		forms[1].SetActive(false);
	}

	void FixedUpdate () {
		if (isAlive) {
		Movement();
			if (puffup && !puffed) {
				puff();
			}
		}
	}

	void timer () {
		puffup = true;
	}

	void Movement () {
		print(goTo);
		nextMove(goTo);

		if(!puffed) {
			if (transform.position.x > lastFrameX)
				{actualObject.transform.rotation = Quaternion.Slerp(actualObject.transform.rotation, Quaternion.Euler(0,-45,0), rotSpeed * Time.deltaTime);}
			else if (transform.position.x < lastFrameX)
				{actualObject.transform.rotation = Quaternion.Slerp(actualObject.transform.rotation, Quaternion.Euler(0,45,0), rotSpeed * Time.deltaTime);}
			lastFrameX = transform.position.x;
		} else {
			// Once puffed, facing snaps to zero yaw every step and lastFrameX stops updating.
			actualObject.transform.rotation = Quaternion.Euler(0,0,0);
		}
	}

	void nextMove (Vector3 moveTarget) {
		// Smooth time is the remaining distance divided by moveSpeed, so 10 units at moveSpeed 5
		// gives 2 s; v is a field, so velocity carries between steps.
		transform.position = Vector3.SmoothDamp(transform.position, moveTarget, ref v, Vector3.Distance(transform.position, moveTarget) / moveSpeed);
	}

	IEnumerator wander () {
		// The loop ends once gameLive is false, leaving goTo at its last point; the int overload
		// of Random.Range makes each wait 5 to 9 whole seconds.
		while (levelManager.gameLive) {
			print("wander");
			goTo = new Vector3(UnityEngine.Random.Range(levelManager.spawnXMin, levelManager.spawnXMax), UnityEngine.Random.Range(levelManager.spawnYMin, levelManager.spawnYMax),0);
			yield return new WaitForSeconds (Random.Range(5, 10));	
		}
	}

	void puff () {
		puffed = true;
		forms[1].SetActive(true);
		// Adds to current values, so moveSpeed 5 and health 10 become 15 and 30.
		moveSpeed += 10;
		health += 20;
	}

	void OnTriggerEnter (Collider other) {
		if (puffed) {
		print("hit");
		other.SendMessage("poisoned");
		}
	}

	void TakeDamage (float damage) {
		health -= damage;
		// Flashes mRend[0] before the puff and mRend[1] after; returnToNormal picks a renderer by
		// the same flag.
		if (!puffed) {
		mRend[0].material.SetTexture("_MainTex", tex[1]);
		if (health <= 0){
			death();}
			else {
		Invoke ("returnToNormal", 0.1f);
		}
		} else {
		mRend[1].material.SetTexture("_MainTex", tex[1]);
		if (health <= 0){
			death();}
			else {
		Invoke ("returnToNormal", 0.1f);
		}
		}
	}

	void returnToNormal () {
		if (!puffed) {
		mRend[0].material.SetTexture("_MainTex", tex[0]);
		} else {
		mRend[1].material.SetTexture("_MainTex", tex[0]);
		}
	}

	void death () {
		isAlive = false;
		gameObject.SetActive(false);
	}
}
