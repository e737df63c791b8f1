/*
 * Moves one creature each physics step toward a target picked by whichever mode flags are set
 * (finding food, facing its camera, greeting, chasing a ball, being touched), and otherwise toward
 * a random wander point. FixedUpdate reads the flags and calls nextMove for the position, then
 * eases the scratchy transform toward the rotation that the looker helper was just pointed with.
 * The wander coroutine started in Awake keeps refreshing goTo. OnMouseDown and outside scripts,
 * through the static instance, set the flags that switch the mode.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScratchyBehaviour : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts reach this component through it; if several exist, the one
    /// whose Awake ran last wins.
    /// </summary>
    public static ScratchyBehaviour instance;

    [Header("Setup Fields")]
    public bool findFood;
    [Header("Setup Fields")]
    public bool scratchyTrue;
    [Header("Setup Fields")]
    public bool touched;
    [Header("Setup Fields")]
    public bool hello;
    [Header("Setup Fields")]
    public bool findBall;
    /// <summary>
    /// Current wander point, rewritten by wander and used only by the idle branch of FixedUpdate.
    /// </summary>
    Vector3 goTo;
    Vector3 stop;
    public GameObject love;
    public GameObject ball;
    public GameObject food;
    public Transform lookAtTarget, foodTarget, firstMoveTarget, scratchy, scratchyCam, ARfirstMoveTarget, looker, camPos;
    public GameObject mainCam, interactMenu, killBall;

    [Header("Attributes")]
    public float moveSpeed;
    public float rotSpeed;
    public float findFoodSpeed;
    public float xPosMin;
    public float xPosMax;
    public float yPosMin;
    public float yPosMax;
    public float zPosMin;
    public float zPosMax;
    //state control
    public float startTime;


    void Awake()
    {
        // startTime stays 1, so every percentageComplete below counts from one second of game
        // time, not from when a mode began. Lerp and Slerp clamp t to 0..1, so before Time.time 1
        // the target is the start point, and after that it reaches the far point within the
        // divisor's seconds.
        startTime = 1;

        // A stored value of 1 starts the creature out of its camera-facing mode. Any other value,
        // including a missing key, which reads as 0, starts it in that mode.
        if (PlayerPrefs.GetInt("scratchyActive") == 1)
        {
            scratchyTrue = false;
        }
        
        else
        {
            scratchyTrue = true;
        }
        
        findBall = false;
        touched = false;
        stop = new Vector3(0, 0, 1);
        instance = this;
        findFood = false;
        StartCoroutine(wander());
    }

    void FixedUpdate()
    {
        if (findFood == true)
        {
            float timeSinceStarted = Time.time - startTime;
            // Divided by 3, so at Time.time 2.5 t is 0.5 and the Slerp point lies halfway along
            // the arc from firstMoveTarget to the food. From Time.time 4 it sits on the food.
            float percentageComplete = timeSinceStarted / 3;
            this.transform.LookAt(firstMoveTarget);
            Vector3 midTarget;
            midTarget = Vector3.Slerp(firstMoveTarget.transform.position, food.transform.position, percentageComplete);
            this.transform.LookAt(foodTarget);
            nextMove(midTarget);           
        }
        if (scratchyTrue == true)
        {
            float timeSinceStarted = Time.time - startTime;
            float percentageComplete = timeSinceStarted / 1;
            looker.LookAt(scratchyCam);
            // Example: at Time.time 1.5, t is 0.5 and the target is halfway between the current
            // position and lookAtTarget; from Time.time 2 it is lookAtTarget itself.
            Vector3 target = Vector3.Lerp(scratchy.transform.position, lookAtTarget.transform.position, percentageComplete);
            nextMove(target);
            // Each step turns 5% of the remaining angle toward the looker's rotation, so the turn
            // slows as it closes.
            scratchy.rotation = Quaternion.Lerp(scratchy.rotation, looker.rotation, .05f);          
        }
        // The AR flag from UpgradeManager picks which first-move point the greeting heads for; the
        // two blocks differ only in that target.
        if (hello == true && !UpgradeManager.instance.AR)
        {
            float timeSinceStarted = Time.time - startTime;
            float percentageComplete = timeSinceStarted / 1;
            looker.LookAt(mainCam.transform);
            Vector3 target = Vector3.Lerp(scratchy.transform.position, firstMoveTarget.transform.position, percentageComplete);
            nextMove(target);
            scratchy.rotation = Quaternion.Lerp(scratchy.rotation, looker.rotation, .05f);
            killBall.SetActive(true);

        }
        if (hello == true && UpgradeManager.instance.AR)
        {
            float timeSinceStarted = Time.time - startTime;
            float percentageComplete = timeSinceStarted / 1;
            looker.LookAt(mainCam.transform);
            Vector3 target = Vector3.Lerp(scratchy.transform.position, ARfirstMoveTarget.transform.position, percentageComplete);
            nextMove(target);
            scratchy.rotation = Quaternion.Lerp(scratchy.rotation, looker.rotation, .05f);
            killBall.SetActive(true);

        }
        if (findBall == true)
        {
            float timeSinceStarted = Time.time - startTime;
            float percentageComplete = timeSinceStarted / 1;
            looker.LookAt(ball.transform);
            Vector3 target = Vector3.Lerp(scratchy.transform.position, ball.transform.position, percentageComplete);
            nextMove(target);
            scratchy.rotation = Quaternion.Lerp(scratchy.rotation, looker.rotation, .05f);
            killBall.SetActive(false);
        }
        if (touched == true)
        {      
            // While touched, the main camera is pinned at the world origin and aimed at the
            // creature every step as it moves to camPos.
            mainCam.transform.position = Vector3.zero;
            mainCam.transform.LookAt(scratchy);
            float timeSinceStarted = Time.time - startTime;
            float percentageComplete = timeSinceStarted / 1;
            looker.LookAt(camPos);
            Vector3 target = Vector3.Lerp(scratchy.transform.position, camPos.transform.position, percentageComplete);
            nextMove(target);
            scratchy.rotation = Quaternion.Lerp(scratchy.rotation, looker.rotation, .05f);
        }
        else
        {
            // Idle wandering runs only when no mode flag is set.
            if (scratchyTrue == false && findFood == false && hello == false && findBall == false && touched == false)
            {
                // This writes over the Inspector value, so every mode entered after idling also
                // moves with a speed of 12.
                moveSpeed = 12;
                nextMove(goTo);
                looker.LookAt(goTo);
                scratchy.rotation = Quaternion.Lerp(scratchy.rotation, looker.rotation, .05f);
            }
               
        }
    }

    /// <summary>
    /// Needs a collider on this object. Unless UpgradeManager blocks touching, a click starts the
    /// greeting and shows the love object and the interaction menu.
    /// </summary>
    private void OnMouseDown()
    {
        if (!UpgradeManager.instance.doNotTouch)
        {
            hello = true;
            love.gameObject.SetActive(true);
            interactMenu.SetActive(true);
            
        }

    }

    private void nextMove(Vector3 moveTarget)
    {
        // Velocity starts at zero on every call, so no momentum carries between steps. Each step
        // is a fresh damped move with a smooth time of moveSpeed times the step length; at 12 and
        // a 0.02 s step that is 0.24 s.
        Vector3 velocity = Vector3.zero;
        this.transform.position = Vector3.SmoothDamp(transform.position, moveTarget, ref velocity, moveSpeed * Time.deltaTime);

    }

    /// <summary>
    /// Runs for the object's lifetime. While findFood is set, it only yields a frame at a time, so
    /// goTo stays put.
    /// </summary>
    IEnumerator wander()
    {
        while (true)
        {
            if (findFood == false)
            {
                print("test");
                goTo = new Vector3(Random.Range(xPosMin, xPosMax), Random.Range(yPosMin, yPosMax), Random.Range(zPosMin, zPosMax));
                // The integer overload of Random.Range excludes its maximum, so the pause is 2, 3
                // or 4 whole seconds.
                yield return new WaitForSeconds(Random.Range(2, 5));
            }
            
            yield return null;
        }
    }

}
