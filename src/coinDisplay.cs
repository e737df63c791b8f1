using UnityEngine;
using UnityEngine.UI;

public class coinDisplay : MonoBehaviour {

	//coinDisplay class. used to handles display of currency in game. through this class you can call
	//adding a coin score to the running score, which displays the number change over a short time interval
	//and also brings up a popup text showing how much the score has changed

	//attach onto CoinDisplay in levels

	//fields
	public Text coinText;

	public float pointAnimDurationSec = 1.0f;
	public float pointAnimTimer;

	public int currentScore;
	public int savedDisplayedScore;
	public int displayedScore;

	public GameObject[] coinPopUp;
	public Text[] coinPopUpText;

	public Color positiveColor;
	public Color negativeColor;

	//script methods

	void Start () {

		//initialise fields to current coins
		currentScore = Resources.coins;
		displayedScore = currentScore;
		coinText.text = "$" + currentScore.ToString();
	}

	/// <summary>
	/// Starts a fresh animation from whatever is currently shown, so a second gain mid-animation
	/// continues smoothly from the present number.
	/// </summary>
	public void AddScore (int points) {
		//adds point value to current score, adds score value to player, displays popup of point gained or lost

		savedDisplayedScore = displayedScore;
		currentScore += points;
		pointAnimTimer = 0;

		//adding score to player
		Resources.coinAdjust (points);

		//searching for coint popup instance
		for (int index = 0; index < coinPopUp.Length; index++) {

			//if coin popup isnt active, find it and enable
			if (coinPopUp [index].activeSelf == false) {

				if (points >= 0) {

					//if point gains positive display green positive message as popup
					coinPopUpText [index].color = positiveColor;
					coinPopUpText [index].text = "+$" + points.ToString ();

				} else {

					//if point loss, display red negative message 
					coinPopUpText[index].color = negativeColor;
					coinPopUpText [index].text = "-$" + (-points).ToString();

				}

				//enable message
				coinPopUp[index].SetActive (true);
				break;

			} 
		}


	}

	void FixedUpdate () {
		//animate changes to point display getting to a point where the score display
		//matches the objects coin score

		pointAnimTimer += Time.deltaTime; //increment

		// Mathf.Lerp clamps, so after one second the display stays at currentScore; with duration
		// 1, after 0.5 seconds going from 100 to 120 it shows 110.
		float lerpValue = pointAnimTimer / pointAnimDurationSec; //create lerp value for animation time

		displayedScore =(int)Mathf.Lerp(savedDisplayedScore, currentScore, lerpValue);
		coinText.text = "$" + displayedScore.ToString();
		
	}
}
