using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class coinController : MonoBehaviour {

	//coinController : used on any prefab that allows players to gain points by collecting
	//such as coins or loot boxes

	//attach onto all prefabs that have point value

	//fields
	public int value;
	public float fallRate;

	public GameObject coinDisplay;
	public GameObject cam1;
	public GameObject cam2;
	public GameObject coinArray;
	public GameObject animPos;
	public GameObject actualObject;

	public SphereCollider sCol;

	public AudioSource[] collectSFX;

	//script methods

	void OnEnable () {

		//initialise tag attach sphere collider and set scale on enabling
		gameObject.tag = "Coin";
		sCol = GetComponent<SphereCollider> ();
		sCol.enabled = true;
		transform.localScale = Vector3.one;
		transform.SetParent (coinArray.transform);

	}

	void FixedUpdate () {

		//if coin falls too far down, disable 
		if (transform.position.y < -3.5f) {

			gameObject.SetActive (false);
		}

		actualObject.transform.Rotate (new Vector3 (0.0f, 5.0f, 0.0f)); //slow turning animation

		//check if player is on win streak and move coin accordingly
		if (levelManager.leo == true) {

			transform.position = new Vector3 (transform.position.x, transform.position.y + fallRate * Time.deltaTime / levelManager.leoCoinSlow, transform.position.z);

		} else {

			transform.position = new Vector3 (transform.position.x, transform.position.y + fallRate * Time.deltaTime, transform.position.z);

		}

	}

	//call when player has gained object using perk
	public void Collector () {

		//tag and attach to camera and start animation
		sCol.enabled = false;
		StartCoroutine (Collection ());
	}

	/// <summary>
	/// Parents to cam1 only to read its local position, then carries that same local offset over to
	/// cam2 so the flight starts from a matching place.
	/// </summary>
	private IEnumerator Collection () {

		//set tag and attach to main camera
		gameObject.tag = "Collected";
		transform.SetParent (cam1.transform);
		Vector3 localOffset = transform.localPosition;
		transform.SetParent (cam2.transform);
		transform.localPosition = localOffset;

		Vector3 startPos = transform.localPosition;

		//animate towards main camera
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime *1.1f) {

			transform.localPosition = Vector3.Lerp (startPos, animPos.transform.localPosition, Mathf.SmoothStep (0.0f, 1.0f, i));
			transform.localScale = Vector3.Lerp (Vector3.one, animPos.transform.localScale, i);
			yield return null;
		}

		//send value through to coin display 
		coinDisplay.SendMessage ("AddScore", value);
		levelManager.coinsEarnt = value + levelManager.coinsEarnt;

		//enable collision, set tags and disable object
		transform.SetParent (coinArray.transform);
		transform.localPosition = Vector3.zero;
		// The second assignment overrides the first; the coin is parked at the world origin before
		// being disabled.
		transform.position = Vector3.zero;
		sCol.enabled = true;
		gameObject.tag = "Coin";
		gameObject.SetActive (false);

		yield return null;
	}

	/// <summary>
	/// Both paths credit through AddScore, which adjusts Resources and shows the popup; the bonus
	/// path credits 1.5 times the value.
	/// </summary>
	public void collected () {

		//handles how coins are added normally or with bonus
		if (levelManager.eugeneBonus == false) {

			coinDisplay.SendMessage ("AddScore", value);
			levelManager.coinsEarnt = value + levelManager.coinsEarnt;
		} else {

			// Bonus is 1.5 times rounded down, e.g. value 15 gives 22.
			int addedCoins = Mathf.FloorToInt (value * 1.5f); //formulate bonus coins
			levelManager.coinsEarnt = addedCoins + levelManager.coinsEarnt;
			coinDisplay.SendMessage ("AddScore", addedCoins);
		}


		//sound effect allocation
		for(int index = 0; index < collectSFX.Length; index++) {

			//find sfx that isnt playing
			if (collectSFX [index].isPlaying == false) {

				//play effect
				collectSFX[index].Play ();
				break; //end loop
			}
		}

		gameObject.SetActive (false); //disable regardless of sound
	}

	public void catfished () {

		//disable on clobber attack
		gameObject.SetActive (false);

	}

}
