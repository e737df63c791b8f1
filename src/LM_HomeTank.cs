/*
 * Shows the shell and crystal counts and reveals the creatures that have been unlocked. Start
 * copies each creature's PlayerPrefs flag into a static field. Update rewrites both texts every
 * frame and activates each creature whose flag is 1. Because the flags are static, another script
 * can set one to 1 and the creature appears on the next frame. Setting a flag back to 0 does not
 * hide its creature here.
 */
using UnityEngine;
using UnityEngine.UI;

public class LM_HomeTank : MonoBehaviour
{
    public Text displayShells;
    public Text displayCrystals;
    public GameObject openUPMenu;
    public GameObject closeUPMenu;

    public GameObject scratchy;
    public GameObject seabiscuit;
    public GameObject bigmama;
    public GameObject eugene;
    public GameObject axie;
    public GameObject leo;

    public static int scratchyUnlocked;
    public static int seabiscuitUnlocked;
    public static int bigmamaUnlocked;
    public static int eugeneUnlocked;
    public static int axieUnlocked;
    public static int leoUnlocked;


    // Use this for initialization
    void Start()
    {
        // GetInt returns 0 for a key that was never saved, so a creature stays hidden until its
        // key holds 1.
        scratchyUnlocked = PlayerPrefs.GetInt("scratchyActive");
        seabiscuitUnlocked = PlayerPrefs.GetInt("seabiscuitActive");
        bigmamaUnlocked = PlayerPrefs.GetInt("bigMommaActive");
        leoUnlocked = PlayerPrefs.GetInt("leoActive");
        eugeneUnlocked = PlayerPrefs.GetInt("eugeneActive");
        axieUnlocked = PlayerPrefs.GetInt("axieActive");

    }

    // Update is called once per frame
    void Update()
    {
        displayShells.text = Resources.shells.ToString();
        displayCrystals.text = Resources.crystals.ToString();

        if(scratchyUnlocked == 1)
        {
            scratchy.SetActive(true);
        }

        if(seabiscuitUnlocked == 1)
        {
            seabiscuit.SetActive(true);
        }

        if(bigmamaUnlocked == 1)
        {
            bigmama.SetActive(true);
        }

        if (leoUnlocked == 1)
        {
            leo.SetActive(true);
        }

        if (eugeneUnlocked == 1)
        {
            eugene.SetActive(true);
        }

        if (axieUnlocked == 1)
        {
            axie.SetActive(true);
        }
    }

    public void OpenMenu()
    {
        // Afterward only the close button is visible; CloseMenu does the reverse.
        UI_Drop.instance.HTUP();
        openUPMenu.SetActive(false);
        closeUPMenu.SetActive(true);
    }
    public void CloseMenu()
    {
        UI_Drop.instance.HTDOWN();
        openUPMenu.SetActive(true);
        closeUPMenu.SetActive(false);
    }

}
