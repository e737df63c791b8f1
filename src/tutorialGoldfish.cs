/*
 * Drives the tutorial goldfish. It wanders between random points and, once hungry, heads for the
 * single food object whenever that object is active. Each "Foodlvl1" item it touches is consumed
 * and reported to tuteMan. The first feeding schedules hunger again after two seconds; the second
 * and any later feeding make it grow, swap models, start a coin timer and report again. Coins drop
 * only while dropOk is on, which dropChange toggles. When eaten, it tags itself "Dead", notifies
 * tuteMan and disables itself.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class tutorialGoldfish : MonoBehaviour {

	[Header("Attributes")]
	public float moveSpeed;
	public float rotSpeed;
	[Header("Setup Fields")]
	public Transform target;
	public Transform food;

	Vector3 goTo;
	/// <summary>
	/// hungry makes Movement chase food instead of the wander point; dropOk gates coin drops.
	/// </summary>
	bool isAlive, hungry, dropOk;
	GameObject nearestFish;
	public GameObject tuteMan;
	public GameObject grow1;
	public GameObject grow2;
	float lastFrameX;
	public SkinnedMeshRenderer mRend;
	int growthlvl;
	public Texture babyTex;
	public Texture hungryTex;
	public Texture deadTex;

	public Transform[] coinArray;

	public GameObject[] growEffectArray;

	void Start () {
		isAlive = true;
		hungry = false;
		dropOk = false;
		lastFrameX = transform.position.x;
		transform.rotation = Quaternion.Euler (Vector3.zero);
		StartCoroutine (wander ());
		mRend.material.SetTexture ("_MainTex", babyTex);
		growthlvl = 0;

	}

	void FixedUpdate()
	{
		if (isAlive) {
			Movement ();
		} else {

			deathSequence ();

		}
	}
	public void getHungry()
	{
		hungry = true;
		mRend.material.SetTexture ("_MainTex", hungryTex);
	}

	void Movement()
	{
		// Chasing food uses a fixed smooth time of 8 times the frame time instead of moveSpeed.
		if (hungry && food.gameObject.activeSelf) {
			Vector3 velocity = Vector3.zero;
			transform.position = Vector3.SmoothDamp (transform.position, food.position, ref velocity, 8 * Time.deltaTime);
		} else {
			nextMove (goTo);
		}
		if (nearestFish != null && nearestFish.activeSelf) {
			target = nearestFish.transform;
			nextMove (target.position);
		}
		if (transform.position.x > lastFrameX) {
			transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.Euler(0,0,0),rotSpeed*Time.deltaTime);
		}
		else if (transform.position.x < lastFrameX){
			transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.Euler(0,180,0),rotSpeed*Time.deltaTime);
		}
		lastFrameX = transform.position.x;
	}

	void nextMove(Vector3 moveTarget)
	{
		Vector3 velocity = Vector3.zero;
		transform.position = Vector3.SmoothDamp (transform.position, moveTarget, ref velocity, moveSpeed * Time.deltaTime);
	}

	void deathSequence()
	{
		mRend.material.SetTexture ("_MainTex", deadTex);
		transform.rotation = Quaternion.Euler (new Vector3(0,0,180));
		// Sinks at 2 units per second toward y = -15 and is disabled once it falls below -8.
		transform.position = Vector3.MoveTowards(transform.position,new Vector3(transform.position.x,-15f,transform.position.z),2*Time.deltaTime);

		if (transform.position.y < -8f) {
			this.gameObject.SetActive (false);
		}
	}



	IEnumerator wander()
	{
		while (true) {
			goTo = new Vector3 (Random.Range (levelManager.spawnXMin, levelManager.spawnXMax), 
				Random.Range (-1.5f, levelManager.spawnYMax), 0);
			// The int overload gives waits of 3 or 4 seconds.
			yield return new WaitForSeconds (Random.Range (3, 5));
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Foodlvl1")) {
			// The baby texture is restored on every feeding, even after growth.
			mRend.material.SetTexture ("_MainTex", babyTex);
			tuteMan.SendMessage ("externalReady");
			other.gameObject.SetActive (false);
			hungry = false;
			growthlvl++;
			if (growthlvl < 2) {
				Invoke ("getHungry", 2);
			} else if (growthlvl >= 2) {
				grow ();
			}

		} 
	}

	void grow()
	{
		grow1.SetActive (false);
		grow2.SetActive (true);
		for (int i = 0; i < growEffectArray.Length; i++) {
			if (!growEffectArray[i].activeSelf) {
				growEffectArray [i].transform.position = transform.position;
				growEffectArray [i].SetActive (true);
				break;
			}
		}
		StartCoroutine (coinDrop ());
		tuteMan.SendMessage ("externalReady");
	}

	/// <summary>
	/// Loops for as long as the object stays active, calling dropper every five seconds.
	/// </summary>
	IEnumerator coinDrop()
	{
		while (true) {
			yield return new WaitForSeconds (5);

			dropper ();
		}
	}

	void dropper()
	{
		// Spawns at most one coin per call, taken from the first inactive pool entry.
		if (dropOk) {
			for (int i = 0; i < coinArray.Length; i++) {
				if (!coinArray [i].gameObject.activeSelf) {
					coinArray [i].position = transform.position;
					coinArray [i].gameObject.SetActive (true);
					break;
				}
			}
		}
	}
		

	public void eaten()
	{
		tag = "Dead";
		StopCoroutine (wander ());
		StopCoroutine (coinDrop ());
		tuteMan.SendMessage ("goldfishDead");
		gameObject.SetActive (false);
	}

	void dropChange()
	{
		// Each call flips the flag, so two calls restore the earlier state.
		dropOk = !dropOk;
	}
}
