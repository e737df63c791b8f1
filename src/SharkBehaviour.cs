/*
 * Moves a shark each physics step according to its mode flags. findFood sweeps it from its
 * first-move point to the food (a separate food object in AR), sharkTrue sends it to its camera
 * target, hello greets the main camera, and findBall chases the ball; when none is set it wanders.
 * All movement goes through nextMove, and facing eases toward the looker helper's rotation. The
 * wander coroutine supplies random points, and poopShell can place and show the shell object after
 * a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SharkBehaviour : MonoBehaviour
{
    public static SharkBehaviour instance;

    [Header("Setup Fields")]
    public bool findFood;
    [Header("Setup Fields")]
    public bool sharkTrue;
    [Header("Setup Fields")]
    public bool eat;
    [Header("Setup Fields")]
    public bool touched;
    [Header("Setup Fields")]
    public bool hello;
    [Header("Setup Fields")]
    public bool findBall;
    Vector3 goTo;
    Vector3 stop;
    public GameObject love;
    public GameObject shell;
    public GameObject ball;
    public GameObject food, arFood;
    public Transform lookAtTarget, foodTarget, firstMoveTarget, shark, sharkCam, ARfirstMoveTarget, looker;
    public Animator anim;
    public Transform camPos;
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
    public float hunger;
    //state control
    public float startTime;


    /// <summary>
    /// Clears every mode flag except touched, which keeps its Inspector value, and resets hunger
    /// before starting the wander loop.
    /// </summary>
    void Awake()
    {
        startTime = 1;
        sharkTrue = false;
        stop = new Vector3(0, 0, 1);
        hunger = 0;
        hello = false;
        instance = this;
        findBall = false;
        findFood = false;
        StartCoroutine(wander());
    }

    void FixedUpdate()
    {
        if (findFood == true && !UpgradeManager.instance.AR)
        {
            float timeSinceStarted = Time.time - startTime;
            // Dividing by 3 stretches the Slerp: at Time.time 2.5 the point is halfway along the
            // arc from firstMoveTarget to the food, and from Time.time 4 it is the food. Slerp
            // treats both positions as vectors from the world origin.
            float percentageComplete = timeSinceStarted / 3;
            Vector3 midTarget;
            midTarget = Vector3.Slerp(firstMoveTarget.transform.position, food.transform.position, percentageComplete);
            looker.LookAt(midTarget);
            nextMove(midTarget);
            shark.rotation = Quaternion.Lerp(shark.rotation, looker.rotation, .05f);           
        }
        if (findFood == true && UpgradeManager.instance.AR)
        {
            float timeSinceStarted = Time.time - startTime;
            float percentageComplete = timeSinceStarted / 3;
            Vector3 midTarget;
            // Same sweep as above, but toward arFood when UpgradeManager reports AR mode.
            midTarget = Vector3.Slerp(firstMoveTarget.transform.position, arFood.transform.position, percentageComplete);
            looker.LookAt(midTarget);
            nextMove(midTarget);
            shark.rotation = Quaternion.Lerp(shark.rotation, looker.rotation, .05f);            
        }
        // Camera-facing mode. t reaches 1 at Time.time 2, so from then on the target is
        // lookAtTarget itself.
        if (sharkTrue == true)
        {
            float timeSinceStarted = Time.time - startTime;
            float percentageComplete = timeSinceStarted / 1;
            looker.LookAt(sharkCam);
            Vector3 target = Vector3.Lerp(shark.transform.position, lookAtTarget.transform.position, percentageComplete);
            nextMove(target);
            shark.rotation = Quaternion.Lerp(shark.rotation, looker.rotation, .05f);
        }
        // Greeting heads for firstMoveTarget outside AR and ARfirstMoveTarget in AR, with the
        // shark facing the main camera and killBall shown.
        if (hello == true && !UpgradeManager.instance.AR)
        {
            float timeSinceStarted = Time.time - startTime;
            float percentageComplete = timeSinceStarted / 1;
            looker.LookAt(mainCam.transform);
            Vector3 target = Vector3.Lerp(shark.transform.position, firstMoveTarget.transform.position, percentageComplete);
            nextMove(target);
            shark.rotation = Quaternion.Lerp(shark.rotation, looker.rotation, .05f);
            killBall.SetActive(true);
        }
        if (hello == true && UpgradeManager.instance.AR)
        {
            float timeSinceStarted = Time.time - startTime;
            float percentageComplete = timeSinceStarted / 1;
            looker.LookAt(mainCam.transform);
            Vector3 target = Vector3.Lerp(shark.transform.position, ARfirstMoveTarget.transform.position, percentageComplete);
            nextMove(target);
            shark.rotation = Quaternion.Lerp(shark.rotation, looker.rotation, .05f);
            killBall.SetActive(true);
        }
        // The else branch belongs to this if, so idle wandering is considered only when findBall
        // is clear, and it runs only if the other flags are also clear.
        if (findBall == true)
        {
            float timeSinceStarted = Time.time - startTime;
            float percentageComplete = timeSinceStarted / 1;
            looker.LookAt(ball.transform);
            Vector3 target = Vector3.Lerp(shark.transform.position, ball.transform.position, percentageComplete);
            nextMove(target);
            shark.rotation = Quaternion.Lerp(shark.rotation, looker.rotation, .05f);
            killBall.SetActive(false);
        }
        else
        {
            // touched is not in this check, so the shark keeps wandering while touched only steers
            // the camera.
            if (sharkTrue == false && findFood == false && hello == false && findBall == false)
            {
                moveSpeed = 12;
                nextMove(goTo);
                looker.LookAt(goTo);
                shark.rotation = Quaternion.Lerp(shark.rotation, looker.rotation, .05f);
            }
            
        }
        // touched moves only the main camera, to the world origin aimed at the shark each step; it
        // never moves the shark.
        if(touched == true)
        {
            mainCam.transform.position = Vector3.zero;
            mainCam.transform.LookAt(shark);
        }
    }

    private void OnMouseDown()
    {
        if (!UpgradeManager.instance.doNotTouch)
        {
            hello = true;
            love.gameObject.SetActive(true);
            interactMenu.SetActive(true);            
        }
        

    }

    /// <summary>
    /// A fresh zero velocity on each call means no momentum between steps; the smooth time is
    /// moveSpeed times the step length.
    /// </summary>
    private void nextMove(Vector3 moveTarget)
    {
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
                // The integer Random.Range excludes 5, giving a pause of 2, 3 or 4 seconds.
                yield return new WaitForSeconds(Random.Range(2, 5));
            }
            
            yield return null;
        }
    }
    
    /// <summary>
    /// After 5 seconds it plays the UpgradeManager shell sound, moves the shell to the shark's
    /// current position and shows it.
    /// </summary>
    IEnumerator poopShell()
    {
        yield return new WaitForSeconds(5);
        UpgradeManager.instance.speaker.PlayOneShot(UpgradeManager.instance.poopShellSFX);
        shell.transform.position = shark.transform.position;
        shell.SetActive(true);
        yield return null;
    }
}
