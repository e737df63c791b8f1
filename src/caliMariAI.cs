/*
 * Moves a hunter toward the target Selector.Finder picks from fishArray, keeping it on the plane z
 * = 1.9. On any trigger contact not tagged Pet, it tells the other object it was eaten and plays
 * the attack animation and one free attack sound. TakeDamage lowers health and swaps to the hit
 * texture, then either deactivates the object at zero or restores the normal texture 0.1 s later.
 */
using UnityEngine;

public class caliMariAI : MonoBehaviour {

	[Header("Attributes")]
	public float moveSpeed;
	public float rotSpeed;
	public float health;
	
	[Header("Setup Fields")]
	public Transform target;
	public GameObject[] fishArray;

	bool isAlive;
	GameObject nearestFish;
	public GameObject actualObject;
	private float lastFrameX;
	public SkinnedMeshRenderer mRend;
	public Texture[] tex;
	public Animator anim;
	public AudioSource[] attackSFX;

	void OnEnable () {
		isAlive = true;
		lastFrameX = transform.position.x;
		transform.rotation = Quaternion.Euler(Vector3.zero);
		// Health and texture are reset here, so deactivation by death followed by reactivation
		// revives it at full health.
		health = 10;
		returnToNormal();
	}

	void FixedUpdate () {
		if (isAlive) {Movement();}
	}

	void Movement () {
		// The current target is kept until it is missing or inactive, so Finder runs only when a
		// new one is needed.
		if (nearestFish != null) {
			if (!nearestFish.activeSelf) {
				nearestFish = Selector.Finder(fishArray, transform);
			}
		} else {
			nearestFish = Selector.Finder(fishArray, transform);
		}

		if (nearestFish != null) {
			if (nearestFish.activeSelf) {
			target = nearestFish.transform;
			nextMove(target.position);
			}
		}

		// Yaw goes toward -210 when moving right and -150 when moving left, applied to
		// actualObject rather than this transform.
		if (transform.position.x > lastFrameX)
			{actualObject.transform.rotation = Quaternion.Slerp(actualObject.transform.rotation, Quaternion.Euler(0,-210,0), rotSpeed * Time.deltaTime);}
		else if (transform.position.x < lastFrameX)
			{actualObject.transform.rotation = Quaternion.Slerp(actualObject.transform.rotation, Quaternion.Euler(0,-150,0), rotSpeed * Time.deltaTime);}
		lastFrameX = transform.position.x;
	}

	void nextMove (Vector3 moveTarget) {
		Vector3 v = Vector3.zero;
		moveTarget = new Vector3 (moveTarget.x, moveTarget.y, 1.9f);
		transform.position = Vector3.SmoothDamp(transform.position, moveTarget, ref v, moveSpeed * Time.deltaTime);
	}

	void OnTriggerEnter (Collider other) {
		if (!other.CompareTag("Pet")) {
			other.SendMessage("eaten");
			anim.SetTrigger("attack");
			// Plays the first source not already playing, so overlapping attacks use separate
			// sources; if all are busy, none plays.
			for (var i = 0; i < attackSFX.Length; i++) {
			if(!attackSFX[i].isPlaying){
				attackSFX[i].Play();
				break;}
			}
		}
	}

	void TakeDamage (float damage) {
		print(damage);
		health -= damage;
		mRend.material.SetTexture("_MainTex", tex[1]);
		// With health 10 and damage 4, hits leave 6, then 2, then -2, which deactivates it on the
		// third hit.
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
