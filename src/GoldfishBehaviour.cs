/*
 * Drives the goldfish each physics step from public state flags: a food chase, a greeting toward
 * the camera, a ball chase, and a random wander when no flag is set. A click starts the greeting
 * and opens the interaction menu, unless UpgradeManager's doNotTouch is set. foodManager later
 * clears hello and sets findFood to send the goldfish after the food. Its eat coroutine clears
 * findFood again, returning the fish to the random wander that wander() keeps choosing targets
 * for.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GoldfishBehaviour : MonoBehaviour
{
    /// <summary>
    /// Last awakened goldfish; foodManager sets its flags and hunger through this.
    /// </summary>
    public static GoldfishBehaviour instance;
    [Header("Setup Fields")]
    public bool findFood;
    [Header("Setup Fields")]
    public bool goldfishTrue;
    [Header("Setup Fields")]
    public bool eat;
    [Header("Setup Fields")]
    public bool touched;
     [Header("Setup Fields")]
    public bool hello;
     [Header("Setup Fields")]
    public bool findBall;

    /// <summary>
    /// Wander destination refreshed by wander(); followed only when every state flag is clear.
    /// </summary>
    private Vector3 goTo;


    public GameObject love;
    public GameObject shell;
    public GameObject ball;
    public GameObject food;
    public GameObject firstMoveObj;
    public GameObject arFood;

    public Transform lookAtTarget;
    public Transform foodTarget;
    public Transform firstMoveTarget;
    public Transform ARfirstMoveTarget;
    public Transform goldfish;
    public Transform goldfishCam;
    public Transform looker;
    public Animator anim;
    public Transform camPos;
    public GameObject mainCam;
    public GameObject interactMenu;

    [Header("Attributes")]
    public float moveSpeed;
    public float rotSpeed;
    public float findFoodSpeed;
   
   

    //You can adjust these fields to determine how far you want the goldfish to move
    public float xPosMin;
    public float xPosMax;
    public float yPosMin;
    public float yPosMax;
    public float zPosMin;
    public float zPosMax;
    /// <summary>
    /// Start of the interpolation clocks; with Awake's value of 1, at Time.time 2 the one-second
    /// lerps read 1 and the three-second Slerp reads about 0.33.
    /// </summary>
    public float startTime;
    /// <summary>
    /// Set to 1 by foodManager when the food touches the goldfish.
    /// </summary>
    public float hunger;

    public GameObject killBall;

    /// <summary>
    /// Clears the flags so the first steps fall into the wander branch until a click sets hello.
    /// </summary>
    private void Awake()
    {
        startTime = 1;
        goldfishTrue = false;
        hunger = 0;
        instance = this;
        hello = false;
        findBall = false;
        findFood = false;
        StartCoroutine(wander());
        touched = false;
    }

    void FixedUpdate()
    {
        if(findFood == true && UpgradeManager.instance.AR == false)
        {
            var timeSinceStarted = Time.time - startTime;
            // Divided by 3, so the arc from the first move target to the food takes three seconds
            // after startTime; Slerp clamps anything beyond.
            var percentageComplete = timeSinceStarted / 3;
            
            Vector3 firstPos = Vector3.Slerp(firstMoveTarget.transform.position, food.transform.position, percentageComplete);
            looker.LookAt(firstPos);
            nextMove(firstPos);

            // Turns the goldfish five percent of the remaining angle toward looker per step.
            goldfish.rotation = Quaternion.Lerp(goldfish.rotation, looker.rotation, 0.05f);
        }

        // AR counterpart aimed at arFood; only one of the two food blocks runs in a step, since
        // both test the same AR flag.
        if(findFood == true && UpgradeManager.instance.AR == true)
        {
            var timeSinceStarted = Time.time - startTime;
            var percentageComplete = timeSinceStarted / 3;
            
            Vector3 firstPos = Vector3.Slerp(firstMoveTarget.transform.position, arFood.transform.position, percentageComplete);
            looker.LookAt(firstPos);
            nextMove(firstPos);

            goldfish.rotation = Quaternion.Lerp(goldfish.rotation, looker.rotation, 0.05f);
        }
        //if player finds the goldfish, it will kinda jump and say hi (basically looks at player and lerps forward a little)
        if(goldfishTrue == true)
        {
            // The lerp starts from the goldfish's current position, so the factor sets how far it
            // jumps this step; after one second it is clamped to 1.
            var timeSinceStarted = Time.time - startTime;
            var percentageComplete = timeSinceStarted / 1f;
 
            looker.LookAt(goldfishCam);
            Vector3 firstPos = Vector3.Lerp(goldfish.transform.position, lookAtTarget.transform.position, percentageComplete);
            nextMove(firstPos);

            goldfish.rotation = Quaternion.Lerp(goldfish.rotation, looker.rotation, 0.05f);
        }


        
        // Set by the click handler below; the fish swims to the first move target facing the
        // camera and shows killBall.
        if(hello == true && UpgradeManager.instance.AR == false)
        {
            var timeSinceStarted = Time.time - startTime;
            var percentageComplete = timeSinceStarted / 1f;
            looker.LookAt(mainCam.transform);
            Vector3 firstPos = Vector3.Lerp(goldfish.transform.position, firstMoveTarget.transform.position, percentageComplete);
            nextMove(firstPos);
            
            goldfish.rotation = Quaternion.Lerp(goldfish.rotation, looker.rotation, 0.05f);
            killBall.SetActive(true);
        }

        // In AR mode the greeting uses ARfirstMoveTarget instead.
        if(hello == true && UpgradeManager.instance.AR == true)
        {
            var timeSinceStarted = Time.time - startTime;
            var percentageComplete = timeSinceStarted / 1f;
            looker.LookAt(mainCam.transform);
            Vector3 firstPos = Vector3.Lerp(goldfish.transform.position, ARfirstMoveTarget.transform.position, percentageComplete);
            nextMove(firstPos);
            
            goldfish.rotation = Quaternion.Lerp(goldfish.rotation, looker.rotation, 0.05f);
            killBall.SetActive(true);
        }



        if(findBall == true)
        {
            
            var timeSinceStarted = Time.time - startTime;
            var percentageComplete = timeSinceStarted / 1f;
            looker.LookAt(ball.transform);
            Vector3 ballpos = Vector3.Lerp(goldfish.transform.position, ball.transform.position, percentageComplete);
            nextMove(ballpos);
            
            goldfish.rotation = Quaternion.Lerp(goldfish.rotation, looker.rotation, 0.05f);
            // Runs after the greeting blocks, so a ball chase hides killBall even while hello is
            // still set.
            killBall.SetActive(false);
        }
        else if(goldfishTrue == false && findFood == false && eat == false && hello == false && findBall == false)
        {
            // Wander forces moveSpeed to 12 each step, overriding the inspector value.
            moveSpeed = 12;
            nextMove(goTo);
            looker.LookAt(goTo);
            goldfish.rotation = Quaternion.Lerp(goldfish.rotation, looker.rotation, 0.05f);
        }



         if(touched == true)
        {
            // While touched is set, the camera is held at the world origin and turned to face the
            // goldfish every step.
            mainCam.transform.position = new Vector3(0,0,0);
            mainCam.transform.LookAt(goldfish);
        }
        
    }
    

    void OnMouseDown()
    {
        if(UpgradeManager.instance.doNotTouch == false)
        {
            // Starts the greeting movement; foodManager clears hello again when food is chosen.
            hello = true;
            love.gameObject.SetActive(true);
            interactMenu.SetActive(true);
        }
    }

    //The goldfish will move towards the given target
    void nextMove(Vector3 moveTarget)
    {
        // A fresh zero velocity on each call means SmoothDamp starts from rest every step and
        // carries no momentum over.
        Vector3 velocity = Vector3.zero;
        // Inside FixedUpdate Time.deltaTime is the fixed step; moveSpeed 12 at the default 0.02 s
        // step gives a 0.24 s smoothing time.
        transform.position = Vector3.SmoothDamp(transform.position, moveTarget, ref velocity, moveSpeed * Time.deltaTime);
    }

    //the goldfish's normal animal wander, telling it to look at certain randomized spot between ranges of positionsm
    //it moves foward to the point
    IEnumerator wander()
    {
        while(true)
        {
            
            // While findFood is set, goTo is frozen and the loop waits a frame at a time.
            if(findFood == false)
            {
                print("test");
                goTo = new Vector3(UnityEngine.Random.Range(xPosMin, xPosMax), UnityEngine.Random.Range(yPosMin,yPosMax), UnityEngine.Random.Range(zPosMin,zPosMax));
                // The integer Range excludes 5, giving waits of 2, 3 or 4 seconds.
                yield return new WaitForSeconds(UnityEngine.Random.Range(2,5));
            }
            yield return null;
            
              
        }
    }

    /// <summary>
    /// Waits five seconds, then plays UpgradeManager's shell sound and shows the shell where the
    /// goldfish transform stands.
    /// </summary>
    IEnumerator poopShell()
    {
        yield return new WaitForSeconds(5);
        UpgradeManager.instance.speaker.PlayOneShot(UpgradeManager.instance.poopShellSFX);
        shell.transform.position = goldfish.transform.position;
        shell.SetActive(true);
        yield return null;
    }


}
