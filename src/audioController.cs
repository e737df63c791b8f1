using UnityEngine;

public class audioController : MonoBehaviour {

	//Audio controller class. Used to control the data for the music/sfix on/off toggle 
	//buttons in the league screen

	//Attatch this script onto all gameobjects that will need access to toggling sound

	//fields
	public AudioSource[] sfx;
	public AudioSource[] bgm;
	public bool sfxActive;
	public bool bgmActive;
	public float[] sfxValues;
	public float[] bgmValues;

	//Script methods

	// Use this for initialization
	void Start () {

		//portion of code that stores current volumes to floats
		sfxValues = new float[sfx.Length];
		// Volumes are captured before any muting below, so these arrays hold the inspector volumes
		// that the toggles later restore.
		bgmValues = new float[bgm.Length];

		for (int index = 0; index < sfx.Length; index++) {

			sfxValues [index] = sfx [index].volume;
		}

		for (int index = 0; index < bgm.Length; index++) {

			bgmValues [index] = bgm [index].volume;
		}

		//pulls sound settings from player prefs
		//if toggle has been pressed, set to 1 in player prefs 
		if (PlayerPrefs.GetInt ("sfxActive") == 1) {

			sfxActive = false;
		} else {

			sfxActive = true;
		}

		if (PlayerPrefs.GetInt ("bgmActive") == 1) {

			bgmActive = false;
		} else {

			bgmActive = true;
		}

		//turns sound off if bool is false
		if (sfxActive == false) {

			for (int index = 0; index < sfx.Length; index++) {

				sfx [index].volume = 0.0f;
			}
		}

		if (bgmActive == false) { 

			for (int index = 0; index < bgm.Length; index++) {

				bgm [index].volume = 0.0f;

			}
		}
	}

	//called upon touching toggle button. Turns on appropriate sound page
	public void SfxAdjust () {
		//if sfx is on turn off
		if (sfxActive == true) {

			for (int index = 0; index < sfx.Length; index++) { 

				sfx [index].volume = 0.0f;
			}

			sfxActive = false;
		} else {
			
			for (int index = 0; index < sfx.Length; index++) { 

				sfx [index].volume = sfxValues[index];
			}

			sfxActive = true;
		}
	}

	/// <summary>
	/// Same toggle as SfxAdjust for background music; neither method writes the setting back to
	/// PlayerPrefs.
	/// </summary>
	public void BgmAdjust () {

		//if bgm is on turn off
		if (bgmActive == true) {

			for (int index = 0; index < bgm.Length; index++) {

				bgm [index].volume = 0.0f;
			}

			bgmActive = false;
		} else {

			//if bgm is turned off, turn on
			for (int index = 0; index < bgm.Length; index++) {

				bgm [index].volume = bgmValues[index];
			}

			bgmActive = true;
		}
	}
}
