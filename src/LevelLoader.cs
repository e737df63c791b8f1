/*
 * Loads the scene whose build index is saved under nextScene, shows its progress on a slider, and
 * fades before switching. The load starts after a 2 s pause with activation held back. Activation
 * is released only after the bar fills and the fader has shown for 1.1 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelLoader : MonoBehaviour
{

    public Slider slider;
    public GameObject fader;
    private void Awake()
    {
        // A missing key reads as 0, which loads build index 0.
        StartCoroutine(Load(PlayerPrefs.GetInt("nextScene")));
    }
    IEnumerator Load (int sceneIndex)
    {
        yield return new WaitForSeconds(2);
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneIndex);
        operation.allowSceneActivation = false;

        while (slider.value < 1)
        {
            // Load progress stops at 0.9 until activation, so dividing by 0.9 fills the bar and ends
            // the loop.
            float progress = Mathf.Clamp01(operation.progress / .9f);

            // For example, a progress of 0.45 shows as 0.5 on the bar.
            slider.value = progress;

            yield return null;
        }
        fader.SetActive(true);
        yield return new WaitForSeconds(1.1f);
        operation.allowSceneActivation = true;


    }

}
