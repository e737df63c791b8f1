/*
 * Moves Eugene each physics step from public state flags: a food chase, a ball chase, carrying the
 * caught ball to a chest, a greeting, and a random wander. Awake sets eugeneTrue, so the greeting
 * block runs from the start and the wander branch stays off until that flag is cleared.
 * Eugene_ThrowBall sets and clears caught on collision. A click opens the interaction menu unless
 * UpgradeManager blocks touches. nextMove smooths every move with one shared velocity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EugeneBehaviour : MonoBehaviour
{
    /// <summary>
    /// Holds the last awakened instance; Eugene_ThrowBall and foodManager reach Eugene's flags and
    /// menu through it.
    /// </summary>
    public static EugeneBehaviour instance;
    [Header("Setup Fields")]
    public bool findFood;
    [Header("Setup Fields")]
    public bool eugeneTrue;
    [Header("Setup Fields")]
    public bool eat;
    [Header("Setup Fields")]
    public bool touched;
    [Header("Setup Fields")]
    public bool hello;
    [Header("Setup Fields")]
    public bool findBall;
    [Header("Setup Fields")]
    public bool caught;

    /// <summary>
    /// Random wander point chosen by wander() and used only when none of the checked flags is set.
    /// </summary>
    private Vector3 goTo;
    private Vector3 velocity;


    public GameObject love;
    public GameObject ball;
    public GameObject food;
    public GameObject firstMoveObj;

    public GameObject menuPos;

    //Eugene
    public Transform lookAtTarget;
    public Transform foodTarget;
    public Transform firstMoveTarget;
    public Transform eugene;
    public Transform eugeneCam;
    public Transform chest;
    public Transform looker;
    public GameObject mainCam;
    public GameObject interactMenu;
    
    //eugene's stats
    [Header("Attributes")]
    public float moveSpeed;
    public float rotSpeed;
    public float findFoodSpeed;

    //You can adjust these fields to determine how far you want Eugene to move
    public float xPosMin;
    public float xPosMax;
    public float yPosMin;
    public float yPosMax;
    public float zPosMin;
    public float zPosMax;
    public float startTime;

    private void Awake()
    {
        // Percentages in FixedUpdate are measured from this time, so at Time.time 1.5 the
        // one-second lerps are at 0.5.
        startTime = 1;
        instance = this;
        
       

        // Starting with eugeneTrue set keeps Eugene in the greeting movement rather than
        // wandering.
        eugeneTrue = true;
        findFood = false;
        StartCoroutine(wander());
        touched = false;
    }

    void FixedUpdate()
    {
        //When first find food state, show eugene waiting idle
        if(findFood == true)
        {
           
            var timeSinceStarted = Time.time - startTime;
            var percentageComplete = timeSinceStarted / 3;
            
            // The LookAt toward foodTarget below replaces this facing within the same step, so the
            // food target decides where Eugene points.
            transform.LookAt(firstMoveTarget);
            Vector3 firstPos = Vector3.Slerp(firstMoveTarget.transform.position, food.transform.position, percentageComplete);
            // Ensure the character is facing the target
            transform.LookAt(foodTarget);
            // With startTime 1 the three-second Slerp reaches the food at Time.time 4 and stays
            // there once clamped.
            nextMove(firstPos);
            
            
           
        }
        // Moves toward the ball; looker is not aimed here, so the body eases toward whatever way
        // looker already faces.
        if(findBall == true)
        {
         
            var timeSinceStarted = Time.time - startTime;
            var percentageComplete = timeSinceStarted / 1f;
            
            
            Vector3 firstPos = Vector3.Lerp(eugene.transform.position, ball.transform.position, percentageComplete);
            nextMove(firstPos);
            
            eugene.rotation = Quaternion.Lerp(eugene.rotation, looker.rotation, 0.05f);
        }

        // Set when the thrown ball hits Eugene, while Eugene_ThrowBall holds the ball at the nose
        // object; Eugene then heads for the chest.
        if(caught == true)
        {
         
            var timeSinceStarted = Time.time - startTime;
            var percentageComplete = timeSinceStarted / 1f;
            
            
            Vector3 firstPos = Vector3.Lerp(eugene.transform.position, chest.transform.position, percentageComplete);
            nextMove(firstPos);
            
            eugene.rotation = Quaternion.Lerp(eugene.rotation, looker.rotation, 0.05f);
        }
        //if player finds eugene, eugene will kinda jump and say hi (basically lerps forward a little)
        if(eugeneTrue == true)
        {
            var timeSinceStarted = Time.time - startTime;
            var percentageComplete = timeSinceStarted / 1f;
 
            Vector3 firstPos = Vector3.Lerp(eugene.transform.position, lookAtTarget.transform.position, percentageComplete);
            nextMove(firstPos);
            
            eugene.rotation = Quaternion.Lerp(eugene.rotation, looker.rotation, 0.05f);
        }
        else if(eugeneTrue == false && findFood == false && eat == false && findBall == false &&caught == false)
        {
            // Reached only when all five listed flags are false; it replaces moveSpeed with 20 on
            // each wander step.
            moveSpeed = 20;
            nextMove(goTo);
            eugene.rotation = Quaternion.Lerp(eugene.rotation, looker.rotation, 0.05f);
        }

       
        if(touched == true)
        {
            // Only the camera's facing follows Eugene here; its position is left alone.
            mainCam.transform.LookAt(eugene);
        }
        
    }
    

    void OnMouseDown()
    {
        // UpgradeManager's doNotTouch flag keeps the heart and the menu from appearing.
        if(UpgradeManager.instance.doNotTouch == false)
        {
            love.gameObject.SetActive(true);
            interactMenu.SetActive(true);
        }
    }

    //Eugene will move towards the given target
    void nextMove(Vector3 moveTarget)
    {
        // velocity is a field, so SmoothDamp keeps momentum between steps; Time.deltaTime inside
        // FixedUpdate is the fixed step.
        transform.position = Vector3.SmoothDamp(transform.position, moveTarget, ref velocity, moveSpeed * Time.deltaTime);
    }

    //eugene's normal animal wander, telling it to look at certain randomized spot between ranges of positionsm
    //eugene moves foward to the point
    IEnumerator wander()
    {
        while(true)
        {
            
            // Paused while food is chased, yielding one frame per pass so goTo stays fixed.
            if(findFood == false)
            {
                print("test");
                goTo = new Vector3(UnityEngine.Random.Range(xPosMin, xPosMax), UnityEngine.Random.Range(yPosMin,yPosMax), UnityEngine.Random.Range(zPosMin,zPosMax));
                // The integer Range excludes 7, giving a wait of 3 to 6 whole seconds.
                yield return new WaitForSeconds(UnityEngine.Random.Range(3,7));
            }
            yield return null;
            
              
        }
    }


}
