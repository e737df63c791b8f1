/*
 * Animates a falling pooled item in the tutorial: it spins, moves vertically by fallRate divided
 * by leoSlow each physics step, and disables itself once it drops below levelManager.spawnYMin. An
 * object tagged "Coin" can be clicked. The click tells tuteMan, and Collection flies the coin
 * toward animPos under a second camera, adds value to the display and to levelManager.coinsEarnt,
 * and returns the coin to its pool.
 */
using System.Collections;
using UnityEngine;

public class tutorialFoodBehaviour : MonoBehaviour {

	public GameObject tuteMan;
	public int value;
	public float fallRate, leoSlow;
	public GameObject coinDisplay;
	public GameObject cam1;
	public GameObject cam2;
	public GameObject coinArray;
	public GameObject animPos;

	public SphereCollider sCol;

	void FixedUpdate () {
		if (transform.position.y < levelManager.spawnYMin) {
			this.gameObject.SetActive (false);
		}
		transform.Rotate (new Vector3 (0, 5, 0));
		// fallRate is added to y, so a negative value makes the item fall; leoSlow divides it. For
		// example, fallRate -2 with leoSlow 2 moves the item down 1 unit per second.
		transform.position = new Vector3(transform.position.x,transform.position.y + ((fallRate*Time.deltaTime)/leoSlow),transform.position.z);
	}

	void OnMouseDown()
	{
		// Tag check is case sensitive; coins are tagged "Coin" here and in OnEnable.
		if (this.gameObject.tag == "Coin") {
			tuteMan.SendMessage ("coinCollect");
			StartCoroutine (Collection());
			// Switching the collider off stops a second click from starting another collection;
			// Collection turns it back on.
			sCol.enabled = false;
		}
	}



	void OnEnable()
	{
		if (this.gameObject.tag == "Coin") {
			sCol = GetComponent<SphereCollider> ();
			sCol.enabled = true;
			transform.localScale = Vector3.one;
			transform.SetParent (coinArray.transform);
			if (levelManager.leo) {
				leoSlow = PlayerPrefs.GetFloat ("leoSlowSpeed");
			} else {
				leoSlow = 1;
			}
		}
	}


	IEnumerator Collection()
	{
		// Parenting to cam1 first captures the coin's offset from that camera; the same local
		// offset is then applied under cam2, so the flight starts from the matching spot.
		transform.SetParent (cam1.transform);
		Vector3 localOffset = transform.localPosition;

		transform.SetParent (cam2.transform);
		transform.localPosition = localOffset;

		Vector3 startPos = transform.localPosition;
		float i = 0;
		// i grows by frame time, so the flight lasts about one second.
		while (i < 1) {
			transform.localPosition = Vector3.Lerp(startPos,animPos.transform.localPosition,Mathf.SmoothStep(0,1,i));
			transform.localScale = Vector3.Lerp (Vector3.one, animPos.transform.localScale, i);
			yield return null;
			i += Time.deltaTime;
		}
		coinDisplay.SendMessage ("AddScore", value);
		levelManager.coinsEarnt += value;
		transform.SetParent (coinArray.transform);
		transform.localScale = new Vector3 (1f, 1f, 1f);
		sCol.enabled = true;
		gameObject.SetActive (false);

		yield return null;
	}

	public void collected()
	{
		StartCoroutine (Collection ());
	}
}
