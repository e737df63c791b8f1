/*
 * Loads build index 1 after a 2 s pause and mirrors its progress on a slider until the load
 * finishes. Activation is not held back, so the scene switches as soon as it is ready.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelLoaderMainGame : MonoBehaviour
{

    public Slider slider;

    private void Awake()
    {
        StartCoroutine(Load(1));
    }
    IEnumerator Load (int sceneIndex)
    {
        yield return new WaitForSeconds(2);
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneIndex);

        while (!operation.isDone)
        {
            // A progress of 0.45 shows as 0.5, and the bar is full from 0.9 on.
            float progress = Mathf.Clamp01(operation.progress / .9f);

            slider.value = progress;

            yield return null;
        }
    }
}
