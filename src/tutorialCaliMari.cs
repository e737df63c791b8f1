/*
 * Drives a tutorial enemy that first swims toward entrance until its x drops to 3. It then tells
 * tuteMan it is ready and chases the nearest fish in fishArray, as picked by Selector.Finder. Each
 * click deals 1 damage and briefly swaps its texture; at zero health it sends "calidie" to tuteMan
 * and disables itself. Anything that enters its trigger is sent "eaten".
 */
using UnityEngine;

public class tutorialCaliMari : MonoBehaviour {


	[Header("Attributes")]
	public float moveSpeed;
	public float rotSpeed;
	public int health;
	[Header("Setup Fields")]
	public Transform target;
	public GameObject[] fishArray;
	public Vector3 entrance;

	bool isAlive, ready;

	public GameObject nearestFish;
	public GameObject tuteMan;
	float lastFrameX;

	public MeshRenderer mRend;
	public Texture[] tex;

	void OnEnable()
	{
		isAlive = true;
		ready = false;
		lastFrameX = transform.position.x;
		transform.rotation = Quaternion.Euler (Vector3.zero);
		// These resets run on every enable, so the object can be reactivated and perform its
		// entrance again.
		health = 5;
		returnToNormal ();
	}

	void FixedUpdate()
	{
		if (!ready) {
			if (transform.position.x > 3) {
				nextMove (entrance);
			} else {
				// Sent only once per enable, because ready stays true until the next OnEnable.
				tuteMan.SendMessage ("scratchyReady");
				ready = true;
			}
		}
		if (isAlive && ready) {
			Movement ();
		} 
	}

	void Movement()
	{
		// Searches again only when there is no target or the current one has been disabled.
		if (nearestFish != null) {
			if (!nearestFish.activeSelf) {
				nearestFish = Selector.Finder (fishArray, transform);
			}
		} 
		else {
			nearestFish = Selector.Finder (fishArray, transform);
		}

		if (nearestFish != null && nearestFish.activeSelf) {
			target = nearestFish.transform;
			nextMove (target.position);
		}
		if (transform.position.x > lastFrameX) {
			// Moving right eases toward -45 degrees yaw and moving left toward 45 degrees.
			transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.Euler(0,-45,0),rotSpeed*Time.deltaTime);
		}
		else if (transform.position.x < lastFrameX){
			transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.Euler(0,45,0),rotSpeed*Time.deltaTime);
		}
		lastFrameX = transform.position.x;
	}


	void nextMove(Vector3 moveTarget)
	{
		Vector3 velocity = Vector3.zero;
		transform.position = Vector3.SmoothDamp (transform.position, moveTarget, ref velocity, moveSpeed * Time.deltaTime);
	}


	void OnTriggerEnter(Collider other)
	{
		other.SendMessage ("eaten");

	}
	void TakeDamage(int damage)
	{
		health -= damage;
		// tex[1] is the hit look and tex[0] the normal one; the switch back comes 0.1 seconds
		// later unless this hit is fatal.
		mRend.material.SetTexture ("_MainTex", tex [1]);

		if (health <= 0) {
			death ();
		} else {
			Invoke ("returnToNormal", .1f);
		}
	}

	void returnToNormal()
	{
		mRend.material.SetTexture ("_MainTex", tex [0]);
	}

	void death()
	{
		isAlive = false;
		tuteMan.SendMessage ("calidie");
		this.gameObject.SetActive (false);
	}

	void OnMouseDown()
	{
		TakeDamage (1);
	}
}
