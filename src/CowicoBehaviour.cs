/*
 * Moves a creature each physics step according to public boolean state flags: a food chase, a
 * greeting toward the camera, a ball chase, and a random wander when no flag is set. FixedUpdate
 * reads the flags and builds a target point for each active one. It hands that point to nextMove
 * and eases the goldfish transform's rotation toward a separate looker transform that is aimed
 * first. The wander coroutine started in Awake keeps refreshing the random wander target in the
 * background. Several flag blocks can run in the same step, each calling nextMove in turn, and
 * UpgradeManager's AR flag picks which food and greeting targets are used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CowicoBehaviour : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the most recently awakened instance, giving other scripts static access to
    /// its flags.
    /// </summary>
    public static CowicoBehaviour instance;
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
    /// Random wander destination, replaced by wander() every few seconds and followed only when no
    /// state flag is set.
    /// </summary>
    private Vector3 goTo;
    /// <summary>
    /// SmoothDamp's running velocity, kept across calls so motion eases continuously from one step
    /// to the next.
    /// </summary>
    private Vector3 velocity;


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

    public GameObject killBall;
   

    //You can adjust these fields to determine how far you want the creature to move
    public float xPosMin;
    public float xPosMax;
    public float yPosMin;
    public float yPosMax;
    public float zPosMin;
    public float zPosMax;
    /// <summary>
    /// Reference time for the interpolation percentages in FixedUpdate; Awake sets it to 1, so each
    /// percentage grows from Time.time minus 1.
    /// </summary>
    public float startTime;
    public float hunger;

    /// <summary>
    /// Resets the state flags and hunger before the first frame, so the creature begins in the
    /// wander branch of FixedUpdate.
    /// </summary>
    private void Awake()
    {
        startTime = 1;
        goldfishTrue = false;
        touched = false;
        hunger = 0;
        instance = this;
        hello = false;
        findBall = false;
        findFood = false;
        
        StartCoroutine(wander());
    
    }

    void FixedUpdate()
    {
        if(findFood == true && UpgradeManager.instance.AR == false)
        {
            // Example: with startTime 1 and Time.time 2.5, 1.5 seconds have passed and the
            // percentage is 0.5; Slerp clamps it, so from Time.time 4 onward the point sits on the
            // food.
            var timeSinceStarted = Time.time - startTime;
            var percentageComplete = timeSinceStarted / 3;
            // Slerp sweeps from the first move target to the food along an arc, so the creature
            // curves in rather than heading straight.
            Vector3 firstPos = Vector3.Slerp(firstMoveTarget.transform.position, food.transform.position, percentageComplete);
            looker.LookAt(firstPos);
            nextMove(firstPos);
         
            // A factor of 0.05 closes five percent of the remaining angle each step, turning the
            // body gradually toward where looker faces.
            goldfish.rotation = Quaternion.Lerp(goldfish.rotation, looker.rotation, 0.05f);
        }

         // Same chase as above, but aimed at the AR food object when AR mode is on.
         if (findFood && UpgradeManager.instance.AR == true)
        {
            var timeSinceStarted = Time.time - startTime;
            var percentageComplete = timeSinceStarted / 3;
            Vector3 firstPos = Vector3.Slerp(firstMoveTarget.transform.position, arFood.transform.position, percentageComplete);
            looker.LookAt(firstPos);
            nextMove(firstPos);
         

            goldfish.rotation = Quaternion.Lerp(goldfish.rotation, looker.rotation, 0.05f);
        }
        //if player finds the creature, it will kinda jump and say hi (basically looks at player and lerps forward a little)
        if(goldfishTrue == true)
        {
            // The lerp starts from the creature's own position, so once a second has passed since
            // startTime the clamped factor of 1 sends it straight at lookAtTarget.
            var timeSinceStarted = Time.time - startTime;
            var percentageComplete = timeSinceStarted / 1f;
 
            looker.LookAt(goldfishCam);
            Vector3 firstPos = Vector3.Lerp(goldfish.transform.position, lookAtTarget.transform.position, percentageComplete);
            nextMove(firstPos);
           
            goldfish.rotation = Quaternion.Lerp(goldfish.rotation, looker.rotation, 0.05f);
        }

        // The greeting swims toward the first move target while facing the main camera, and keeps
        // killBall active while hello stays set.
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


        if (findBall == true)
        {
           
            var timeSinceStarted = Time.time - startTime;
            var percentageComplete = timeSinceStarted / 1f;
            looker.LookAt(ball.transform);
            Vector3 ballpos = Vector3.Lerp(goldfish.transform.position, ball.transform.position, percentageComplete);
            nextMove(ballpos);
            
            goldfish.rotation = Quaternion.Lerp(goldfish.rotation, looker.rotation, 0.05f);
            // This block runs after the greeting blocks, so chasing the ball hides killBall even
            // when hello is set in the same step.
            killBall.SetActive(false);
        }
        else if( goldfishTrue == false && findFood == false && eat == false && hello == false && findBall == false)
        {
            // Reached only when every flag is clear; it also overwrites moveSpeed with 12 on each
            // such step, replacing any inspector value.
            moveSpeed = 12;
            nextMove(goTo);
            looker.LookAt(goTo);
            goldfish.rotation = Quaternion.Lerp(goldfish.rotation, looker.rotation, 0.05f);
        }


        if (touched == true)
        {
            // While touched is set, the camera is pinned to the world origin each step and turned
            // to face the creature.
            mainCam.transform.position = new Vector3(0, 0, 0);
            mainCam.transform.LookAt(goldfish);
        }
        
    }
    

    

    //The creature will move towards the given target
    void nextMove(Vector3 moveTarget)
    {
        // Inside FixedUpdate Time.deltaTime is the fixed step, so moveSpeed 12 at the default 0.02
        // s step gives a 0.24 s smoothing time; this moves the script's own transform.
        transform.position = Vector3.SmoothDamp(transform.position, moveTarget, ref velocity, moveSpeed * Time.deltaTime);
    }

    //normal animal wander, telling it to look at certain randomized spot between ranges of positionsm
    //meanwhile the character moves foward to the point
    IEnumerator wander()
    {
        // Runs for the life of the object; yielding on each pass keeps it from blocking the frame.
        while(true)
        {
           
            // While food is being chased the target is left as is, and the loop just waits a
            // frame.
            if(findFood == false)
            {
                print("test");
                // Float Range includes both bounds, so the target falls anywhere inside the box
                // set by the six min and max fields.
                goTo = new Vector3(UnityEngine.Random.Range(xPosMin, xPosMax), UnityEngine.Random.Range(yPosMin,yPosMax), UnityEngine.Random.Range(zPosMin,zPosMax));
                // The integer overload excludes the upper bound, so the wait is 2, 3 or 4 whole
                // seconds.
                yield return new WaitForSeconds(UnityEngine.Random.Range(2,5));
            }
            yield return null;
            
              
        }
    }

    /// <summary>
    /// After five seconds it plays the shell sound through UpgradeManager's speaker and shows the
    /// shell at the goldfish transform's position.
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
