/*
 * Drives the level's on-screen interface. Start hides the exit and pause menus, copies the coin
 * total from Resources into gold, and shows or hides each pet from saved selection flags. Pause
 * and resume switch Time.timeScale between 0 and 1 along with the pause menu. Every scene change
 * activates the fader and starts its fadeOutTrigger coroutine with a number. Each physics step
 * rewrites the four population counters from levelManager's static counts and the caps saved in
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UI_Behaviour : MonoBehaviour
{
    [Header("Attributes")]
    public int gold;
    public int crystals;
    public int shells;
    public int coinStartCount;

    [Header("Setup Fields")]
    public GameObject goldPanel;
    public GameObject pauseButton;
    public GameObject gamePauseMenu;
    public GameObject tankPauseMenu;
    public GameObject exitMenu;
    public GameObject petSelection;
    public GameObject[] SFXArray;
    public GameObject[] BGArray;
    public GameObject[] petArray;
    public int petCount;
    public GameObject fader;
    public Text[] popCountText;

    public bool sfxMute;
    public bool bgMute;
    public AudioSource speaker;
    public AudioClip openSFX;
    public AudioClip closeSFX;
    public AudioClip bubbleSFX;

    // Start is called before the first frame update
    void Start()
    {
        exitMenu.SetActive(false);
        gamePauseMenu.SetActive(false);
        gold = Resources.coins;


        // Each of the eight flags maps to a fixed petArray slot, so petArray must follow this
        // order and hold at least eight entries. GetInt returns 0 for a key that was never saved,
        // so that pet stays hidden.
        if (PlayerPrefs.GetInt("bigMommaSelected") == 1)
        {
            petArray[0].gameObject.SetActive(true);
        }
        else
        {
            petArray[0].gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("seabiscuitSelected") == 1)
        {
            petArray[1].gameObject.SetActive(true);
        }
        else
        {
            petArray[1].gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("scratchySelected") == 1)
        {
            petArray[2].gameObject.SetActive(true);
        }
        else
        {
            petArray[2].gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("eugeneSelected") == 1)
        {
            petArray[3].gameObject.SetActive(true);
        }
        else
        {
            petArray[3].gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("axieSelected") == 1)
        {
            petArray[4].gameObject.SetActive(true);
        }
        else
        {
            petArray[4].gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("leoSelected") == 1)
        {
            petArray[5].gameObject.SetActive(true);
        }
        else
        {
            petArray[5].gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("clambellSelected") == 1)
        {
            petArray[6].gameObject.SetActive(true);
        }
        else
        {
            petArray[6].gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("timmySelected") == 1)
        {
            petArray[7].gameObject.SetActive(true);
        }
        else
        {
            petArray[7].gameObject.SetActive(false);
        }
    }

    private void FixedUpdate()
    {
        // FixedUpdate is not called while Time.timeScale is 0, so the counters hold still while
        // the game is paused.
        popCountUpdate();
    }

    public void GameResume()
    {
        speaker.PlayOneShot(bubbleSFX);
        Time.timeScale = 1;
        gamePauseMenu.SetActive(false);
    }

    public void GamePause()
    {
        speaker.PlayOneShot(openSFX);
        // A time scale of 0 stops FixedUpdate and scaled timers such as WaitForSeconds and Invoke
        // for every object. This freezes the level until GameResume sets the scale back to 1.
        Time.timeScale = 0;
        gamePauseMenu.SetActive(true);
    }

    public void MainMenu()
    {
        // The fader is activated first because Unity cannot start a coroutine on an inactive
        // object. The coroutine is started by name, so renaming fadeOutTrigger breaks this call
        // only at runtime.
        fader.SetActive(true);
        fader.GetComponent<sceneFade>().StartCoroutine("fadeOutTrigger", 1);
    }

    public void OpenMainGame()
    {
        fader.SetActive(true);
        fader.GetComponent<sceneFade>().StartCoroutine("fadeOutTrigger", 5);
    }
    public void OpenTrophyRoom()
    {
        fader.SetActive(true);
        fader.GetComponent<sceneFade>().StartCoroutine("fadeOutTrigger", 3);

    }

    public void ExitButton()
    {
        exitMenu.SetActive(true);
    }

    public void ExitYes()
    {
        // Time.timeScale is global and persists across scene loads, so it is reset to 1 before the
        // fade starts.
        Time.timeScale = 1;
        print("clicked");
        fader.SetActive(true);
        fader.GetComponent<sceneFade>().StartCoroutine("fadeOutTrigger", 3);
    }

    public void ExitNo()
    {
        exitMenu.SetActive(false);
    }

    public void Restart()
    {
        fader.SetActive(true);
        fader.GetComponent<sceneFade>().StartCoroutine("fadeOutTrigger", 5);
    }

    public void SFXControl()
    {
        for(int i = 0; i < SFXArray.Length; i++)
        {

        }
    }

    public void BGControl()
    {
        for (int i = 0; i < BGArray.Length; i++)
        {

        }
    }

    private void popCountUpdate()
    {
        // Slots 0 to 3 show food, goldfish, piranha and shark as count/cap. For example, a food
        // count of 3 with maxFood saved as 10 shows 3/10.
        popCountText[0].text = levelManager.foodCount.ToString() + "/" + PlayerPrefs.GetInt("maxFood").ToString();
        popCountText[1].text = levelManager.goldfishCount.ToString() + "/" + PlayerPrefs.GetInt("goldfishCap").ToString();
        popCountText[2].text = levelManager.piranhaCount.ToString() + "/" + PlayerPrefs.GetInt("piranhaCap").ToString();
        popCountText[3].text = levelManager.sharkCount.ToString() + "/" + PlayerPrefs.GetInt("sharkCap").ToString();
    }

}
