using UnityEngine;

public class timmyAI : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Flags the multiplier as present and sets its size from the saved upgrade level; unknown
		// levels fall back to level 0's 1.2.
		levelManager.timmy = true;
		switch(PlayerPrefs.GetInt("timmyUpgradeLevel"))
		{
		case 0:
			levelManager.timMulti = 1.2f;
			break;
		case 1:
			levelManager.timMulti = 1.5f;
			break;
		case 2:
			levelManager.timMulti = 2f;
			break;
		case 3:
			levelManager.timMulti = 2.5f;
			break;
		default:
			levelManager.timMulti = 1.2f;
			break;

		}
	}

	// Update is called once per frame
	void Update () {

	}

}
