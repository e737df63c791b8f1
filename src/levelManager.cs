using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class levelManager : MonoBehaviour {

	//levelManager is responsible for the generation of enemies and the game flow of levels
	//attached onto Scripts in level scene

	//fields
	[Header ("Attributes")]
	public int alarmTime;
	public static int goldfishCount;
	public static int piranhaCount;
	public static int sharkCount;
	public static int fishCount;
	public static int coinsEarnt;
	public static float foodCount;
	public static float playerDamage;
	public static int coinValue;
	public static int diamondValue;
	public static int treasureValue;
	public int initialGameDelay;
	public int blobbyCounter;
	public Vector2 enemySpawn;

	[Header ("Setup Fields")]
	public GameObject endGameScreen;
	public static levelManager LevelManager;

	public Transform[] enemyArray;
	public Transform[] enemySpawnLoc;
	public static bool gameLive;

	public static bool leo;
	public static bool timmy;
	public static bool eugeneBonus;

	public int waveCount;
	public int shellsEarnt;
	public int enemyCount;

	//end game screen data
	public Text shellEarntText;
	public Text scoreText;

	public AudioSource[] sfxArray;

	public GameObject blobby;
	public static float timMulti;
	public static float leoCoinSlow;
	public static float leoFoodSlow;

	private bool shellUpdate;
	public GameObject enemyVisuals;



	// static float spawn locations within the level
	public static float spawnXMin = -7.0f;
	public static float spawnXMax = 7.0f;
	public static float spawnYMin = -4.0f;
	public static float spawnYMax = 4.0f;

	//initialise scripts
	void Awake () {

		//making level manager a singleton
		if (LevelManager == null) {
			LevelManager = this;
		} else if (LevelManager != this) {
			// A duplicate removes only this component; the statics below are still reset by it.
			Destroy (this);
		}

		//initialising values fields and setting up player perk conditions
		spawnXMin = -8.0f;
		spawnXMax = 8.0f;
		spawnYMin = -2.0f;
		spawnYMax = 4.0f;

		gameLive = true;
		coinsEarnt = 0;
		playerDamage = 0.0f;
		coinValue = 15;
		diamondValue = 50;
		treasureValue = 200;
		foodCount = 0;
		blobbyCounter = 0;

		leo = false;
		timmy = false;
		eugeneBonus = false;
		shellUpdate = false;

		switch (PlayerPrefs.GetInt ("damageUpgradeLevel")) {

		case 0:
			//set to life level 0
			playerDamage = 0.5f;
			break;

		case 1:

			playerDamage = 1.0f;
			break;

		case 2:

			playerDamage = 1.5f;
			break;

		case 3:

			playerDamage = 2.0f;
			break;

		default:
			playerDamage = 0.5f;
			break;
		}
	}

	//script methods
	void Start () {

		//setting game to script game start
		goldfishCount = 2;
		piranhaCount = 0;
		foodCount = 0;
		sharkCount = 0;
		enemyCount = 0;
		endGameScreen.SetActive (false);

		StartCoroutine (ScriptedGame ()) ;

	}

	void Update () {

		//while game is live and not paused this function is called, used to check for player touches on objects
		if (gameLive == true && Time.timeScale > 0) {
			TouchControl ();
		} 

		//when all the fish die, end game.
		fishCount = goldfishCount + piranhaCount + sharkCount;

		// shellUpdate latches so EndGame runs only once, even though the fish count stays at zero.
		if (fishCount <= 0 && shellUpdate == false) {
			
			EndGame ();
			shellUpdate = true; //prevent multiple call on end game when all fish are dead
		}

	}

	//function calculates player touch commands in game
	private void TouchControl () {

		//on touch 
		for (var index = 0; index < Input.touchCount; index++) {


			//when the player interacts with the screen, create a raycast on location and utilise their 
			//per functions dependant on the board item tag
			if (Input.GetTouch (index).phase == TouchPhase.Began) {

				//raycast checking
				Ray raycast = Camera.main.ScreenPointToRay (Input.GetTouch (index).position);
				RaycastHit rayHit;

				// The ray only reaches 40 units; tags without a case are ignored.
				if (Physics.Raycast (raycast, out rayHit, 40.0f)) {

					//print statement to check if we are interacting with object
					print (rayHit.transform.gameObject.tag); 

					//taking the hit object tag and sending the function to that object
					switch (rayHit.transform.gameObject.tag) {

					case "Coin":

						rayHit.transform.gameObject.GetComponent<coinController> ().SendMessage ("Collector");

						break;

					case "CaliMari":

						//for boss fight:
						rayHit.transform.gameObject.GetComponent<caliMariAI> ().SendMessage ("TakeDamage", playerDamage);
						break;

					case "Clambell":

						//for boss fight:
						rayHit.transform.gameObject.GetComponent<clambellAI> ().SendMessage ("touched");
						break;

					case "Axie":

						//for boss fight:
						rayHit.transform.gameObject.GetComponent<axieAI> ().SendMessage ("touched");
						break;

					case "foodDropArea": 

						rayHit.transform.gameObject.GetComponent<foodSpawner> ().SendMessage ("touched");
						break;

					case "Oxley":

						//for boss fight:
						rayHit.transform.gameObject.GetComponent<oxleyAI>().SendMessage("TakeDamage", playerDamage);
						break;

					case "Catfish":

						rayHit.transform.gameObject.GetComponent<catfishAI>().SendMessage("TakeDamage", playerDamage);
						break;
					}
				}
			}
		}
	}

	public void EndGame () {

		//formulate shells earnt based on bonus perk conditions 
		if (timmy == true) {
			// coinsEarnt / 100 is integer division before scaling, e.g. 250 coins with timMulti
			// 1.5 gives 2 * 1.5, which is 3.
			shellsEarnt = (int)(coinsEarnt / 100 * timMulti);
		} else {
			shellsEarnt = coinsEarnt / 100;
			print ("shells after math: " + shellsEarnt);
		}

		//end game and fill data on end game screen along with player data implementation
		gameLive = false;
		endGameScreen.SetActive (true);
		shellEarntText.text = "*: " + shellsEarnt;
		scoreText.text = "Score " + coinsEarnt;
		HighscoreCheck (coinsEarnt);
		Resources.shellAdjust (shellsEarnt);

		print (Resources.shells);
		print (PlayerPrefs.GetInt ("shells"));
	}

	//script games co-routines

	//script enemy spawning
	private IEnumerator ScriptedGame () {

		//enemy wave 1
		//initial game delay before scripted enemies are added
		yield return new WaitForSeconds (initialGameDelay);

		enemyVisuals.SetActive (true);

		//play warning sfx and add caliMari 
		sfxArray [0].Play ();
		yield return new WaitForSeconds (alarmTime);
		EnemyPlacement (enemyArray [0]);

		//enemy wave 2
		//add second caliMari, begin spawner
		yield return new WaitForSeconds (initialGameDelay/2);  
		sfxArray[0].Play ();
		enemyVisuals.SetActive (true);
		yield return new WaitForSeconds (alarmTime);
		EnemyPlacement (enemyArray [0]);
		EnemyPlacement (enemyArray [1]);

		StartCoroutine (EnemySpawner ());

		yield return null;

	}

	//spawning food pieces in game (used in levelArea scene) 
	public static void ObjectPlacement (Transform placeObject) {
		placeObject.position = new Vector3 (Random.Range (spawnXMin, spawnXMax), Random.Range (spawnYMin, spawnYMax), 0.0f);
		placeObject.gameObject.SetActive (true);
	}

	//enemy respawner generator
	private IEnumerator EnemySpawner () {

		//continuous wave spawner
		while (gameLive == true) {

			//seeding a random interval to spawn enemies
			yield return new WaitForSeconds(Random.Range(enemySpawn.x, enemySpawn.y));

			//plays alarm and enemy warning visuals before spawing enemies
			enemyVisuals.SetActive (true);
			sfxArray[0].Play ();
			yield return new WaitForSeconds (alarmTime);

			waveCount++;

			StartCoroutine (Spawn ()); //starts spawn wave

			//used to background blobby appear every couple waves and stay for a short amount of time
			if(blobbyCounter >= 3) {

				blobby.SendMessage ("posSwitch");
				blobbyCounter = 0;

			} else {
				blobbyCounter++;
			}
		}

		yield return null;
	}

	private IEnumerator Spawn () {

		//method that takes current wave count and scales enemy wave as such,
		//also makes sure the enemy can spawn somewhere it is needed

		int enemyCount = 0;
		// Wave size grows by one every three waves, e.g. wave 7 gives 2 + 2 = 4.
		int enemyMax = 2 + waveCount / 3;

		//checking against enemy max to stop spawning
		do {

			//random range through enemy list and seeing if it is active
			int index = Random.Range (0, enemyArray.Length);

			if (enemyArray [index].gameObject.activeSelf == false) {

				//add enemy to game when it is available in object pool
				EnemyPlacement (enemyArray [index]);

				//stop spawning when wave has finished
				enemyCount++;
				yield return new WaitForSeconds (1.0f);
			} else {

				//wait a frame before trying again when the chosen enemy is already active
				yield return null;
			}
		} while (enemyCount < enemyMax);

		yield return null;
	}

	//finds appropriate spawn locations (in scene) for enemies to go
	private void EnemyPlacement (Transform enemy) {
		// Random.Range with ints excludes the upper bound, so every spawn point can be chosen.
		enemy.position = enemySpawnLoc [Random.Range (0, enemySpawnLoc.Length)].position;
		enemy.gameObject.SetActive (true);
	}

	//checking against player preferences for high score table
	private void HighscoreCheck (int score) {

		//compiared player score with current player high scores and replaces data is player leaderboard

		int highScore1 = PlayerPrefs.GetInt ("highScore1");
		int highScore2 = PlayerPrefs.GetInt ("highScore2");
		int highScore3 = PlayerPrefs.GetInt ("highScore3");

		// Checks run from lowest to highest so a new top score shifts the old ones down; the old
		// third score is dropped when a score reaches second place.
		if (score > highScore3) {
			highScore3 = score;
		}

		if (score > highScore2) {

			highScore3 = highScore2;
			highScore2 = score;
		}

		if (score > highScore1) {

			highScore2 = highScore1;
			highScore1 = score;
		}

		PlayerPrefs.SetInt ("highScore1", highScore1);
		PlayerPrefs.SetInt ("highScore2", highScore2);
		PlayerPrefs.SetInt ("highScore3", highScore3);

	}
}
