using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UpgradeManager : MonoBehaviour
{
    /// <summary>
    /// Singleton reference assigned in Start. Other scripts that read UpgradeManager.instance get
    /// null until this component's Start has run.
    /// </summary>
    public static UpgradeManager instance;

    [Header("Attributes")]
    public bool AR;
    /// <summary>
    /// Set to true by OpenMenu. Set back to false by Start and by each close method that restores
    /// the main buttons.
    /// </summary>
    public bool doNotTouch;
    /// <summary>
    /// Static unlock flags: 1 means owned and 0 means not. FixedUpdate reloads them from
    /// PlayerPrefs on every physics step, so a value assigned here without also writing its
    /// PlayerPrefs key is replaced on the next step.
    /// </summary>
    public static int scratchyUnlocked;
    public static int seabiscuitUnlocked;
    public static int bigmamaUnlocked;
    public static int leoUnlocked;
    public static int eugeneUnlocked;
    public static int axieUnlocked;
    public static int clambellUnlocked;
    /// <summary>
    /// Loaded from the goldfishSkinCalico key. Only OpenCowicoUpgradeMenu reads this field;
    /// FixedUpdate checks the key directly.
    /// </summary>
    public static int cowicoUnlocked;
    public static int cheddarUnlocked;
    public static int clownfishUnlocked;

    [Header("Cameras")]
    public GameObject ARCam;
    public GameObject mainCam;
    /// <summary>
    /// Turned toward the chosen creature together with mainCam in the Tim menu and in each
    /// locked-pet menu.
    /// </summary>
    public GameObject camCam;
    /// <summary>
    /// OpenTimUpgradeMenu copies timCam's position onto mainCam.
    /// </summary>
    public Transform timCam, firstMove;

    [Header("Setup Fields")]
    public Image notEnoughText;
    /// <summary>
    /// Which of these two buttons is visible follows the AR mode set by TurnOnAR and TurnOffAR.
    /// </summary>
    public Button onAR, offAR;
    public Button play, highscores, settings;
    /// <summary>
    /// These buttons are revealed by FixedUpdate or the unlock methods once the matching skin is
    /// owned.
    /// </summary>
    public Button nuggetTicked, wedgeTicked, cowicoTicked, evtetroTicked, cheddarTicked;
    public Button wedgeUnlockButton, cheddarUnlockButton;
    /// <summary>
    /// Tick marks for the chosen skin. The Choose*Skin methods show one tick per species and hide
    /// the others.
    /// </summary>
    public Image nuggetTick, wedgeTick, cowicoTick, evtetroTick, cheddarTick;
    public Button petOpen, petHide, fishOpen, fishHide, upgradeOpen, upgradeHide;
    public Button yaySeabiscuit, yayScratchy, yayBigmama, yayLeo, yayAxie, yayEugene, yayClambell;
    /// <summary>
    /// Panels opened by the Open*UpgradeMenu methods and hidden by the matching Close method.
    /// openUPMenu and closeUPMenu swap with each other as the drop UI goes down and up.
    /// </summary>
    public GameObject openUPMenu, closeUPMenu, guppyUPMenu, piranhaUPMenu, scratchyUPMenu, seabiscuitUPMenu, bigmamaUPMenu, leoUPMenu, eugeneUPMenu, axieUPMenu, sharkUPMenu, clambellUPMenu, timUPMenu, wedgeUPMenu, cowicoUPMenu, cheddarUPMenu, foodUPMenu, popCapUPMenu, foodCapUPMenu, attackUPMenu;
    /// <summary>
    /// Shown in place of the upgrade panel while a pet is still locked. The unlock coroutine hides
    /// the panel once the pet is bought.
    /// </summary>
    public GameObject scratchyLockedMenu, seabiscuitLockedMenu, bigmamaLockedMenu, leoLockedMenu, eugeneLockedMenu, axieLockedMenu, clambellLockedMenu;
    public GameObject fishUPMenu, petUPMenu, upgradeUPMenu, settingsMenu;
    public AudioSource speaker;
    public AudioClip upgradeSFX, axieSingSFX;
    /// <summary>
    /// Particle objects shared by several creatures. Most callers move them to the target's
    /// position before activating them, and the close methods deactivate them again.
    /// </summary>
    public GameObject defensePFX, supportPFX, collectionPFX, incomePFX;
    /// <summary>
    /// Camera anchor points. The per-pet open methods move mainCam to these positions.
    /// </summary>
    public GameObject eugenePos, clambellPos, bigmamaPos, axiePos, scratchyPos, timPos, seabiscuitPos, leoPos;
    public GameObject background, floor;
    /// <summary>
    /// Receives the "unlock" trigger in EugeneScreenShake. The other animators receive "upgrade",
    /// "open", "sing" or "unlock" triggers from the purchase code.
    /// </summary>
    public Animator anim;
    public Animator animClam;
    public Animator animRock;
    public Animator animAxie;
    public Animator animGoldfish;
    public Animator animTako;
    public Animator animEvtetro;
    public Animator animEugene;
    public Animator animLeo;
    public Animator animClambell;
    public Animator animSeabiscuit;
    public Animator animScratchy;
    public Animator animBigMama;
    public Animator animAxieGrow;
    public Animator animTimmy;
    public AudioClip openSFX, closeSFX, unlockSFX, newPetSFX, shellSFX, poopShellSFX;
    /// <summary>
    /// Owned markers. FixedUpdate and the unlock methods show the Yes image and, in most cases,
    /// hide the No image.
    /// </summary>
    public Image scratchyYes, scratchyNo, seabiscuitYes, seabiscuitNo, bigmamaYes, bigmamaNo, leoYes, leoNo, eugeneYes, eugeneNo, axieYes, axieNo, clambellYes, clambellNo, cowicoYes, cowicoNo, clownfishYes, clownfishNo, cheddarYes, cheddarNo;
    public Text cowicoYesText, cowicoNoText;

    [Header("Fish")]
    public GameObject guppyBaby;
    public GameObject piranha;
    public GameObject evtetro;
    public GameObject timmy;

    [Header("Unlockables")]
    public GameObject scratchy;
    [Header("Unlockables")]
    public GameObject blackScratchy;
    public GameObject seabiscuit, blackSeabiscuit, bigmama, blackBigmama, leo, blackLeo, eugene, blackEugene, axie, blackAxie, clambell, blackClambell, cowico, clownfish, cheddar;

    [Header("Props")]
    public GameObject openChest, closeChest, greenPipe, normalPipe;

    [Header("Prem Skin Buttons")]
    public Button cowicoButton;
    public Button cheddarButton;
    public Button evtetroButton;

    public Button closeSharkUP;

    public Button goldfishButton, closeGoldfishUP, clownfishButton;
    public GameObject gameDayText;
    public Renderer goldfishRend;
    /// <summary>
    /// Indexed 0 for the default look, 1 for the calico skin and 2 for the clown skin, matching the
    /// Show* methods. ShowClownfish needs at least three entries.
    /// </summary>
    public Texture[] goldfishOptions;

    public Renderer sharkRend;
    public Texture[] sharkOptions;

    [Header("All Upgrades")]
    public int goldfishUpgradeCurrentLevel;
    public int piranhaUpgradeCurrentLevel;
    public int sharkUpgradeCurrentLevel;
    public int timmyUpgradeCurrentLevel;
    public int scratchyUpgradeCurrentLevel;
    public int seabiscuitUpgradeCurrentLevel;
    public int bigmamaUpgradeCurrentLevel;
    public int leoUpgradeCurrentLevel;
    public int eugeneUpgradeCurrentLevel;
    public int axieUpgradeCurrentLevel;
    public int clambellUpgradeCurrentLevel;
    public int foodUpgradeCurrentLevel;
    public int foodCapUpgradeCurrentLevel;
    public int popCapUpgradeCurrentLevel;
    public int damageUpgradeCurrentLevel;

    [Header("Upgrade Things")]
    public GameObject goldfishDescText;
    public GameObject goldfishDescText1;
    public GameObject goldfishDescText2;
    public GameObject goldfishUpgradeCost;
    public GameObject goldfishUpgradeCost1;
    public GameObject goldfishUpgradeCost2;
    public GameObject goldfishStatBubble1;
    public GameObject goldfishStatBubble2;
    public GameObject piranhaDescText;
    public GameObject piranhaDescText1;
    public GameObject piranhaDescText2;
    public GameObject piranhaUpgradeCost;
    public GameObject piranhaUpgradeCost1;
    public GameObject piranhaUpgradeCost2;
    public GameObject piranhaStatBubble1;
    public GameObject piranhaStatBubble2;
    public GameObject sharkDescText;
    public GameObject sharkDescText1;
    public GameObject sharkDescText2;
    public GameObject sharkUpgradeCost;
    public GameObject sharkUpgradeCost1;
    public GameObject sharkUpgradeCost2;
    public GameObject sharkStatBubble1;
    public GameObject sharkStatBubble2;
    public GameObject eugeneDescText;
    public GameObject eugeneDescText1;
    public GameObject eugeneUpgradeCost;
    public GameObject eugeneUpgradeCost1;
    public GameObject eugeneStatBubble1;
    public GameObject leoDescText;
    public GameObject leoDescText1;
    public GameObject leoUpgradeCost;
    public GameObject leoUpgradeCost1;
    public GameObject leoStatBubble1;
    public GameObject clambellDescText;
    public GameObject clambellDescText1;
    public GameObject clambellUpgradeCost;
    public GameObject clambellUpgradeCost1;
    public GameObject clambellStatBubble1;
    public GameObject seabiscuitDescText;
    public GameObject seabiscuitDescText1;
    public GameObject seabiscuitUpgradeCost;
    public GameObject seabiscuitUpgradeCost1;
    public GameObject seabiscuitStatBubble1;
    public GameObject scratchyDescText;
    public GameObject scratchyDescText1;
    public GameObject scratchyUpgradeCost;
    public GameObject scratchyUpgradeCost1;
    public GameObject scratchyStatBubble1;
    public GameObject bigmamaDescText;
    public GameObject bigmamaDescText1;
    public GameObject bigmamaUpgradeCost;
    public GameObject bigmamaUpgradeCost1;
    public GameObject bigmamaStatBubble1;
    public GameObject axieDescText;
    public GameObject axieDescText1;
    public GameObject axieUpgradeCost;
    public GameObject axieUpgradeCost1;
    public GameObject axieStatBubble1;
    public GameObject timmyDescText;
    public GameObject timmyDescText1;
    public GameObject timmyUpgradeCost;
    public GameObject timmyUpgradeCost1;
    public GameObject timmyStatBubble1;
    /// <summary>
    /// Food, food cap, pop cap and damage have one tier each, so only a level 0 and a level 1 cost
    /// object exist for them.
    /// </summary>
    public GameObject foodUpgradeCost;
    public GameObject foodUpgradeCost1;
    public GameObject foodUPImage1;
    public GameObject foodUPImage2;
    public GameObject foodCapUpgradeCost;
    public GameObject foodCapUpgradeCost1;
    public GameObject popCapUpgradeCost;
    public GameObject popCapUpgradeCost1;
    public GameObject damageUpgradeCost;
    public GameObject damageUpgradeCost1;

    void Start ()
    {
        // Assigned first so that later frames can use UpgradeManager.instance. The camera objects
        // are not touched here, so their starting active state comes from the scene.
        instance = this;
        AR = false;
        doNotTouch = false;
    }

    void FixedUpdate ()
    {
        // This half only ever activates objects; a flag of 0 deactivates nothing. It runs before
        // the PlayerPrefs reload below, so a newly written key takes effect in the scene on the
        // following physics step.
        if (scratchyUnlocked == 1)
        {
            scratchy.SetActive(true);
            scratchyNo.gameObject.SetActive(false);
            scratchyYes.gameObject.SetActive(true);
        }
        if (seabiscuitUnlocked == 1)
        {
            seabiscuit.SetActive(true);
            seabiscuitNo.gameObject.SetActive(false);
            seabiscuitYes.gameObject.SetActive(true);
        }
        if (bigmamaUnlocked == 1)
        {
            bigmama.SetActive(true);
            bigmamaNo.gameObject.SetActive(false);
            bigmamaYes.gameObject.SetActive(true);
        }
        if (leoUnlocked == 1)
        {
            leo.SetActive(true);
            blackLeo.SetActive(false);
            leoNo.gameObject.SetActive(false);
            leoYes.gameObject.SetActive(true);
        }
        if (eugeneUnlocked == 1)
        {
            eugene.SetActive(true);
            blackEugene.SetActive(false);
            eugeneNo.gameObject.SetActive(false);
            eugeneYes.gameObject.SetActive(true);
        }
        if (axieUnlocked == 1)
        {
            axie.SetActive(true);
            axieNo.gameObject.SetActive(false);
            axieYes.gameObject.SetActive(true);
        }
        if (clambellUnlocked == 1)
        {
            clambell.SetActive(true);
            blackClambell.SetActive(false);
            clambellNo.gameObject.SetActive(false);
            clambellYes.gameObject.SetActive(true);
        }
        // Reads the key directly instead of cowicoUnlocked, so this check does not wait for the
        // reload below.
        if (PlayerPrefs.GetInt("goldfishSkinCalico") == 1)
        {
            cowico.SetActive(true);
            cowicoTicked.gameObject.SetActive(true);
        }
        // Besides showing the model and owned marker, this hides the buy button so an owned skin
        // cannot be bought again from that button.
        if (clownfishUnlocked == 1)
        {
            clownfish.gameObject.SetActive(true);
            clownfishYes.gameObject.SetActive(true);
            wedgeTicked.gameObject.SetActive(true);
            wedgeUnlockButton.gameObject.SetActive(false);
        }
        if (cheddarUnlocked == 1)
        {
            cheddar.gameObject.SetActive(true);
            cheddarTicked.gameObject.SetActive(true);
            cheddarYes.gameObject.SetActive(true);
            cheddarUnlockButton.gameObject.SetActive(false);
        }
        // PlayerPrefs.GetInt returns 0 for a key that has never been written, so a fresh install
        // starts with every pet locked and every tier at 0. Several keys differ from the field
        // names (bigMommaActive, goldfishSkinCalico, sharkSkinTiger, bigMommaUpgradeLevel).
        // Writers must use exactly these spellings.
        scratchyUnlocked = PlayerPrefs.GetInt ("scratchyActive");
        seabiscuitUnlocked = PlayerPrefs.GetInt ("seabiscuitActive");
        bigmamaUnlocked = PlayerPrefs.GetInt("bigMommaActive");
        leoUnlocked = PlayerPrefs.GetInt("leoActive");
        eugeneUnlocked = PlayerPrefs.GetInt("eugeneActive");
        axieUnlocked = PlayerPrefs.GetInt("axieActive");
        clambellUnlocked = PlayerPrefs.GetInt("clambellActive");
        cowicoUnlocked = PlayerPrefs.GetInt("goldfishSkinCalico");
        cheddarUnlocked = PlayerPrefs.GetInt("sharkSkinTiger");
        clownfishUnlocked = PlayerPrefs.GetInt ("goldfishSkinClown");
        // Reloading every step makes PlayerPrefs the source of truth for tiers. The Upgrade
        // methods therefore write the key in the same call that raises the field.
        goldfishUpgradeCurrentLevel = PlayerPrefs.GetInt("goldfishUpgradeLevel");
        piranhaUpgradeCurrentLevel = PlayerPrefs.GetInt("piranhaUpgradeLevel");
        sharkUpgradeCurrentLevel = PlayerPrefs.GetInt("sharkUpgradeLevel");
        eugeneUpgradeCurrentLevel = PlayerPrefs.GetInt("eugeneUpgradeLevel");
        leoUpgradeCurrentLevel = PlayerPrefs.GetInt("leoUpgradeLevel");
        clambellUpgradeCurrentLevel = PlayerPrefs.GetInt("clambellUpgradeLevel");
        seabiscuitUpgradeCurrentLevel = PlayerPrefs.GetInt("seabiscuitUpgradeLevel");
        scratchyUpgradeCurrentLevel = PlayerPrefs.GetInt("scratchyUpgradeLevel");
        bigmamaUpgradeCurrentLevel = PlayerPrefs.GetInt("bigMommaUpgradeLevel");
        axieUpgradeCurrentLevel = PlayerPrefs.GetInt("axieUpgradeLevel");
        timmyUpgradeCurrentLevel = PlayerPrefs.GetInt("timmyUpgradeLevel");
        foodUpgradeCurrentLevel = PlayerPrefs.GetInt("foodUpgradeLevel");
        foodCapUpgradeCurrentLevel = PlayerPrefs.GetInt("foodCapUpgradeLevel");
        popCapUpgradeCurrentLevel = PlayerPrefs.GetInt("popCapUpgradeLevel");
        damageUpgradeCurrentLevel = PlayerPrefs.GetInt("damageUpgradeLevel");
    }

    /// <summary>
    /// Saves goldfishActiveSkin as 0. The stored number follows the goldfishOptions order (0
    /// default, 1 calico, 2 clown). Only the ticks and the saved choice change here; the texture
    /// swap is done by the Show* methods.
    /// </summary>
    public void ChooseGoldfishSkin()
    {
        nuggetTick.gameObject.SetActive (true);
        cowicoTick.gameObject.SetActive (false);
        wedgeTick.gameObject.SetActive(false);
        PlayerPrefs.SetInt ("goldfishActiveSkin", 0);
    }

    /// <summary>
    /// Saves 1, the calico index, and leaves only its tick visible.
    /// </summary>
    public void ChooseCowicoSkin()
    {
        nuggetTick.gameObject.SetActive (false);
        cowicoTick.gameObject.SetActive (true);
        wedgeTick.gameObject.SetActive(false);
        PlayerPrefs.SetInt ("goldfishActiveSkin", 1);
    }

    /// <summary>
    /// Saves 2, the clown index. This method does not check clownfishUnlocked.
    /// </summary>
    public void ChooseWedgeSkin()
    {
        nuggetTick.gameObject.SetActive(false);
        cowicoTick.gameObject.SetActive(false);
        wedgeTick.gameObject.SetActive(true);
        PlayerPrefs.SetInt("goldfishActiveSkin", 2);
    }

    /// <summary>
    /// Shark skins use index 0 for evtetro and 1 for cheddar, matching the order of sharkOptions.
    /// </summary>
    public void ChooseEvtetroSkin()
    {
        cheddarTick.gameObject.SetActive (false);
        evtetroTick.gameObject.SetActive (true);
        // Only the tick marks and the saved choice change here; ShowEvtetro performs the texture
        // swap.
        PlayerPrefs.SetInt ("sharkActiveSkin", 0);
    }

    public void ChooseCheddarSkin()
    {
        cheddarTick.gameObject.SetActive(true);
        evtetroTick.gameObject.SetActive(false);
        PlayerPrefs.SetInt("sharkActiveSkin", 1);
    }

    /// <summary>
    /// Sends the drop UI down and hides every main-screen button, including both AR toggles.
    /// CloseMenu reverses this, and so does each per-item Close method when the player leaves
    /// through an item panel.
    /// </summary>
    public void OpenMenu()
    {
        print ("Open");
        // Down is called only here. CloseMenu and every per-item Open method call Up.
        UI_Drop.instance.Down ();
        openUPMenu.SetActive(false);
        closeUPMenu.SetActive(true);
        onAR.gameObject.SetActive(false);
        offAR.gameObject.SetActive(false);
        settings.gameObject.SetActive(false);
        highscores.gameObject.SetActive(false);
        play.gameObject.SetActive(false);
        speaker.PlayOneShot(openSFX);
        doNotTouch = true;
    }

    public void CloseMenu()
    {
        UI_Drop.instance.Up ();
        highscores.gameObject.SetActive(true);
        settings.gameObject.SetActive(true);
        openUPMenu.SetActive(true);
        closeUPMenu.SetActive(false);
        // Only onAR is restored. offAR stays hidden, so the screen comes back in the non-AR toggle
        // state.
        onAR.gameObject.SetActive(true);
        play.gameObject.SetActive(true);
        speaker.PlayOneShot(closeSFX);
        doNotTouch = false;
    }

    /// <summary>
    /// The main buttons stay hidden from OpenMenu until CloseFoodUpgradeMenu shows them again. This
    /// method only raises the drop UI, puts the open button back and shows the food panel.
    /// </summary>
    public void OpenFoodUpgradeMenu()
    {
        UI_Drop.instance.Up ();
        openUPMenu.SetActive (true);
        closeUPMenu.SetActive (false);
        foodUPMenu.SetActive (true);
        speaker.PlayOneShot (openSFX);
    }

    /// <summary>
    /// Restores the main-screen buttons hidden by OpenMenu and clears doNotTouch. The foodCap,
    /// popCap and damage close methods repeat this pattern for their own panels.
    /// </summary>
    public void CloseFoodUpgradeMenu()
    {
        onAR.gameObject.SetActive(true);
        highscores.gameObject.SetActive(true);
        settings.gameObject.SetActive(true);
        foodUPMenu.SetActive (false);
        play.gameObject.SetActive(true);
        speaker.PlayOneShot (closeSFX);
        doNotTouch = false;
    }

    /// <summary>
    /// Same sequence as OpenFoodUpgradeMenu, but for the food cap panel.
    /// </summary>
    public void OpenFoodCapUpgradeMenu()
    {
        UI_Drop.instance.Up ();
        openUPMenu.SetActive (true);
        closeUPMenu.SetActive (false);
        foodCapUPMenu.SetActive (true);
        speaker.PlayOneShot (openSFX);
    }

    public void CloseFoodCapUpgradeMenu()
    {
        highscores.gameObject.SetActive(true);
        settings.gameObject.SetActive(true);
        foodCapUPMenu.SetActive (false);
        onAR.gameObject.SetActive(true);
        play.gameObject.SetActive(true);
        speaker.PlayOneShot (closeSFX);
        doNotTouch = false;
    }
    /// <summary>
    /// Same sequence as OpenFoodUpgradeMenu, but for the pop cap panel.
    /// </summary>
    public void OpenPopCapUpgradeMenu()
    {
        UI_Drop.instance.Up ();
        openUPMenu.SetActive (true);
        closeUPMenu.SetActive (false);
        popCapUPMenu.SetActive (true);
        speaker.PlayOneShot (openSFX);
    }

    public void ClosePopCapUpgradeMenu()
    {
        highscores.gameObject.SetActive(true);
        settings.gameObject.SetActive(true);
        popCapUPMenu.SetActive (false);
        onAR.gameObject.SetActive(true);
        play.gameObject.SetActive(true);
        speaker.PlayOneShot (closeSFX);
        doNotTouch = false;
    }

    /// <summary>
    /// Opens the attack panel, which pairs with the damage upgrade.
    /// </summary>
    public void OpenDamageUpgradeMenu()
    {
        UI_Drop.instance.Up ();
        openUPMenu.SetActive (true);
        closeUPMenu.SetActive (false);
        attackUPMenu.SetActive(true);
        speaker.PlayOneShot (openSFX);
    }

    public void CloseDamageUpgradeMenu()
    {
        highscores.gameObject.SetActive(true);
        settings.gameObject.SetActive(true);
        attackUPMenu.SetActive(false);
        onAR.gameObject.SetActive(true);
        play.gameObject.SetActive(true);
        speaker.PlayOneShot (closeSFX);
        doNotTouch = false;
    }

    /// <summary>
    /// Sets the flags on GoldfishBehaviour's singleton before opening the panel, so that instance
    /// must already exist. CloseGuppyUpgradeMenu sets both flags back to false.
    /// </summary>
    public void OpenGuppyUpgradeMenu()
    {
        GoldfishBehaviour.instance.goldfishTrue = true;
        GoldfishBehaviour.instance.touched = true;
        UI_Drop.instance.Up ();
        openUPMenu.SetActive (true);
        closeUPMenu.SetActive (false);
        guppyUPMenu.SetActive (true);
        speaker.PlayOneShot (openSFX);
    }

    public void OpenCowicoUpgradeMenu()
    {
        // When the skin is not owned, only the close sound plays and no panel opens. A stored
        // value other than 0 or 1 does nothing at all.
        if (cowicoUnlocked == 0)
        {
            speaker.PlayOneShot(closeSFX);
        }
        else if(cowicoUnlocked == 1)
        {
            CowicoBehaviour.instance.goldfishTrue = true;
            CowicoBehaviour.instance.touched = true;
            UI_Drop.instance.Up();
            openUPMenu.SetActive(true);
            closeUPMenu.SetActive(false);
            cowicoUPMenu.SetActive(true);
            speaker.PlayOneShot(openSFX);
            cowico.SetActive(true);
        }
    }

    /// <summary>
    /// Opens whether or not the skin is owned and turns the model on. CloseClownfishUpgradeMenu
    /// turns the model off again when clownfishUnlocked is 0. Unlike the other open methods, this
    /// one leaves closeUPMenu as it was.
    /// </summary>
    public void OpenClownfishUpgradeMenu()
    {
        clownfish.SetActive(true);
        ClownfishBehaviour.instance.goldfishTrue = true;
        ClownfishBehaviour.instance.touched = true;
        UI_Drop.instance.Up();
        openUPMenu.SetActive(true);
        wedgeUPMenu.SetActive(true);
        speaker.PlayOneShot(openSFX);
    }

    public void OpenPiranhaUpgradeMenu()
    {
        PiranhaBehaviour.instance.piranhaTrue = true;
        PiranhaBehaviour.instance.touched = true;
        UI_Drop.instance.Up ();
        openUPMenu.SetActive (true);
        closeUPMenu.SetActive (false);
        piranhaUPMenu.SetActive (true);
        speaker.PlayOneShot (openSFX);
    }

    public void OpenSharkUpgradeMenu()
    {
        SharkBehaviour.instance.sharkTrue = true;
        SharkBehaviour.instance.touched = true;
        UI_Drop.instance.Up ();
        openUPMenu.SetActive (true);
        closeUPMenu.SetActive (false);
        sharkUPMenu.SetActive (true);
        speaker.PlayOneShot (openSFX);
    }

    /// <summary>
    /// Like the clownfish version, this runs whether or not the skin is owned.
    /// CloseCheddarUpgradeMenu hides the model again when cheddarUnlocked is 0.
    /// </summary>
    public void OpenCheddarUpgradeMenu()
    {
        cheddar.SetActive(true);
        CheddarBehaviour.instance.sharkTrue = true;
        UI_Drop.instance.Up();
        openUPMenu.SetActive(true);
        cheddarUPMenu.SetActive(true);
        speaker.PlayOneShot(openSFX);
    }

    /// <summary>
    /// mainCam is moved to timCam first, and then both cameras are aimed at the tim position.
    /// </summary>
    public void OpenTimUpgradeMenu()
    {
        mainCam.transform.position = timCam.transform.position;
        // LookAt computes the rotation from the camera's current position. Swapping it with the
        // line above would aim from the old spot.
        mainCam.transform.LookAt(timPos.transform.position);
        camCam.transform.LookAt(timPos.transform.position);
        UI_Drop.instance.Up();
        openUPMenu.SetActive(true);
        closeUPMenu.SetActive(false);
        timUPMenu.SetActive(true);
        speaker.PlayOneShot(openSFX);
    }

    public void OpenScratchyUpgradeMenu()
    {
        // The two branches are separate ifs, but the locked branch does not change
        // scratchyUnlocked, so at most one of them runs. A value other than 0 or 1 opens nothing.
        if (scratchyUnlocked == 0)
        {
            mainCam.transform.position = scratchyPos.transform.position;
            mainCam.transform.LookAt(blackScratchy.transform);
            camCam.transform.LookAt(blackScratchy.transform);
            ARCam.gameObject.SetActive(false);
            UI_Drop.instance.Up();
            openUPMenu.SetActive(true);
            closeUPMenu.SetActive(false);
            onAR.gameObject.SetActive(false);
            offAR.gameObject.SetActive(false);
            scratchyLockedMenu.SetActive(true);
            speaker.PlayOneShot(openSFX);
        }
        if (scratchyUnlocked == 1)
        {
            UI_Drop.instance.Up();
            // Unlike most unlocked branches, this one hides openUPMenu as well and leaves the
            // camera where it is.
            openUPMenu.SetActive(false);
            closeUPMenu.SetActive(false);
            onAR.gameObject.SetActive(false);
            offAR.gameObject.SetActive(false);
            scratchyUPMenu.SetActive(true);
            scratchy.SetActive(true);
            speaker.PlayOneShot(openSFX);
            ScratchyBehaviour.instance.touched = true;
        }
    }

    public void OpenSeabiscuitUpgradeMenu()
    {
        if (seabiscuitUnlocked == 0)
        {
            mainCam.transform.position = seabiscuitPos.transform.position;
            mainCam.transform.LookAt(blackSeabiscuit.transform);
            camCam.transform.LookAt(blackSeabiscuit.transform);
            ARCam.gameObject.SetActive(false);
            UI_Drop.instance.Up();
            openUPMenu.SetActive(true);
            closeUPMenu.SetActive(false);
            onAR.gameObject.SetActive(false);
            offAR.gameObject.SetActive(false);
            seabiscuitLockedMenu.SetActive(true);
            speaker.PlayOneShot(openSFX);
        }
        if (seabiscuitUnlocked == 1)
        {
            UI_Drop.instance.Up();
            openUPMenu.SetActive(false);
            closeUPMenu.SetActive(false);
            onAR.gameObject.SetActive(false);
            offAR.gameObject.SetActive(false);
            seabiscuitUPMenu.SetActive(true);
            seabiscuit.SetActive(true);
            speaker.PlayOneShot(openSFX);
            // The unlocked branch sets only seabiscuitTrue. The unlock coroutine is what sets
            // SeabiscuitBehaviour's touched flag.
            SeabiscuitBehaviour.instance.seabiscuitTrue = true;

        }
    }

    public void OpenBigmamaUpgradeMenu()
    {
        if (bigmamaUnlocked == 0)
        {
            mainCam.transform.position = bigmamaPos.transform.position;
            mainCam.transform.LookAt(blackBigmama.transform);
            camCam.transform.LookAt(blackBigmama.transform);
            ARCam.gameObject.SetActive(false);
            UI_Drop.instance.Up();
            openUPMenu.SetActive(true);
            closeUPMenu.SetActive(false);
            onAR.gameObject.SetActive(false);
            offAR.gameObject.SetActive(false);
            bigmamaLockedMenu.SetActive(true);
            speaker.PlayOneShot(openSFX);
        }
        if (bigmamaUnlocked == 1)
        {
            // The unlocked branch moves mainCam to the anchor but keeps whatever rotation the
            // camera already had.
            mainCam.transform.position = bigmamaPos.transform.position;
            UI_Drop.instance.Up();
            openUPMenu.SetActive(true);
            closeUPMenu.SetActive(false);
            onAR.gameObject.SetActive(false);
            offAR.gameObject.SetActive(false);
            bigmamaUPMenu.SetActive(true);
            bigmama.SetActive(true);
            speaker.PlayOneShot(openSFX);
            BigMamaBehaviour.instance.touched = true;
            BigMamaBehaviour.instance.bigmamaTrue = true;

        }
    }

    public void OpenLeoUpgradeMenu()
    {
        if (leoUnlocked == 0)
        {
            mainCam.transform.position = leoPos.transform.position;
            mainCam.transform.LookAt(blackLeo.transform);
            camCam.transform.LookAt(blackLeo.transform);
            ARCam.gameObject.SetActive(false);
            UI_Drop.instance.Up();
            openUPMenu.SetActive(true);
            closeUPMenu.SetActive(false);
            onAR.gameObject.SetActive(false);
            offAR.gameObject.SetActive(false);
            leoLockedMenu.SetActive(true);
            speaker.PlayOneShot(openSFX);
        }
        // The unlocked branch does not move the camera. It shows the model and marks LeoBehaviour
        // as touched.
        if (leoUnlocked == 1)
        {
            UI_Drop.instance.Up();
            openUPMenu.SetActive(true);
            closeUPMenu.SetActive(false);
            onAR.gameObject.SetActive(false);
            offAR.gameObject.SetActive(false);
            leoUPMenu.SetActive(true);
            leo.SetActive(true);
            speaker.PlayOneShot(openSFX);
            LeoBehaviour.instance.touched = true;
        }
    }

    public void OpenEugeneUpgradeMenu()
    {
        if (eugeneUnlocked == 0)
        {
            mainCam.transform.position = eugenePos.transform.position;
            mainCam.transform.LookAt(blackEugene.transform);
            camCam.transform.LookAt(blackEugene.transform);
            ARCam.gameObject.SetActive(false);
            UI_Drop.instance.Up();
            openUPMenu.SetActive(true);
            closeUPMenu.SetActive(false);
            onAR.gameObject.SetActive(false);
            offAR.gameObject.SetActive(false);
            eugeneLockedMenu.SetActive(true);
            speaker.PlayOneShot(openSFX);
        }
        if (eugeneUnlocked == 1)
        {
            ARCam.gameObject.SetActive(false);
            mainCam.transform.position = eugenePos.transform.position;
            mainCam.transform.LookAt(eugene.transform);
            UI_Drop.instance.Up();
            openUPMenu.SetActive(true);
            closeUPMenu.SetActive(false);
            onAR.gameObject.SetActive(false);
            offAR.gameObject.SetActive(false);
            eugeneUPMenu.SetActive(true);
            eugene.SetActive(true);
            speaker.PlayOneShot(openSFX);
            EugeneBehaviour.instance.eugeneTrue = true;

        }
    }

    public void OpenAxieUpgradeMenu()
    {
        if (axieUnlocked == 0)
        {
            mainCam.transform.position = axiePos.transform.position;
            mainCam.transform.LookAt(blackAxie.transform);
            camCam.transform.LookAt(blackAxie.transform);
            ARCam.gameObject.SetActive(false);
            UI_Drop.instance.Up();
            openUPMenu.SetActive(true);
            closeUPMenu.SetActive(false);
            onAR.gameObject.SetActive(false);
            offAR.gameObject.SetActive(false);
            axieLockedMenu.SetActive(true);
            speaker.PlayOneShot(openSFX);
        }
        // The unlocked branch switches off ARCam but does not move mainCam. It then marks
        // AxieBehaviour as touched.
        if (axieUnlocked == 1)
        {
            ARCam.gameObject.SetActive(false);
            UI_Drop.instance.Up();
            openUPMenu.SetActive(true);
            closeUPMenu.SetActive(false);
            onAR.gameObject.SetActive(false);
            offAR.gameObject.SetActive(false);
            axieUPMenu.SetActive(true);
            speaker.PlayOneShot(openSFX);
            AxieBehaviour.instance.touched = true;
        }
    }

    public void OpenClambellUpgradeMenu()
    {
        if (clambellUnlocked == 0)
        {
            mainCam.transform.position = clambellPos.transform.position;
            mainCam.transform.LookAt(blackClambell.transform);
            camCam.transform.LookAt(blackClambell.transform);
            ARCam.gameObject.SetActive(false);
            UI_Drop.instance.Up();
            openUPMenu.SetActive(true);
            closeUPMenu.SetActive(false);
            onAR.gameObject.SetActive(false);
            offAR.gameObject.SetActive(false);
            clambellLockedMenu.SetActive(true);
            speaker.PlayOneShot(openSFX);
        }
        if (clambellUnlocked == 1)
        {
            // The unlocked branch moves and aims mainCam but sets no flag on a behaviour
            // singleton.
            mainCam.transform.position = clambellPos.transform.position;
            mainCam.transform.LookAt(clambell.transform);
            UI_Drop.instance.Up();
            openUPMenu.SetActive(true);
            closeUPMenu.SetActive(false);
            onAR.gameObject.SetActive(false);
            offAR.gameObject.SetActive(false);
            clambellUPMenu.SetActive(true);
            clambell.SetActive(true);
            speaker.PlayOneShot(openSFX);
        }
    }
    public void ShowCowico()
    {
        // Renderer.material gives this renderer its own material instance, so the texture swap
        // previews the skin without altering other objects that share the original material.
        goldfishRend.material.mainTexture = goldfishOptions[1];
    }
    public void ShowClownfish()
    {
        goldfishRend.material.mainTexture = goldfishOptions[2];
    }

    /// <summary>
    /// sharkOptions index 1 is the skin saved as sharkActiveSkin 1 by ChooseCheddarSkin.
    /// </summary>
    public void ShowCheddar()
    {
        sharkRend.material.mainTexture = sharkOptions[1];
    }

    public void ShowGoldfish()
    {
        goldfishRend.material.mainTexture = goldfishOptions[0];
    }

    public void ShowEvtetro()
    {
        sharkRend.material.mainTexture = sharkOptions[0];
    }

    public void CloseGuppyUpgradeMenu()
    {
        // Restores the default texture whatever goldfishActiveSkin holds, so a skin previewed in
        // the panel does not stay on the model after closing.
        goldfishRend.material.mainTexture = goldfishOptions[0];
        GoldfishBehaviour.instance.goldfishTrue = false;
        GoldfishBehaviour.instance.touched = false;
        guppyUPMenu.SetActive (false);
        onAR.gameObject.SetActive(true);
        openUPMenu.SetActive (true);
        play.gameObject.SetActive(true);
        speaker.PlayOneShot (closeSFX);
        highscores.gameObject.SetActive(true);
        settings.gameObject.SetActive(true);
        doNotTouch = false;
    }

    public void CloseCowicoUpgradeMenu()
    {
        // Clears the flags that OpenCowicoUpgradeMenu set. It assumes CowicoBehaviour.instance
        // exists, even if the panel never opened because the skin was not owned.
        CowicoBehaviour.instance.goldfishTrue = false;
        CowicoBehaviour.instance.touched = false;
        cowicoUPMenu.SetActive(false);
        onAR.gameObject.SetActive(true);
        openUPMenu.SetActive(true);
        play.gameObject.SetActive(true);
        speaker.PlayOneShot(closeSFX);
        highscores.gameObject.SetActive(true);
        settings.gameObject.SetActive(true);
        doNotTouch = false;
    }

    public void CloseClownfishUpgradeMenu()
    {
        // When the skin is not owned, the model that OpenClownfishUpgradeMenu showed for preview
        // is hidden again. When it is owned, the behaviour flags are cleared instead. A value
        // other than 0 or 1 leaves the panel open.
        if (clownfishUnlocked == 0)
        {
            clownfish.SetActive(false);
            onAR.gameObject.SetActive(true);
            wedgeUPMenu.SetActive(false);
            onAR.gameObject.SetActive(true);
            openUPMenu.SetActive(true);
            closeUPMenu.SetActive(false);
            play.gameObject.SetActive(true);
            speaker.PlayOneShot(closeSFX);
            highscores.gameObject.SetActive(true);
            settings.gameObject.SetActive(true);
            doNotTouch = false;
        }
        else if(clownfishUnlocked == 1)
        {
            ClownfishBehaviour.instance.goldfishTrue = false;
            ClownfishBehaviour.instance.touched = false;
            wedgeUPMenu.SetActive(false);
            onAR.gameObject.SetActive(true);
            openUPMenu.SetActive(true);
            closeUPMenu.SetActive(false);
            play.gameObject.SetActive(true);
            speaker.PlayOneShot(closeSFX);
            highscores.gameObject.SetActive(true);
            settings.gameObject.SetActive(true);
            doNotTouch = false;
        }
    }

    public void ClosePiranhaUpgradeMenu()
    {
        PiranhaBehaviour.instance.piranhaTrue = false;
        PiranhaBehaviour.instance.touched = false;
        onAR.gameObject.SetActive(true);
        openUPMenu.SetActive (true);
        piranhaUPMenu.SetActive (false);
        play.gameObject.SetActive(true);
        speaker.PlayOneShot (closeSFX);
        highscores.gameObject.SetActive(true);
        settings.gameObject.SetActive(true);
        doNotTouch = false;
    }

    public void CloseSharkUpgradeMenu()
    {
        // Puts the default shark texture back, undoing any ShowCheddar preview.
        sharkRend.material.mainTexture = sharkOptions[0];
        SharkBehaviour.instance.sharkTrue = false;
        SharkBehaviour.instance.touched = false;
        onAR.gameObject.SetActive(true);
        sharkUPMenu.SetActive (false);
        openUPMenu.SetActive (true);
        play.gameObject.SetActive(true);
        speaker.PlayOneShot (closeSFX);
        highscores.gameObject.SetActive(true);
        settings.gameObject.SetActive(true);
        doNotTouch = false;
    }

    public void CloseCheddarUpgradeMenu()
    {
        // Mirrors CloseClownfishUpgradeMenu: the cheddar model is hidden unless the skin is owned.
        if (cheddarUnlocked == 0)
        {
            cheddar.SetActive(false);
            onAR.gameObject.SetActive(true);
            cheddarUPMenu.SetActive(false);
            onAR.gameObject.SetActive(true);
            openUPMenu.SetActive(true);
            closeUPMenu.SetActive(false);
            play.gameObject.SetActive(true);
            speaker.PlayOneShot(closeSFX);
            highscores.gameObject.SetActive(true);
            settings.gameObject.SetActive(true);
            doNotTouch = false;
        }
        else if(cheddarUnlocked == 1)
        {
            CheddarBehaviour.instance.sharkTrue = false;
            cheddarUPMenu.SetActive(false);
            onAR.gameObject.SetActive(true);
            openUPMenu.SetActive(true);
            closeUPMenu.SetActive(false);
            play.gameObject.SetActive(true);
            speaker.PlayOneShot(closeSFX);
            highscores.gameObject.SetActive(true);
            settings.gameObject.SetActive(true);
            doNotTouch = false;
        }
    }

    public void CloseTimUpgradeMenu()
    {
        // Only the position returns to the world origin. The rotation set by LookAt in
        // OpenTimUpgradeMenu remains.
        mainCam.transform.position = new Vector3 (0, 0, 0);
        onAR.gameObject.SetActive(true);
        timUPMenu.SetActive(false);
        openUPMenu.SetActive(true);
        play.gameObject.SetActive(true);
        speaker.PlayOneShot(closeSFX);
        highscores.gameObject.SetActive(true);
        settings.gameObject.SetActive(true);
        doNotTouch = false;
    }

    public void CloseScratchyUpgradeMenu()
    {
        // Hides both the locked and the upgrade panel, since either one may have been open, along
        // with the reward button and particles shown by ScratchyScreenShake.
        mainCam.transform.position = new Vector3 (0, 0, 0);
        onAR.gameObject.SetActive(true);
        scratchyUPMenu.SetActive(false);
        scratchyLockedMenu.SetActive(false);
        openUPMenu.SetActive(true);
        defensePFX.SetActive(false);
        yayScratchy.gameObject.SetActive(false);
        play.gameObject.SetActive(true);
        speaker.PlayOneShot(closeSFX);
        highscores.gameObject.SetActive(true);
        settings.gameObject.SetActive(true);
        doNotTouch = false;
        ScratchyBehaviour.instance.scratchyTrue = false;
        ScratchyBehaviour.instance.touched = false;
        ScratchyBehaviour.instance.touched = false;
    }

    public void CloseSeabiscuitUpgradeMenu()
    {
        mainCam.transform.position = new Vector3 (0, 0, 0);
        seabiscuitUPMenu.SetActive(false);
        seabiscuitLockedMenu.SetActive(false);
        openUPMenu.SetActive(true);
        supportPFX.SetActive(false);
        yaySeabiscuit.gameObject.SetActive(false);
        onAR.gameObject.SetActive(true);
        play.gameObject.SetActive(true);
        speaker.PlayOneShot(closeSFX);
        highscores.gameObject.SetActive(true);
        settings.gameObject.SetActive(true);
        doNotTouch = false;
        SeabiscuitBehaviour.instance.seabiscuitTrue = false;
        SeabiscuitBehaviour.instance.touched = false;
    }

    public void CloseBigmamaUpgradeMenu()
    {
        // supportPFX is shared with Seabiscuit and Leo, so closing any of these menus hides it.
        mainCam.transform.position = new Vector3 (0, 0, 0);
        onAR.gameObject.SetActive(true);
        bigmamaUPMenu.SetActive(false);
        bigmamaLockedMenu.SetActive(false);
        supportPFX.SetActive(false);
        yayBigmama.gameObject.SetActive(false);
        onAR.gameObject.SetActive(true);
        play.gameObject.SetActive(true);
        speaker.PlayOneShot(closeSFX);
        highscores.gameObject.SetActive(true);
        settings.gameObject.SetActive(true);
        doNotTouch = false;
        BigMamaBehaviour.instance.touched = false;
        BigMamaBehaviour.instance.bigmamaTrue = false;
    }

    public void CloseLeoUpgradeMenu()
    {
        // Resets both LeoBehaviour flags: leoTrue, set by LeoScreenShake, and touched, set by
        // OpenLeoUpgradeMenu.
        mainCam.transform.position = new Vector3 (0, 0, 0);
        leoUPMenu.SetActive(false);
        leoLockedMenu.SetActive(false);
        supportPFX.SetActive(false);
        yayLeo.gameObject.SetActive(false);
        LeoBehaviour.instance.touched = false;
        onAR.gameObject.SetActive(true);
        play.gameObject.SetActive(true);
        speaker.PlayOneShot(closeSFX);
        highscores.gameObject.SetActive(true);
        settings.gameObject.SetActive(true);
        doNotTouch = false;
        LeoBehaviour.instance.leoTrue = false;
    }

    public void CloseEugeneUpgradeMenu()
    {
        // Turns off collectionPFX, the particles that EugeneScreenShake and every Upgrade method
        // activate.
        mainCam.transform.position = new Vector3 (0, 0, 0);
        eugeneUPMenu.SetActive(false);
        collectionPFX.SetActive(false);
        eugeneLockedMenu.SetActive(false);
        yayEugene.gameObject.SetActive(false);
        onAR.gameObject.SetActive(true);
        play.gameObject.SetActive(true);
        speaker.PlayOneShot(closeSFX);
        highscores.gameObject.SetActive(true);
        settings.gameObject.SetActive(true);
        doNotTouch = false;
        EugeneBehaviour.instance.eugeneTrue = false;
    }

    public void CloseAxieUpgradeMenu()
    {
        // Turns off incomePFX, which AxieScreenShake and ClambellScreenShake activate.
        mainCam.transform.position = new Vector3 (0, 0, 0);
        axieUPMenu.SetActive(false);
        incomePFX.SetActive(false);
        axieLockedMenu.SetActive(false);
        yayAxie.gameObject.SetActive(false);
        onAR.gameObject.SetActive(true);
        play.gameObject.SetActive(true);
        speaker.PlayOneShot(closeSFX);
        highscores.gameObject.SetActive(true);
        settings.gameObject.SetActive(true);
        doNotTouch = false;
        AxieBehaviour.instance.axieTrue = false;
        AxieBehaviour.instance.touched = false;
    }

    public void CloseClambellUpgradeMenu()
    {
        // Returns the camera and main buttons. No ClambellBehaviour flag is changed here, matching
        // OpenClambellUpgradeMenu, which sets none.
        mainCam.transform.position = new Vector3(0, 0, 0);
        clambellUPMenu.SetActive(false);
        clambellLockedMenu.SetActive(false);
        yayClambell.gameObject.SetActive(false);
        onAR.gameObject.SetActive(true);
        play.gameObject.SetActive(true);
        speaker.PlayOneShot(closeSFX);
        highscores.gameObject.SetActive(true);
        settings.gameObject.SetActive(true);
        doNotTouch = false;
    }

    /// <summary>
    /// Two tiers, costing 15 and then 30 shells. For example, with 40 shells at level 0, one press
    /// leaves 25 shells and level 1. A second press fails because 25 &lt; 30 and shows
    /// notEnoughText.
    /// </summary>
    public void UpgradeGoldfish()
    {
        // The level test comes first, so at level 1 the shell count is compared only against the
        // level 1 price.
        if (goldfishUpgradeCurrentLevel == 0 && Resources.shells >= 15)
        {
            animGoldfish.SetTrigger("upgrade");
            collectionPFX.transform.position = guppyBaby.transform.position;
            collectionPFX.SetActive(true);
            speaker.PlayOneShot (unlockSFX);
            goldfishDescText.SetActive(false);
            goldfishDescText1.SetActive(true);
            goldfishStatBubble1.SetActive(true);
            goldfishUpgradeCost.SetActive(false);
            goldfishUpgradeCost1.SetActive(true);
            goldfishUpgradeCurrentLevel = 1;
            // The tier is written to PlayerPrefs before the reload in FixedUpdate can run, so the
            // new level sticks. The shell count changes only in Resources.shells and is not saved
            // by this method.
            PlayerPrefs.SetInt ("goldfishUpgradeLevel", goldfishUpgradeCurrentLevel);
            Resources.shells -= 15;
            // The label is refreshed by hand after every deduction. Nothing here updates
            // displayShells automatically.
            AR_Manager.instance.displayShells.text = Resources.shells.ToString ();

        }
        else if (goldfishUpgradeCurrentLevel == 1 && Resources.shells >= 30)
        {
            animGoldfish.SetTrigger("upgrade");
            collectionPFX.transform.position = guppyBaby.transform.position;
            collectionPFX.SetActive(true);
            speaker.PlayOneShot (unlockSFX);
            goldfishDescText1.SetActive(false);
            goldfishDescText2.SetActive(true);
            goldfishStatBubble1.SetActive(false);
            goldfishStatBubble2.SetActive(true);
            goldfishUpgradeCost1.SetActive(false);
            goldfishUpgradeCost2.SetActive(true);
            goldfishUpgradeCurrentLevel = 2;
            PlayerPrefs.SetInt ("goldfishUpgradeLevel", goldfishUpgradeCurrentLevel);
            Resources.shells -= 30;
            AR_Manager.instance.displayShells.text = Resources.shells.ToString ();
        }
        else
        {
            // Reached on too few shells and on any level other than 0 or 1, including level 2.
            notEnoughText.gameObject.SetActive (true);
        }
    }

    /// <summary>
    /// One tier costing 25 shells. At level 0 with 24 shells, the check fails and notEnoughText is
    /// shown.
    /// </summary>
    public void UpgradePiranha()
    {
        if (piranhaUpgradeCurrentLevel == 0 && Resources.shells >= 25)
        {
            animTako.SetTrigger("upgrade");
            collectionPFX.transform.position = piranha.transform.position;
            collectionPFX.SetActive(true);
            speaker.PlayOneShot (unlockSFX);
            piranhaDescText.SetActive(false);
            piranhaDescText1.SetActive(true);
            piranhaStatBubble1.SetActive(true);
            piranhaUpgradeCost.SetActive(false);
            piranhaUpgradeCost1.SetActive(true);
            piranhaUpgradeCurrentLevel = 1;
            PlayerPrefs.SetInt ("piranhaUpgradeLevel", piranhaUpgradeCurrentLevel);
            Resources.shells -= 25;
            AR_Manager.instance.displayShells.text = Resources.shells.ToString ();
        }
        else
        {
            notEnoughText.gameObject.SetActive (true);
        }
    }

    /// <summary>
    /// One tier costing 50 shells. After the purchase, any further press falls to the else branch
    /// because the level is no longer 0.
    /// </summary>
    public void UpgradeShark()
    {
        if (sharkUpgradeCurrentLevel == 0 && Resources.shells >= 50)
        {
            animEvtetro.SetTrigger("upgrade");
            collectionPFX.transform.position = evtetro.transform.position;
            collectionPFX.SetActive(true);
            speaker.PlayOneShot (unlockSFX);

            sharkDescText.SetActive(false);
            sharkDescText1.SetActive(true);
            sharkStatBubble1.SetActive(true);
            sharkUpgradeCost.SetActive(false);
            sharkUpgradeCost1.SetActive(true);
            sharkUpgradeCurrentLevel = 1;

            PlayerPrefs.SetInt ("sharkUpgradeLevel", sharkUpgradeCurrentLevel);
            Resources.shells -= 50;
            AR_Manager.instance.displayShells.text = Resources.shells.ToString ();

        }
        else
        {
            notEnoughText.gameObject.SetActive (true);
        }
    }

    /// <summary>
    /// One tier costing 75 shells. The particles appear at Eugene's model position.
    /// </summary>
    public void UpgradeEugene()
    {
        if (eugeneUpgradeCurrentLevel == 0 && Resources.shells >= 75)
        {
            animEugene.SetTrigger("upgrade");
            collectionPFX.transform.position = eugene.transform.position;
            collectionPFX.SetActive(true);
            speaker.PlayOneShot (unlockSFX);

            eugeneDescText.SetActive(false);
            eugeneDescText1.SetActive(true);
            eugeneStatBubble1.SetActive(true);
            eugeneUpgradeCost.SetActive(false);
            eugeneUpgradeCost1.SetActive(true);
            eugeneUpgradeCurrentLevel = 1;
            PlayerPrefs.SetInt ("eugeneUpgradeLevel", eugeneUpgradeCurrentLevel);
            Resources.shells -= 75;
            AR_Manager.instance.displayShells.text = Resources.shells.ToString ();
        }
        else
        {
            notEnoughText.gameObject.SetActive (true);
        }
    }

    /// <summary>
    /// One tier costing 50 shells. For example, 60 shells leave 10 after the purchase.
    /// </summary>
    public void UpgradeLeo()
    {
        if (leoUpgradeCurrentLevel == 0 && Resources.shells >= 50)
        {
            animLeo.SetTrigger("upgrade");
            collectionPFX.transform.position = leo.transform.position;
            collectionPFX.SetActive(true);
            speaker.PlayOneShot (unlockSFX);

            leoDescText.SetActive(false);
            leoDescText1.SetActive(true);
            leoStatBubble1.SetActive(true);
            leoUpgradeCost.SetActive(false);
            leoUpgradeCost1.SetActive(true);
            leoUpgradeCurrentLevel = 1;
            PlayerPrefs.SetInt ("leoUpgradeLevel", leoUpgradeCurrentLevel);
            Resources.shells -= 50;
            AR_Manager.instance.displayShells.text = Resources.shells.ToString ();
        }
        else
        {
            notEnoughText.gameObject.SetActive (true);
        }
    }

    /// <summary>
    /// One tier costing 115 shells. The clambell Animator receives the "upgrade" trigger.
    /// </summary>
    public void UpgradeClambell()
    {
        if (clambellUpgradeCurrentLevel == 0 && Resources.shells >= 115)
        {
            animClambell.SetTrigger("upgrade");
            collectionPFX.transform.position = clambell.transform.position;
            collectionPFX.SetActive(true);
            speaker.PlayOneShot (unlockSFX);

            clambellDescText.SetActive(false);
            clambellDescText1.SetActive(true);
            clambellStatBubble1.SetActive(true);
            clambellUpgradeCost.SetActive(false);
            clambellUpgradeCost1.SetActive(true);
            clambellUpgradeCurrentLevel = 1;
            PlayerPrefs.SetInt ("clambellUpgradeLevel", clambellUpgradeCurrentLevel);
            Resources.shells -= 115;
            AR_Manager.instance.displayShells.text = Resources.shells.ToString ();
        }
        else
        {
            notEnoughText.gameObject.SetActive (true);
        }
    }

    /// <summary>
    /// Seabiscuit has one tier costing 200 shells.
    /// </summary>
    public void UpgradeSeabiscuit()
    {
        // Exactly 200 passes because the comparison is >=, leaving 0 shells.
        if (seabiscuitUpgradeCurrentLevel == 0 && Resources.shells >= 200)
        {
            animSeabiscuit.SetTrigger("upgrade");
            collectionPFX.transform.position = seabiscuit.transform.position;
            collectionPFX.SetActive(true);
            speaker.PlayOneShot (unlockSFX);

            seabiscuitDescText.SetActive(false);
            seabiscuitDescText1.SetActive(true);
            seabiscuitStatBubble1.SetActive(true);
            seabiscuitUpgradeCost.SetActive(false);
            seabiscuitUpgradeCost1.SetActive(true);
            seabiscuitUpgradeCurrentLevel = 1;
            PlayerPrefs.SetInt ("seabiscuitUpgradeLevel", seabiscuitUpgradeCurrentLevel);
            Resources.shells -= 200;
            AR_Manager.instance.displayShells.text = Resources.shells.ToString ();
        }
        else
        {
            notEnoughText.gameObject.SetActive (true);
        }
    }

    /// <summary>
    /// One tier costing 150 shells. The tier is saved under scratchyUpgradeLevel.
    /// </summary>
    public void UpgradeScratchy()
    {
        if (scratchyUpgradeCurrentLevel == 0 && Resources.shells >= 150)
        {
            animScratchy.SetTrigger("upgrade");
            collectionPFX.transform.position = scratchy.transform.position;
            collectionPFX.SetActive(true);
            speaker.PlayOneShot (unlockSFX);

            scratchyDescText.SetActive(false);
            scratchyDescText1.SetActive(true);
            scratchyStatBubble1.SetActive(true);
            scratchyUpgradeCost.SetActive(false);
            scratchyUpgradeCost1.SetActive(true);
            scratchyUpgradeCurrentLevel = 1;
            PlayerPrefs.SetInt ("scratchyUpgradeLevel", scratchyUpgradeCurrentLevel);
            Resources.shells -= 150;
            AR_Manager.instance.displayShells.text = Resources.shells.ToString ();
        }
        else
        {
            notEnoughText.gameObject.SetActive (true);
        }
    }

    /// <summary>
    /// One tier costing 400 shells, saved under the bigMommaUpgradeLevel spelling that FixedUpdate
    /// reads.
    /// </summary>
    public void UpgradeBigMama()
    {
        if (bigmamaUpgradeCurrentLevel == 0 && Resources.shells >= 400)
        {
            animBigMama.SetTrigger("upgrade");
            collectionPFX.transform.position = bigmama.transform.position;
            collectionPFX.SetActive(true);
            speaker.PlayOneShot (unlockSFX);

            bigmamaDescText.SetActive(false);
            bigmamaDescText1.SetActive(true);
            bigmamaStatBubble1.SetActive(true);
            bigmamaUpgradeCost.SetActive(false);
            bigmamaUpgradeCost1.SetActive(true);
            bigmamaUpgradeCurrentLevel = 1;
            PlayerPrefs.SetInt ("bigMommaUpgradeLevel", bigmamaUpgradeCurrentLevel);
            Resources.shells -= 400;
            AR_Manager.instance.displayShells.text = Resources.shells.ToString ();
        }
        else
        {
            notEnoughText.gameObject.SetActive (true);
        }
    }

    /// <summary>
    /// One tier costing 600 shells. It uses animAxieGrow, not animAxie, which AxieScreenShake
    /// triggers.
    /// </summary>
    public void UpgradeAxie()
    {
        if (axieUpgradeCurrentLevel == 0 && Resources.shells >= 600)
        {
            animAxieGrow.SetTrigger("upgrade");
            collectionPFX.transform.position = axie.transform.position;
            collectionPFX.SetActive(true);
            speaker.PlayOneShot (unlockSFX);

            axieDescText.SetActive(false);
            axieDescText1.SetActive(true);
            axieStatBubble1.SetActive(true);
            axieUpgradeCost.SetActive(false);
            axieUpgradeCost1.SetActive(true);
            axieUpgradeCurrentLevel = 1;
            PlayerPrefs.SetInt ("axieUpgradeLevel", axieUpgradeCurrentLevel);
            Resources.shells -= 600;
            AR_Manager.instance.displayShells.text = Resources.shells.ToString ();
        }
        else
        {
            notEnoughText.gameObject.SetActive (true);
        }
    }

    /// <summary>
    /// One tier costing 600 shells. The particles appear at the timmy object.
    /// </summary>
    public void UpgradeTimmy()
    {
        if (timmyUpgradeCurrentLevel == 0 && Resources.shells >= 600)
        {
            animTimmy.SetTrigger("upgrade");
            collectionPFX.transform.position = timmy.transform.position;
            collectionPFX.SetActive(true);
            speaker.PlayOneShot(unlockSFX);

            timmyDescText.SetActive(false);
            timmyDescText1.SetActive(true);
            timmyStatBubble1.SetActive(true);
            timmyUpgradeCost.SetActive(false);
            timmyUpgradeCost1.SetActive(true);
            timmyUpgradeCurrentLevel = 1;
            PlayerPrefs.SetInt("timmyUpgradeLevel", timmyUpgradeCurrentLevel);
            Resources.shells -= 600;
            AR_Manager.instance.displayShells.text = Resources.shells.ToString();
        }
        else
        {
            notEnoughText.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// One tier costing 250 shells. collectionPFX is not moved here, so it appears wherever the
    /// last caller placed it.
    /// </summary>
    public void UpgradeFood()
    {
        if (foodUpgradeCurrentLevel == 0 && Resources.shells >= 250)
        {
            collectionPFX.SetActive(true);
            speaker.PlayOneShot (unlockSFX);
            foodUpgradeCost.SetActive(false);
            foodUpgradeCost1.SetActive(true);
            foodUpgradeCurrentLevel = 1;
            foodUPImage1.SetActive (false);
            foodUPImage2.SetActive (true);
            PlayerPrefs.SetInt ("foodUpgradeLevel", foodUpgradeCurrentLevel);
            Resources.shells -= 250;
            AR_Manager.instance.displayShells.text = Resources.shells.ToString ();
        }
        else
        {
            notEnoughText.gameObject.SetActive (true);
        }
    }

    /// <summary>
    /// One tier costing 150 shells. It swaps the cost label only.
    /// </summary>
    public void UpgradeFoodCap()
    {
        if (foodCapUpgradeCurrentLevel == 0 && Resources.shells >= 150)
        {
            collectionPFX.SetActive(true);
            speaker.PlayOneShot (unlockSFX);
            foodCapUpgradeCost.SetActive(false);
            foodCapUpgradeCost1.SetActive(true);
            foodCapUpgradeCurrentLevel = 1;
            PlayerPrefs.SetInt ("foodCapUpgradeLevel", foodCapUpgradeCurrentLevel);
            Resources.shells -= 150;
            AR_Manager.instance.displayShells.text = Resources.shells.ToString ();
        }
        else
        {
            notEnoughText.gameObject.SetActive (true);
        }
    }

    /// <summary>
    /// One tier costing 150 shells. The tier is saved under popCapUpgradeLevel.
    /// </summary>
    public void UpgradePopCap()
    {
        if (popCapUpgradeCurrentLevel == 0 && Resources.shells >= 150)
        {
            collectionPFX.SetActive(true);
            speaker.PlayOneShot (unlockSFX);
            popCapUpgradeCost.SetActive(false);
            popCapUpgradeCost1.SetActive(true);
            popCapUpgradeCurrentLevel = 1;
            PlayerPrefs.SetInt ("popCapUpgradeLevel", popCapUpgradeCurrentLevel);
            Resources.shells -= 150;
            AR_Manager.instance.displayShells.text = Resources.shells.ToString ();
        }
        else
        {
            notEnoughText.gameObject.SetActive (true);
        }
    }

    /// <summary>
    /// One tier costing 200 shells. This one stays separate from the attack panel code, which only
    /// opens and closes attackUPMenu.
    /// </summary>
    public void UpgradeDamage()
    {
        if (damageUpgradeCurrentLevel == 0 && Resources.shells >= 200)
        {
            collectionPFX.SetActive(true);
            speaker.PlayOneShot (unlockSFX);
            damageUpgradeCost.SetActive(false);
            damageUpgradeCost1.SetActive(true);
            damageUpgradeCurrentLevel = 1;
            PlayerPrefs.SetInt ("damageUpgradeLevel", damageUpgradeCurrentLevel);
            Resources.shells -= 200;
            AR_Manager.instance.displayShells.text = Resources.shells.ToString ();
        }
        else
        {
            notEnoughText.gameObject.SetActive (true);
        }
    }

    /// <summary>
    /// The 100 shells are taken at once, but scratchyUnlocked becomes 1 only when
    /// ScratchyScreenShake resumes after its half-second wait.
    /// </summary>
    public void UnlockScratchy()
    {
        if (Resources.shells >= 100)
        {
            speaker.PlayOneShot (unlockSFX);
            // The string form looks the coroutine up by name at run time, so renaming
            // ScratchyScreenShake without updating this string stops the unlock without a compile
            // error.
            StartCoroutine ("ScratchyScreenShake");
            Resources.shells -= 100;
            AR_Manager.instance.displayShells.text = Resources.shells.ToString ();
        }
        else
        {
            notEnoughText.gameObject.SetActive (true);
        }
    }

    /// <summary>
    /// Costs 150 shells. The unlock itself is finished by SeabiscuitScreenShake.
    /// </summary>
    public void UnlockSeabiscuit()
    {
        if (Resources.shells >= 150)
        {
            speaker.PlayOneShot (unlockSFX);
            StartCoroutine ("SeabiscuitScreenShake");
            Resources.shells -= 150;
            AR_Manager.instance.displayShells.text = Resources.shells.ToString ();
        }
        else
        {
            notEnoughText.gameObject.SetActive (true);
        }
    }

    /// <summary>
    /// Costs 350 shells. BigMamaScreenShake opens the rock and sets the flag.
    /// </summary>
    public void UnlockBigMama()
    {
        if (Resources.shells >= 350)
        {
            speaker.PlayOneShot (unlockSFX);
            StartCoroutine ("BigMamaScreenShake");
            Resources.shells -= 350;
            AR_Manager.instance.displayShells.text = Resources.shells.ToString ();
        }
        else
        {
            notEnoughText.gameObject.SetActive (true);
        }
    }

    /// <summary>
    /// Costs 10 shells. For example, 10 shells pass the &gt;= check and leave 0.
    /// </summary>
    public void UnlockLeo()
    {
        if (Resources.shells >= 10)
        {
            speaker.PlayOneShot (unlockSFX);
            StartCoroutine ("LeoScreenShake");
            Resources.shells -= 10;
            AR_Manager.instance.displayShells.text = Resources.shells.ToString ();
        }
        else
        {
            notEnoughText.gameObject.SetActive (true);
        }
    }

    public void UnlockEugene()
    {
        if(Resources.shells >= 25)
        {
            speaker.PlayOneShot(unlockSFX);
            // Passes the enumerator directly instead of a name string, so a rename here is checked
            // by the compiler.
            StartCoroutine(EugeneScreenShake());
            Resources.shells -= 25;
            AR_Manager.instance.displayShells.text = Resources.shells.ToString();
        }
        else
        {
            notEnoughText.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Costs 500 shells. AxieScreenShake plays the reveal.
    /// </summary>
    public void UnlockAxie()
    {
        if (Resources.shells >= 500)
        {
            speaker.PlayOneShot (unlockSFX);
            StartCoroutine ("AxieScreenShake");
            Resources.shells -= 500;
            AR_Manager.instance.displayShells.text = Resources.shells.ToString ();
        }
        else
        {
            notEnoughText.gameObject.SetActive (true);
        }
    }

    public void UnlockWedgie()
    {
        // Costs 50 shells.
        if (Resources.shells >= 50)
        {
            // Unlike the pet unlocks, the skin flag is set and saved right away with no coroutine.
            // The next FixedUpdate therefore reads 1 back and keeps the model and tick button
            // shown.
            clownfishUnlocked = 1;
            PlayerPrefs.SetInt("goldfishSkinClown", clownfishUnlocked);
            speaker.PlayOneShot(unlockSFX); 
            collectionPFX.SetActive(true);
            clownfish.SetActive(true);
            clownfishNo.gameObject.SetActive(false);
            clownfishYes.gameObject.SetActive(true);
            Resources.shells -= 50;
            AR_Manager.instance.displayShells.text = Resources.shells.ToString();
            wedgeTicked.gameObject.SetActive(true);
            wedgeUnlockButton.gameObject.SetActive(false);
        }
        else
        {
            notEnoughText.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Costs 300 shells. Like UnlockWedgie, it saves sharkSkinTiger at once, and FixedUpdate then
    /// keeps the cheddar model and tick button visible.
    /// </summary>
    public void UnlockCheddar()
    {
        if (Resources.shells >= 300)
        {
            cheddarUnlocked = 1;
            PlayerPrefs.SetInt("sharkSkinTiger", cheddarUnlocked);
            speaker.PlayOneShot(unlockSFX);
            collectionPFX.SetActive(true);
            cheddar.SetActive(true);
            cheddarNo.gameObject.SetActive(false);
            cheddarYes.gameObject.SetActive(true);
            Resources.shells -= 300;
            AR_Manager.instance.displayShells.text = Resources.shells.ToString();
            cheddarTicked.gameObject.SetActive(true);
            cheddarUnlockButton.gameObject.SetActive(false);
        }
        else
        {
            notEnoughText.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Costs 50 shells.
    /// </summary>
    public void UnlockClambell()
    {
        // The flag is set later by ClambellScreenShake, after the clam animation.
        if (Resources.shells >= 50)
        {
            speaker.PlayOneShot(unlockSFX);
            StartCoroutine("ClambellScreenShake");
            Resources.shells -= 50;
            AR_Manager.instance.displayShells.text = Resources.shells.ToString();
        }
        else
        {
            notEnoughText.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Shows mainCam, the floor and the background again, and restores the button that opens the
    /// shop.
    /// </summary>
    public void TurnOffAR()
    {
        AR = false;
        ARCam.gameObject.SetActive(false);
        mainCam.gameObject.SetActive(true);
        onAR.gameObject.SetActive(true);
        offAR.gameObject.SetActive(false);
        openUPMenu.gameObject.SetActive(true);

        floor.SetActive(true);
        background.SetActive(true);
        speaker.PlayOneShot(closeSFX);
    }

    public void TurnOnAR()
    {
        // Shows ARCam instead of mainCam and hides the background, the floor and both shop buttons
        // while AR is on.
        AR = true;
        mainCam.gameObject.SetActive(false);
        ARCam.gameObject.SetActive(true);
        onAR.gameObject.SetActive(false);
        offAR.gameObject.SetActive(true);
        openUPMenu.gameObject.SetActive(false);
        closeUPMenu.gameObject.SetActive(false);

        background.SetActive(false);
        floor.SetActive(false);
        speaker.PlayOneShot(openSFX);
    }

    /// <summary>
    /// One of three tabs. Each tab shows its own "open" button and panel and shows the "hide"
    /// buttons of the other two, so exactly one panel is visible afterwards. This tab also
    /// reactivates the background.
    /// </summary>
    public void ShowPetMenu()
    {
        petHide.gameObject.SetActive(false);
        petOpen.gameObject.SetActive(true);
        fishOpen.gameObject.SetActive(false);
        fishHide.gameObject.SetActive(true);
        upgradeOpen.gameObject.SetActive(false);
        upgradeHide.gameObject.SetActive(true);

        fishUPMenu.gameObject.SetActive(false);
        petUPMenu.gameObject.SetActive(true);
        upgradeUPMenu.gameObject.SetActive(false);
        background.SetActive(true);
        speaker.PlayOneShot(openSFX);
       
    }

    /// <summary>
    /// Shows the fish panel. Unlike ShowPetMenu, it leaves the background as it was.
    /// </summary>
    public void ShowFishMenu()
    {
        petHide.gameObject.SetActive(true);
        petOpen.gameObject.SetActive(false);
        fishOpen.gameObject.SetActive(true);
        fishHide.gameObject.SetActive(false);
        upgradeOpen.gameObject.SetActive(false);
        upgradeHide.gameObject.SetActive(true);

        fishUPMenu.gameObject.SetActive(true);
        petUPMenu.gameObject.SetActive(false);
        upgradeUPMenu.gameObject.SetActive(false);
        speaker.PlayOneShot(openSFX);
    }

    /// <summary>
    /// Shows the upgrade panel and its open button, and hides the other two panels.
    /// </summary>
    public void ShowWeaponMenu()
    {
        petHide.gameObject.SetActive(true);
        petOpen.gameObject.SetActive(false);
        fishOpen.gameObject.SetActive(false);
        fishHide.gameObject.SetActive(true);
        upgradeOpen.gameObject.SetActive(true);
        upgradeHide.gameObject.SetActive(false);

        fishUPMenu.gameObject.SetActive(false);
        petUPMenu.gameObject.SetActive(false);
        upgradeUPMenu.gameObject.SetActive(true);
        speaker.PlayOneShot(openSFX);
    }

    IEnumerator ScratchyScreenShake ()
    {
        // The loop body runs at most once: it sets the flag to 1 before the condition is checked
        // again. If the pet is already unlocked when the coroutine starts, nothing happens.
        while (scratchyUnlocked == 0)
        {
            defensePFX.SetActive(true);
            scratchyLockedMenu.SetActive(false);
            blackScratchy.SetActive(false);
            // During this wait, FixedUpdate keeps reloading scratchyUnlocked from PlayerPrefs,
            // which still holds 0, so the field stays 0 until the next line.
            yield return new WaitForSeconds(0.5f);
            // The field and its key are written with no yield in between. This means FixedUpdate
            // cannot revert the field to the stored 0.
            scratchyUnlocked = 1;
            speaker.PlayOneShot(newPetSFX);
            PlayerPrefs.SetInt ("scratchyActive", scratchyUnlocked);
            yayScratchy.gameObject.SetActive(true);
            ScratchyBehaviour.instance.scratchyTrue = true;
            // Waits one frame. The loop condition then sees 1 and ends.
            yield return null;
        }
        yield return null;
    }

    IEnumerator SeabiscuitScreenShake ()
    {
        while (seabiscuitUnlocked == 0)
        {

            supportPFX.transform.position = blackSeabiscuit.transform.position;
            supportPFX.SetActive(true);
            seabiscuitLockedMenu.SetActive(false);
            blackSeabiscuit.SetActive(false);
            yield return new WaitForSeconds(0.5f);
            seabiscuitUnlocked = 1;
            speaker.PlayOneShot(newPetSFX);
            PlayerPrefs.SetInt ("seabiscuitActive", seabiscuitUnlocked);
            yaySeabiscuit.gameObject.SetActive(true);
            // Sets touched rather than seabiscuitTrue. OpenSeabiscuitUpgradeMenu's unlocked branch
            // sets seabiscuitTrue.
            SeabiscuitBehaviour.instance.touched = true;
            yield return null;
        }
        yield return null;
    }

    IEnumerator BigMamaScreenShake ()
    {
        while (bigmamaUnlocked == 0)
        {
            // Plays the rock's "open" animation. blackBigmama is not hidden here, and FixedUpdate
            // does not hide it either.
            animRock.SetTrigger("open");
            supportPFX.transform.position = blackBigmama.transform.position;
            supportPFX.SetActive(true);
            bigmamaLockedMenu.SetActive(false);
            yield return new WaitForSeconds(0.5f);
            bigmamaUnlocked = 1;
            speaker.PlayOneShot(newPetSFX);
            PlayerPrefs.SetInt ("bigMommaActive", bigmamaUnlocked);
            yayBigmama.gameObject.SetActive(true);
            BigMamaBehaviour.instance.bigmamaTrue = true;
            yield return null;
        }
            yield return null;
    }

    IEnumerator LeoScreenShake()
    {
        while (leoUnlocked == 0)
        {
            collectionPFX.transform.position = blackLeo.transform.position;
            collectionPFX.SetActive(true);
            leoLockedMenu.SetActive(false);
            blackLeo.SetActive(false);
            yield return new WaitForSeconds(0.5f);
            leoUnlocked = 1;
            PlayerPrefs.SetInt("leoActive", leoUnlocked);
            // Swaps the green pipe for the normal one as part of Leo's reveal.
            normalPipe.SetActive(true);
            greenPipe.SetActive(false);
            leo.SetActive(true);
            LeoBehaviour.instance.leoTrue = true;
            yayLeo.gameObject.SetActive(true);
            speaker.PlayOneShot(newPetSFX);
            yield return null;
        }
        yield return null;
    }

    /// <summary>
    /// Axie's reveal plays two sounds at once and triggers the sing animation.
    /// </summary>
    IEnumerator AxieScreenShake()
    {
        // Uses the shared incomePFX, which ClambellScreenShake also moves and shows.
        while (axieUnlocked == 0)
        {
            incomePFX.transform.position = blackAxie.transform.position;
            incomePFX.SetActive(true);
            axieLockedMenu.SetActive(false);
            blackAxie.SetActive(false);
            yield return new WaitForSeconds(0.5f);
            axieUnlocked = 1;
            PlayerPrefs.SetInt("axieActive", axieUnlocked);
            axie.SetActive(true);
            yayAxie.gameObject.SetActive(true);
            speaker.PlayOneShot(newPetSFX);
            speaker.PlayOneShot(axieSingSFX);
            AxieBehaviour.instance.axieTrue = true;
            animAxie.SetTrigger("sing");
            yield return null;
        }
        yield return null;
    }

    IEnumerator EugeneScreenShake()
    {
        while (eugeneUnlocked == 0)
        {
            // The chest animation starts before the wait. After the wait, the closed chest is
            // replaced by the open one and Eugene appears.
            anim.SetTrigger("unlock");
            collectionPFX.transform.position = blackEugene.transform.position;
            collectionPFX.SetActive(true);
            eugeneLockedMenu.SetActive(false);
            yield return new WaitForSeconds(0.5f);
            eugeneUnlocked = 1;
            PlayerPrefs.SetInt("eugeneActive", eugeneUnlocked);
            openChest.SetActive(true);
            closeChest.SetActive(false);
            eugene.SetActive(true);
            EugeneBehaviour.instance.eugeneTrue = true;
            yayEugene.gameObject.SetActive(true);
            speaker.PlayOneShot(newPetSFX);
            yield return null;
        }
        yield return null;
    }

    IEnumerator ClambellScreenShake()
    {
        while (clambellUnlocked == 0)
        {
            // Unlike the other reveals, this waits after the clam animation and before moving and
            // showing the particles. The clambell model itself is then shown by FixedUpdate once
            // the saved flag is read back.
            animClam.SetTrigger("unlock");
            yield return new WaitForSeconds(0.5f);
            incomePFX.transform.position = blackClambell.transform.position;
            incomePFX.SetActive(true);
            clambellLockedMenu.SetActive(false);
            clambellUnlocked = 1;
            PlayerPrefs.SetInt("clambellActive", clambellUnlocked);
            yayClambell.gameObject.SetActive(true);
            speaker.PlayOneShot(newPetSFX);
            yield return null;
        }
        yield return null;
    }
}
