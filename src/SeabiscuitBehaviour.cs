/*
 * Drives one creature each physics step toward a target chosen by its mode flags: touched, a
 * greeting in AR or non-AR form, chasing a ball, or facing its camera. With no flag set it drifts
 * to a random wander point. Every mode moves through nextMove and turns by easing the seabiscuit
 * transform toward the looker helper's rotation. The wander coroutine refreshes the wander point
 * in the background, and the throw-ball script flips findBall and hello through the static
 * instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SeabiscuitBehaviour : MonoBehaviour
{
    public static SeabiscuitBehaviour instance;

    [Header("Setup Fields")]
    public bool findFood;
    [Header("Setup Fields")]
    public bool seabiscuitTrue;
    [Header("Setup Fields")]
    public bool touched;
    [Header("Setup Fields")]
    public bool hello;
    [Header("Setup Fields")]
    public bool findBall;
    Vector3 goTo;
    Vector3 stop;
    public GameObject love;
    public GameObject ball;
    public Transform lookAtTarget, foodTarget, firstMoveTarget, seabiscuit, seabiscuitCam, ARfirstMoveTarget, looker;
    public Animator anim;
    public Transform camPos;
    public GameObject mainCam;
    public GameObject interactMenu, killBall;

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
        startTime = 1;

        // A stored value of 1 starts the creature free. Any other value, including a missing key,
        // starts it in the touched mode, which heads for foodTarget.
        if (PlayerPrefs.GetInt("seabiscuitActive") == 1)
        {
            touched = false;
        }
        
        else
        {
            touched = true;
        }
        
        findBall = false;
        stop = new Vector3(0, 0, 1);
        instance = this;
        findFood = false;
        StartCoroutine(wander());
    }

    void FixedUpdate()
    {
        // In this mode the body moves to foodTarget while the looker, and so the facing, aims at
        // firstMoveTarget. t clamps to 1 from Time.time 2, since startTime is 1.
        if (touched == true)
        {
            float timeSinceStarted = Time.time - startTime;
            float percentageComplete = timeSinceStarted / 1;
            looker.LookAt(firstMoveTarget);
            Vector3 target = Vector3.Lerp(seabiscuit.transform.position, foodTarget.transform.position, percentageComplete);
            nextMove(target);
            seabiscuit.rotation = Quaternion.Lerp(seabiscuit.rotation, looker.rotation, .05f);
        }
        // Greeting: the creature faces the main camera and moves to the first-move point for the
        // current AR setting, with killBall shown.
        if (hello == true && !UpgradeManager.instance.AR)
        {
            float timeSinceStarted = Time.time - startTime;
            float percentageComplete = timeSinceStarted / 1;
            looker.LookAt(mainCam.transform);
            Vector3 target = Vector3.Lerp(seabiscuit.transform.position, firstMoveTarget.transform.position, percentageComplete);
            nextMove(target);
            seabiscuit.rotation = Quaternion.Lerp(seabiscuit.rotation, looker.rotation, .05f);
            killBall.SetActive(true);

        }
        if (hello == true && UpgradeManager.instance.AR)
        {
            float timeSinceStarted = Time.time - startTime;
            float percentageComplete = timeSinceStarted / 1;
            looker.LookAt(mainCam.transform);
            Vector3 target = Vector3.Lerp(seabiscuit.transform.position, ARfirstMoveTarget.transform.position, percentageComplete);
            nextMove(target);
            seabiscuit.rotation = Quaternion.Lerp(seabiscuit.rotation, looker.rotation, .05f);
            killBall.SetActive(true);

        }
        // Set 0.5 s after a ball throw by the throw-ball script. The creature chases the ball's
        // current position each step and hides killBall.
        if (findBall == true)
        {
            float timeSinceStarted = Time.time - startTime;
            float percentageComplete = timeSinceStarted / 1;
            looker.LookAt(ball.transform);
            Vector3 target = Vector3.Lerp(seabiscuit.transform.position, ball.transform.position, percentageComplete);
            nextMove(target);
            seabiscuit.rotation = Quaternion.Lerp(seabiscuit.rotation, looker.rotation, .05f);
            killBall.SetActive(false);
        }
        // Camera-facing mode. seabiscuitTrue is not set in Awake, so it starts with its Inspector
        // value.
        if(seabiscuitTrue == true)
        {
            float timeSinceStarted = Time.time - startTime;
            float percentageComplete = timeSinceStarted / 1;
            looker.LookAt(seabiscuitCam);
            Vector3 target = Vector3.Lerp(seabiscuit.transform.position, lookAtTarget.transform.position, percentageComplete);
            nextMove(target);
            seabiscuit.rotation = Quaternion.Lerp(seabiscuit.rotation, looker.rotation, .05f);
        }
        else
        {
            // Idle only when every mode flag is clear; otherwise the blocks above already moved
            // the creature this step.
            if (seabiscuitTrue == false && findFood == false && touched == false && hello == false && findBall == false)
            {
                // This overwrites the Inspector speed, so later modes also move at 12.
                moveSpeed = 12;
                nextMove(goTo);
                looker.LookAt(goTo);
                seabiscuit.rotation = Quaternion.Lerp(seabiscuit.rotation, looker.rotation, .05f);
            }
            
        }

    }

    private void OnMouseDown()
    {
        // Needs a collider; a click is ignored while UpgradeManager blocks touching.
        if (!UpgradeManager.instance.doNotTouch)
        {
            hello = true;
            love.gameObject.SetActive(true);
            interactMenu.SetActive(true);
        }

    }

    private void nextMove(Vector3 moveTarget)
    {
        // A fresh zero velocity on every call makes each step an independent damped move with a
        // smooth time of moveSpeed times the step length.
        Vector3 velocity = Vector3.zero;
        this.transform.position = Vector3.SmoothDamp(transform.position, moveTarget, ref velocity, moveSpeed * Time.deltaTime);

    }

    IEnumerator wander()
    {
        while (true)
        {
            if (findFood == false)
            {
                print("test");
                goTo = new Vector3(Random.Range(xPosMin, xPosMax), Random.Range(yPosMin, yPosMax), Random.Range(zPosMin, zPosMax));
                // The integer Random.Range excludes 7, so the wait is 3 to 6 whole seconds.
                yield return new WaitForSeconds(Random.Range(3, 7));
            }
            
            yield return null;
        }
    }
}
