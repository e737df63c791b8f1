using UnityEngine;

public class backgroundBlobby : MonoBehaviour {

	//being background blobby class. Used to manage the movement and spawning of background
	//blobby used in the league and management scene page 

	//attach this to background blobby gameobject

	//fields
	public Vector3 watchPos;
	public Vector3 hidePos;
	public Vector3 startPos;

	public bool watching;
	public float moveSpeed;

	public GameObject blobby;

	//methods
	void Start () {

		//set default positions for blobbyPos
		watchPos = new Vector3 (-316.91f, -5.83f, -329.27f);
		// These fixed positions override any inspector values for watchPos and hidePos; startPos
		// is still taken from the inspector.
		hidePos = new Vector3 (-317.91f, -5.83f, -327.92f);

		//set blobby default position
		watching = true;

	}
	
	/// <summary>
	/// Moves a little each physics step toward whichever target the watching flag selects, so a
	/// switch mid-move simply reverses direction.
	/// </summary>
	void FixedUpdate () {

		//move blobby based on position
		if (watching == true) {

			watch ();

		} else {

			hide ();
		}

	}

	private void watch () {

		transform.position = Vector3.MoveTowards (transform.position, watchPos, moveSpeed * Time.deltaTime);

	}

	private void hide () {

		transform.position = Vector3.MoveTowards (transform.position, hidePos, moveSpeed * Time.deltaTime);

	}

	/// <summary>
	/// Only the watching-to-hidden switch schedules blobbySpawn, two seconds later; switching back
	/// to watching spawns nothing.
	/// </summary>
	public void posSwitch () {

		//function that changes background blobby position

		//if blobby is watching, switch position to hidePos
		if (watching == true) {

			watching = false;

			Invoke ("blobbySpawn", 2.0f);

		} else {

			//if blobby is hidden, reverse this
			watching = true;
		}
	}

	//use to spawn blobby after being hidden
	void blobbySpawn () {

		blobby.transform.position = startPos;
		blobby.SetActive (true);
	}
}
