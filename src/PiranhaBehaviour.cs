/*
 * Moves a piranha through a 3D tank in several modes chosen by public flags. A wander coroutine
 * picks random targets inside the configured box, and FixedUpdate steers toward food, the greeting
 * targets or the ball, depending on which flags are set. Each mode computes a target point and
 * hands it to nextMove for a SmoothDamp step. It then points looker at something and eases the
 * piranha transform's rotation toward looker's. A tap sets hello unless
 * UpgradeManager.instance.doNotTouch is set, and UpgradeManager.instance.AR chooses between the
 * screen targets and the AR targets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tako, the home tank's piranha pet (tagged Piranha): wanders, greets on a tap, swims to its
/// screen or AR food and chases its ball, driven by flags that foodManager, Tako_ThrowBall and
/// UpgradeManager set.
/// </summary>
public class PiranhaBehaviour : MonoBehaviour
{
    /// <summary>
    /// Awake assigns this, so with more than one PiranhaBehaviour, instance holds the last one to
    /// wake.
    /// </summary>
    public static PiranhaBehaviour instance;

    [Header("Setup Fields")]
    public bool findFood;
    [Header("Setup Fields")]
    public bool piranhaTrue;
    [Header("Setup Fields")]
    public bool touched;
    [Header("Setup Fields")]
    public bool hello;
    [Header("Setup Fields")]
    public bool findBall;
    /// <summary>
    /// goTo is the wander target, which only the wander coroutine writes.
    /// </summary>
    Vector3 goTo;
    public GameObject love;
    public GameObject ball;
    public GameObject food, arFood;
    public Transform lookAtTarget, firstMoveTarget, piranha, piranhaCam, ARfirstMoveTarget, looker;
    public Animator anim;
    public GameObject mainCam, interactMenu, killBall;

    [Header("Attributes")]
    public float moveSpeed;
    /// <summary>
    /// These bounds form the wander box, and the float Random.Range picks a point inside them on
    /// each axis.
    /// </summary>
    public float xPosMin;
    public float xPosMax;
    public float yPosMin;
    public float yPosMax;
    public float zPosMin;
    public float zPosMax;
    public float hunger;
    //state control
    public float startTime;


    void Awake()
    {
        // Every flag starts false and hunger starts at 0; the coroutine starts here, so wandering
        // begins at once.
        startTime = 1;
        piranhaTrue = false;
        hunger = 0;
        hello = false;
        instance = this;
        findBall = false;
        findFood = false;
        StartCoroutine(wander());
    }

    /// <summary>
    /// The mode blocks are separate ifs, so several can run in one step, each calling nextMove in
    /// turn. The final else pairs only with findBall, and it wanders only when all four flags are
    /// false.
    /// </summary>
    void FixedUpdate()
    {
        // AR and non-AR food chases differ only in which food object is the Slerp end point.
        if (findFood == true && !UpgradeManager.instance.AR)
        {
            float timeSinceStarted = Time.time - startTime;
            // Three second span, for example 1.5 seconds in gives 0.5 of the way from
            // firstMoveTarget to the food.
            float percentageComplete = timeSinceStarted / 3;
            Vector3 midTarget;
            // Vector3.Slerp clamps t to 0..1, so after 3 seconds midTarget stays on the food.
            midTarget = Vector3.Slerp(firstMoveTarget.transform.position, food.transform.position, percentageComplete);
            looker.LookAt(midTarget);
            nextMove(midTarget);
            // Each step turns the piranha 5% of its remaining angle toward looker, so the turn
            // eases in instead of snapping.
            piranha.rotation = Quaternion.Lerp(piranha.rotation, looker.rotation, .05f);           
        }
        if (findFood == true && UpgradeManager.instance.AR)
        {
            float timeSinceStarted = Time.time - startTime;
            float percentageComplete = timeSinceStarted / 3;
            Vector3 midTarget;
            midTarget = Vector3.Slerp(firstMoveTarget.transform.position, arFood.transform.position, percentageComplete);
            looker.LookAt(midTarget);
            nextMove(midTarget);
            piranha.rotation = Quaternion.Lerp(piranha.rotation, looker.rotation, .05f);            
        }
        if (piranhaTrue == true)
        {
            float timeSinceStarted = Time.time - startTime;
            // Lerp clamps t as well: 0.5 s after startTime the target is halfway from the current
            // position to lookAtTarget, and from 1 s on it is lookAtTarget itself.
            float percentageComplete = timeSinceStarted / 1;
            // looker faces piranhaCam while the body moves toward lookAtTarget.
            looker.LookAt(piranhaCam);
            Vector3 target = Vector3.Lerp(piranha.transform.position, lookAtTarget.transform.position, percentageComplete);
            nextMove(target);
            piranha.rotation = Quaternion.Lerp(piranha.rotation, looker.rotation, .05f);
        }
        if (hello == true && !UpgradeManager.instance.AR)
        {
            float timeSinceStarted = Time.time - startTime;
            float percentageComplete = timeSinceStarted / 1;
            looker.LookAt(mainCam.transform);
            Vector3 target = Vector3.Lerp(piranha.transform.position, firstMoveTarget.transform.position, percentageComplete);
            nextMove(target);
            piranha.rotation = Quaternion.Lerp(piranha.rotation, looker.rotation, .05f);
            // killBall is shown during a greeting and hidden during the ball chase.
            killBall.SetActive(true);
        }
        if (hello == true && UpgradeManager.instance.AR)
        {
            float timeSinceStarted = Time.time - startTime;
            float percentageComplete = timeSinceStarted / 1;
            looker.LookAt(mainCam.transform);
            // The AR greeting heads for ARfirstMoveTarget instead of firstMoveTarget.
            Vector3 target = Vector3.Lerp(piranha.transform.position, ARfirstMoveTarget.transform.position, percentageComplete);
            nextMove(target);
            piranha.rotation = Quaternion.Lerp(piranha.rotation, looker.rotation, .05f);
            killBall.SetActive(true);
        }
        if (findBall == true)
        {
            float timeSinceStarted = Time.time - startTime;
            float percentageComplete = timeSinceStarted / 1;
            looker.LookAt(ball.transform);
            Vector3 target = Vector3.Lerp(piranha.transform.position, ball.transform.position, percentageComplete);
            nextMove(target);
            piranha.rotation = Quaternion.Lerp(piranha.rotation, looker.rotation, .05f);
            killBall.SetActive(false);
        }
        else
        {
            if (piranhaTrue == false && findFood == false && hello == false && findBall == false)
            {
                // Wandering sets moveSpeed back to 12 on every step.
                moveSpeed = 12;
                nextMove(goTo);
                looker.LookAt(goTo);
                piranha.rotation = Quaternion.Lerp(piranha.rotation, looker.rotation, .05f);
            }
            
        }
        // Runs after movement, so the camera reset applies even while the piranha wanders.
        if(touched == true)
        {
            // While touched is set, the main camera is pinned at the origin on every step, facing
            // the piranha.
            mainCam.transform.position = Vector3.zero;
            mainCam.transform.LookAt(piranha);
        }
    }

    /// <summary>
    /// Unity calls this only for a tap on the object's collider. Nothing in this class clears hello
    /// after it is set here.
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
        // The smooth time is moveSpeed scaled by the frame time: at 12 with a 0.02 fixed step it
        // is 0.24.
        Vector3 velocity = Vector3.zero;
        this.transform.position = Vector3.SmoothDamp(transform.position, moveTarget, ref velocity, moveSpeed * Time.deltaTime);

    }

    /// <summary>
    /// While findFood is set, the loop only yields a frame at a time, so goTo keeps its last value
    /// until feeding ends.
    /// </summary>
    IEnumerator wander()
    {
        while (true)
        {
            if (findFood == false)
            {
                print("test");
                goTo = new Vector3(Random.Range(xPosMin, xPosMax), Random.Range(yPosMin, yPosMax), Random.Range(zPosMin, zPosMax));
                // Integer Random.Range excludes the max, so the wait is 2, 3 or 4 seconds.
                yield return new WaitForSeconds(Random.Range(2, 5));
            }
            
            // After each wait, the loop also yields one frame before it picks again.
            yield return null;
        }
    }
}
