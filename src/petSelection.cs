/*
 * Runs a pet-picking screen where the player chooses up to two pets, one in a left slot and one in
 * a right slot, while the next scene loads in the background. Awake shows the fade-in overlay and
 * switches each of the eight petActive objects on or off from a PlayerPrefs flag. Start clears the
 * selection in memory and in PlayerPrefs, then begins loading. SelectedPet toggles a pet into or
 * out of a free slot and fills in that slot's description. PlayGame shows the fade-out, and one
 * second later the shared gameReady flag lets LoadLevel store the chosen pets and activate the
 * loaded scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class petSelection : MonoBehaviour {

	public GameObject[] petsLeftArray;
	public GameObject[] petsRightArray;
	public GameObject[] petActive;
	/// <summary>
	/// leftSelected and rightSelected record whether each of the two display slots is taken;
	/// SelectedPet is the only code that fills or frees them.
	/// </summary>
	bool leftSelected, rightSelected;
	public Animator anim;
	/// <summary>
	/// Per-pet flag indexed like the pet arrays: 1 while that pet sits in a slot, 0 otherwise;
	/// Start writes eight entries, so the array needs at least that many. LoadLevel copies these
	/// values into the "...Selected" PlayerPrefs keys.
	/// </summary>
	public int[] beenSelected;
	/// <summary>
	/// Set only by fadeOutTrigger; LoadLevel checks it once per frame before it activates the next
	/// scene.
	/// </summary>
	bool gameReady;
	public GameObject fadeIn;
	public GameObject fadeOut;
	public Text petDescriptionLeft;
	public Text petDescriptionRight;
	/// <summary>
	/// Entry i must match index i of petsLeftArray, petsRightArray, petActive and beenSelected;
	/// each entry is a name, a blank line, then the effect text.
	/// </summary>
	readonly string[] petDescriptions = new string[] { "Big Mama\n\nOccasionally spawns a new Goldfish","SeaBiscuit\n\nOccasionaly drops food to feed your Goldfish","Scratchy\n\nHelps fight off enemies to protect your fish.",
		"Eugene\n\nWalks around the tank and collects Coins","Axie\n\nWhen tapped, makes your fish drop coins","Leo\n\nSlows down money and food as they fall to the bottom","Clambell\n\nGives a Pearl you can collect for money",
		"Timmy\n\nGives you a shell multiplier"
	};

	void Awake()
	{
		fadeIn.SetActive (true);
		// faded hides the overlay again after one second.
		Invoke ("faded", 1);

		// A stored 0, which is also what GetInt returns for a missing key, turns petActive[0] on;
		// any other value turns it off. The same rule repeats for indices 1 to 7, each with its
		// own key.
		if (PlayerPrefs.GetInt ("bigMommaActive") == 0) {
			petActive [0].gameObject.SetActive (true);
		} else {
			petActive [0].gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("seabiscuitActive") == 0) {
			petActive [1].gameObject.SetActive (true);
		} else {
			petActive [1].gameObject.SetActive (false);
		}if (PlayerPrefs.GetInt ("scratchyActive") == 0) {
			petActive [2].gameObject.SetActive (true);
		} else {
			petActive [2].gameObject.SetActive (false);
		}if (PlayerPrefs.GetInt ("eugeneActive") == 0) {
			petActive [3].gameObject.SetActive (true);
		} else {
			petActive [3].gameObject.SetActive (false);
		}if (PlayerPrefs.GetInt ("axieActive") == 0) {
			petActive [4].gameObject.SetActive (true);
		} else {
			petActive [4].gameObject.SetActive (false);
		}if (PlayerPrefs.GetInt ("leoActive") == 0) {
			petActive [5].gameObject.SetActive (true);
		} else {
			petActive [5].gameObject.SetActive (false);
		}if (PlayerPrefs.GetInt ("clambellActive") == 0) {
			petActive [6].gameObject.SetActive (true);
		} else {
			petActive [6].gameObject.SetActive (false);
		}if (PlayerPrefs.GetInt ("timmyActive") == 0) {
			petActive [7].gameObject.SetActive (true);
		} else {
			petActive [7].gameObject.SetActive (false);
		}
	}

	// Use this for initialization
	void Start () {
		gameReady = false;
		// Resets all eight selection flags so a pet picked earlier does not carry over.
		for (int i = 0; i < 8; i++) {
			beenSelected[i] = 0;
		}
		StartCoroutine (LoadLevel ());
		// Writes 0 for every pet so the stored selection starts empty even if LoadLevel never
		// reaches its write step.
		PlayerPrefs.SetInt ("bigMommaSelected", 0);
		PlayerPrefs.SetInt ("seabiscuitSelected", 0);
		PlayerPrefs.SetInt ("scratchySelected", 0);
		PlayerPrefs.SetInt ("eugeneSelected", 0);
		PlayerPrefs.SetInt ("axieSelected", 0);
		PlayerPrefs.SetInt ("leoSelected", 0);
		PlayerPrefs.SetInt ("clambellSelected", 0);
		PlayerPrefs.SetInt ("timmySelected", 0);


	}

	IEnumerator LoadLevel()
	{
		// Loads build index 2 in the background; with activation held off, the load can complete
		// but the game does not switch to that scene until allowSceneActivation is set back to
		// true.
		var async = SceneManager.LoadSceneAsync (2);
		async.allowSceneActivation = false;
		// Yields one frame per pass until PlayGame's fade-out has run for a second.
		while (!gameReady) {
			yield return null;
		}
		// These writes must come before activation so the stored flags are in place before the new
		// scene reads them.
		PlayerPrefs.SetInt ("bigMommaSelected", beenSelected [0]);
		PlayerPrefs.SetInt ("seabiscuitSelected", beenSelected[1]);
		PlayerPrefs.SetInt ("scratchySelected", beenSelected[2]);
		PlayerPrefs.SetInt ("eugeneSelected", beenSelected[3]);
		PlayerPrefs.SetInt ("axieSelected", beenSelected[4]);
		PlayerPrefs.SetInt ("leoSelected", beenSelected[5]);
		PlayerPrefs.SetInt ("clambellSelected", beenSelected[6]);
		PlayerPrefs.SetInt ("timmySelected", beenSelected[7]);
			
		async.allowSceneActivation = true;
		yield return null;
	}

	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Toggle rule: a pet that is already chosen is removed from whichever slot shows it. Otherwise
	/// it goes into the left slot if that is free, else into the right slot; when both slots are
	/// taken, a new pet is ignored. Example: tapping pet 3, then pet 5, then pet 3 again puts 3 on
	/// the left and 5 on the right, then clears the left slot, so the next new pet lands on the
	/// left.
	/// </summary>
	public void SelectedPet(int petNum)
	{
		// If the pet is flagged but neither of its display objects is active, the flag stays set.
		if (beenSelected [petNum] == 1) {
			if (petsLeftArray [petNum].activeSelf) {
				petsLeftArray [petNum].SetActive (false);
				leftSelected = false;
				beenSelected [petNum] = 0;
			} else if (petsRightArray [petNum].activeSelf) {
				petsRightArray [petNum].SetActive (false);
				rightSelected = false;
				beenSelected [petNum] = 0;
			}
		}
		else if (!leftSelected) {
			petsLeftArray [petNum].SetActive (true);
			SetText (1, petNum);
			leftSelected = true;
			beenSelected [petNum] = 1;
		}  else if (!rightSelected) {
			petsRightArray [petNum].SetActive (true);
			SetText (2, petNum);
			rightSelected = true;
			beenSelected [petNum] = 1;
		} 
	}


	/// <summary>
	/// side 1 writes the left description and side 2 the right one; any other side, or a petNum
	/// outside 0 to 7, leaves both texts unchanged.
	/// </summary>
	void SetText(int side, int petNum)
	{
		switch (side) {
		case 1:
			switch (petNum) {
			case (0):
				petDescriptionLeft.text = petDescriptions [petNum];
				break;
			case (1):
				petDescriptionLeft.text = petDescriptions [petNum];
				break;
			case (2):
				petDescriptionLeft.text = petDescriptions [petNum];
				break;
			case (3):
				petDescriptionLeft.text = petDescriptions [petNum];
				break;
			case (4):
				petDescriptionLeft.text = petDescriptions [petNum];
				break;
			case (5):
				petDescriptionLeft.text = petDescriptions [petNum];
				break;
			case (6):
				petDescriptionLeft.text = petDescriptions [petNum];
				break;
			case (7):
				petDescriptionLeft.text = petDescriptions [petNum];
				break;
			default:
				break;
			}
			break;
		case 2:
			switch (petNum) {
			case (0):
				petDescriptionRight.text = petDescriptions [petNum];
				break;
			case (1):
				petDescriptionRight.text = petDescriptions [petNum];
				break;
			case (2):
				petDescriptionRight.text = petDescriptions [petNum];
				break;
			case (3):
				petDescriptionRight.text = petDescriptions [petNum];
				break;
			case (4):
				petDescriptionRight.text = petDescriptions [petNum];
				break;
			case (5):
				petDescriptionRight.text = petDescriptions [petNum];
				break;
			case (6):
				petDescriptionRight.text = petDescriptions [petNum];
				break;
			case (7):
				petDescriptionRight.text = petDescriptions [petNum];
				break;
			default:
				break;
			}
			break;
		default:
			break;


		}

	}

	public void PlayGame()
	{
		StartCoroutine (fadeOutTrigger ());
	}

	/// <summary>
	/// The one-second wait runs on scaled game time.
	/// </summary>
	public IEnumerator fadeOutTrigger()
	{
		fadeOut.SetActive (true);
		yield return new WaitForSeconds (1f);
		// Releases LoadLevel's wait loop.
		gameReady = true;
	}

	void faded()
	{
		fadeIn.SetActive (false);
	}
}
