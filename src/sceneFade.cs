/*
 * Fades the screen in at start. Through fadeOutTrigger it can also fade out, store a requested
 * scene number in PlayerPrefs under "nextScene", and then load build index 4.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class sceneFade : MonoBehaviour {

	public Animator anim;
	public GameObject fadeOut;
	public GameObject fadeIn;

	void Start()
	{
		fadeIn.SetActive (true);
		Invoke ("faded", 1);

	}

	public IEnumerator fadeOutTrigger(int sceneNum)
	{
		// Time scale is restored to 1 before the fade-out starts.
		Time.timeScale = 1;
		print (1);
		fadeOut.SetActive (true);
		print (2);
		anim.SetTrigger ("fade");
		print (3);
		// Real time keeps this wait at one second whatever the time scale is.
		yield return new WaitForSecondsRealtime (1f);
		print (4);
		PlayerPrefs.SetInt ("nextScene", sceneNum);
		print (5);
		SceneManager.LoadScene (4);

	}

	public void fadeInTrigger()
	{
		anim.SetTrigger ("fade");
	}

	void faded()
	{
		fadeIn.SetActive (false);
	}

}
