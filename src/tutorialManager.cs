/*
 * Drives the tutorial as a chain of coroutines. Each tutorialPause run picks a step from
 * lineCount, waits for that step's condition, then calls nextLine. nextLine shows the next guide
 * line, advances lineCount and starts a fresh tutorialPause. The conditions are public flags and
 * counters, set by Update and by the public callbacks, which other objects or UI events invoke.
 * Steps also switch objects on and send them messages. The run ends through endSequence after the
 * last line, or when the goldfish count reaches zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GoogleARCore;
using UnityEngine.SceneManagement;

// Runs the tutorial sequence, stepping through the guide's messages and waiting on the player's actions
public class tutorialManager : MonoBehaviour
{
    [Header("Unity Setup Files")]
    [Header("Attributes")]
    public Transform goldfish;
    public Transform caliMari;
    public Transform scratchy;
    public Transform endGame;
    public Transform[] goldfishArray;


    /// <summary>
    /// Gate flags polled by tutorialPause: ready is set by a tap in Update, the others by the
    /// callbacks below. A step clears its flag before waiting on it, so a leftover true does not
    /// skip the wait.
    /// </summary>
    public bool ready;
    public bool exReady;
    public bool fishBuy;
    public bool scratchyEnter;
    public bool alarmReady;
    public bool caliDead;

    public Text nuggetText;
    public Animator storeAnim;
    /// <summary>
    /// Shown in order by nextLine, indexed by lineCount. With 14 entries the last index is 13, and
    /// step 14 ends the tutorial without reading the array.
    /// </summary>
    private readonly string[] nuggetLines = new string[14] {
        "Hi, I'm Nugget! I'm going to be your guide as you learn how to play Tap Tap Fishy Go.",
        "This goldfish is a friend of mine, do try to take care of him. When he gets hungry he starts to lose his colour. ",
        "Tap the screen to drop food.",
        "Keep feeding your fish to keep them alive.",
        "Oh look, you have fed him so much he has grown!",
        "When your goldfish grow bigger they will begin to drop coins for you to collect, collect the dropped coins to earn more cash.",
        "Now you have earnt enough to buy another goldfish at the store",
        "Now he has a friend to play with. The more goldfish you have the faster you can earn coins.",
        "Oh no, sounds like Cali Mari is out hunting for more fish to serve up at his restaurant.",
        "Look! Scratchy has come to help fight off Cali Mari! Scratchy is a pet who will help fight off enemies.",
        "Tap on Cali Mari to damage him and scare him off",
        "Most enemies can be dealt with simply by attacking them, some others will require specific strategies to defeat.",
        "You can upgrade your weapon as well as your fish and future pets in the Virtual Fishtank. ",
        "Well, it looks like I have nothing left to teach you. Good luck and I'll see you soon!"
    };
    /// <summary>
    /// Current step: it chooses both the tutorialPause case and the line nextLine shows. nextPhase
    /// also raises it.
    /// </summary>
    public int lineCount;
    public int coinCount;
    /// <summary>
    /// Starts at 1 for the starting fish; PurchaseGoldfish raises it and goldfishDead lowers it.
    /// </summary>
    private int goldfishCount;

    // Object references
    public GameObject tapContinue;
    public GameObject store;
    public GameObject bg;
    public GameObject fadeIn;
    public GameObject fadeOut;
    private AudioSource alarm;
    public GameObject fader;

    // Start is called before the first frame update
    void Start()
    {
        alarm = GetComponent<AudioSource>();
        lineCount = 0;
        goldfishCount = 1;
        coinCount = 0;
        scratchyEnter = false;
        // Step 0 calls nextLine at once, so the first line appears, and step 1 runs up to its
        // first wait, all within this Start call.
        StartCoroutine(tutorialPause());
    }

    void Update()
    {
        // Continue tutorial messages
        if (Input.GetButtonDown("Fire1") && !ready)
        {
            // Only a fresh press while ready is false sets it. Steps clear it again before
            // waiting, so one tap advances one step.
            ready = true;
        } // if
    } // func

    // Messages appear each time tap to continue message box is clicked, see func tutorialPause switch statement 
    private void nextLine()
    {
        // Reads before incrementing: with lineCount 3, line index 3 is shown and the new
        // tutorialPause handles step 4.
        nuggetText.text = nuggetLines[lineCount];
        lineCount++;

        // Reset checker object 
        ready = false;
        // Hide tap continue text
        tapContinue.SetActive(false);

        // Each step chains into a new tutorialPause here; the calling coroutine then reaches its
        // final yield and ends.
        StartCoroutine(tutorialPause());
    } // func

    // Pauses the tutorial until a certain condition has been met, based on a lineCount counter
    private IEnumerator tutorialPause()
    {
        switch (lineCount)
        {
            case 0:
                nextLine();
                break;
            
            case 1:
                // ready is cleared before the 2-second wait, so a tap made during the wait already
                // satisfies the WaitUntil below.
                ready = false;
                fadeIn.SetActive(false);
                yield return new WaitForSeconds(2);
                tapContinue.SetActive(true);
                yield return new WaitUntil(() => (ready == true));
                nextLine();
                break;

            case 2:
                ready = false;
                yield return new WaitForSeconds(2);
                tapContinue.SetActive(true);
                yield return new WaitUntil(() => (ready == true));
                // Call the goldfish to get hungry first
                goldfish.SendMessage("getHungry");
                // SendMessage calls the named method on the target object's scripts; the
                // background gets dropOn here and dropOff in step 5.
                bg.SendMessage("dropOn");
                exReady = false;
                nextLine();
                break;

            case 3:

                exReady = false;
                yield return new WaitForSeconds(2);
                // Steps 3 and 4 advance only when another object calls externalReady, with no tap
                // prompt.
                yield return new WaitUntil(() => (exReady == true));
                nextLine();
                break;

            case 4:
                exReady = false;
                yield return new WaitForSeconds(2);
                yield return new WaitUntil(() => (exReady == true));
                nextLine();
                break;

            case 5:
                // Call the goldfish to get smaller
                goldfish.SendMessage("dropChange");
                bg.SendMessage("dropOff");
                yield return new WaitForSeconds(2);
                tapContinue.SetActive(true);
                // Here ready is cleared after the wait, so only taps made once the prompt shows
                // count.
                ready = false;
                yield return new WaitUntil(() => (ready == true));
                nextLine();
                break;

            case 6:
                // coinCollect increments coinCount at any time, so coins collected before this
                // step also count toward the two.
                yield return new WaitUntil(() => (coinCount >= 2));
                coinCount = 0;
                goldfish.SendMessage("dropChange");
                nextLine();
                break;

            case 7:
                yield return new WaitForSeconds(2);
                fishBuy = false;
                // Set by PurchaseGoldfish when it activates a fish.
                yield return new WaitUntil(() => (fishBuy == true));
                nextLine();
                break;

            case 8:
                yield return new WaitForSeconds(2);
                tapContinue.SetActive(true);
                ready = false;
                yield return new WaitUntil(() => (ready == true));
                nextLine();
                break;

            case 9:
                // alarm is the AudioSource on this object, fetched in Start.
                alarm.Play();
                yield return new WaitForSeconds(2);
                tapContinue.SetActive(true);
                ready = false;
                ready = false;
                yield return new WaitUntil(() => (ready == true));
                nextLine();
                break;

            case 10:
                scratchyEnter = false;
                scratchy.gameObject.SetActive(true);
                // Scratchy is revealed, and this step waits for a scratchyReady call before
                // offering the tap prompt.
                yield return new WaitUntil(() => (scratchyEnter == true));
                ready = false;
                yield return new WaitForSeconds(1);
                tapContinue.SetActive(true);
                yield return new WaitUntil(() => (ready == true));
                nextLine();
                break;

            case 11:
                caliMari.gameObject.SetActive(true);
                caliDead = false;
                // Becomes true only through calidie.
                yield return new WaitUntil(() => (caliDead == true));
                nextLine();
                break;

            case 12:
                yield return new WaitForSeconds(2);
                tapContinue.SetActive(true);
                ready = false;
                yield return new WaitUntil(() => (ready == true));
                nextLine();
                break;

            case 13:
                yield return new WaitForSeconds(2);
                tapContinue.SetActive(true);
                ready = false;
                yield return new WaitUntil(() => (ready == true));
                nextLine();
                break;

            case 14:
                yield return new WaitForSeconds(2);
                tapContinue.SetActive(true);
                ready = false;
                yield return new WaitUntil(() => (ready == true));
                // End tutorial, bring to main menu
                endSequence();
                break;

        } // switch

        // Reached after the chosen case; the coroutine yields one frame and ends. A lineCount
        // above 14 matches no case, so the chain stops here.
        yield return null;
    } // func

    // Called when Cali Mari has been defeated
    public void calidie()
    {
        caliDead = true;
    } // func

    // Count alive goldfish and if they are all dead then end the game
    public void goldfishDead()
    {
        goldfishCount--;
        // Example: the count starts at 1, one purchase makes 2, and the second goldfishDead call
        // reaches 0 and ends the round. A count already below zero also ends it.
        if (goldfishCount <= 0)
        {
            endSequence();
        }
    } // func

    // End of round sequence
    private void endSequence()
    {
        fader.SetActive(true);

        // Starts the sceneFade coroutine by name, with 2 as its argument, on the fader's component
        // rather than on this one.
        fader.GetComponent<sceneFade>().StartCoroutine("fadeOutTrigger", 2);
    } // func

    // Restart button, fade out and restart
    public void restartGame()
    {
        fadeOut.SetActive(true);

        // Same pattern as endSequence, but on fadeOut and with argument 3.
        fadeOut.GetComponent<sceneFade>().StartCoroutine("fadeOutTrigger", 3);
    } // func

    // Close button, fade out and exit
    public void exitGame()
    {
        fader.SetActive(true);
        fader.GetComponent<sceneFade>().StartCoroutine("fadeOutTrigger", 2);
    } // func

    // These are all called when certain things happen, they keep track of whether requirements are being met to go to the next test
    public void scratchyReady()
    {
        scratchyEnter = true;
    } // func

    public void nextPhase()
    {
        // The step already waiting is unaffected; the raised value changes the line nextLine shows
        // next and the step it then starts.
        lineCount++;
    } // func

    public void externalReady()
    {
        exReady = true;
    } // func

    public void coinCollect()
    {
        coinCount++;
    } // func

    public void PurchaseGoldfish()
    {
        // Activates only the first inactive goldfish. If every entry is active, nothing changes
        // and fishBuy keeps its value.
        for (int i = 0; i < goldfishArray.Length; i++)
        {
            if (!goldfishArray[i].gameObject.activeSelf)
            {
                // The int Range excludes its maximum, so x is a whole number from -8 to 7. The
                // float Range gives y between -1.5 and 4.
                goldfishArray[i].position = new Vector3(Random.Range(-8, 8), Random.Range(4f, -1.5f), 0);
                goldfishArray[i].gameObject.SetActive(true);

                if (!fishBuy)
                {
                    fishBuy = true;
                }
                goldfishCount++;

                break;
            } // if
        } // for
    } // func
} // class
