/*
 * Applies the same flag-driven movement as the other creature scripts to the goldfish transform.
 * findFood slerps it toward food over three seconds, goldfishTrue draws it to lookAtTarget facing
 * goldfishCam, hello brings it to the first-move spot and findBall chases the ball. Otherwise it
 * roams between random points picked by wander, and this wander condition also needs eat to be
 * false. Position moves this component's transform through SmoothDamp with a persistent velocity,
 * while goldfish only receives rotation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClownfishBehaviour : MonoBehaviour
{
    public static ClownfishBehaviour instance;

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

    Vector3 goTo;
    Vector3 velocity;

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

    public GameObject killBall;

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
    public float startTime;
    public float hunger;


    void Awake()
    {
        startTime = 1f;
        goldfishTrue = false;
        // touched is cleared too, so the camera is not pulled to the goldfish until something sets
        // it.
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

        //FOODDD

        if (findFood == true)
        {
            // The AR and non-AR branches differ only in the food object they aim at; both start
            // from firstMoveTarget.
            if (UpgradeManager.instance.AR == false)
            {
                float timeSinceStarted = Time.time - startTime;
                // This is a three-second ramp from startTime 1: t = (Time.time − 1) / 3, for
                // example 0.25 at Time.time 1.75, clamped to 1 from Time.time 4.
                float percentageComplete = timeSinceStarted / 3.0f;
                Vector3 center = Vector3.Slerp(firstMoveTarget.transform.position, food.transform.position, percentageComplete);

                looker.LookAt(center);
                nextMove(center);
                // Quaternion.Lerp with 0.05 moves the rotation 5% of the way toward looker's each
                // step, so turning slows as it closes in.
                goldfish.rotation = Quaternion.Lerp(goldfish.rotation, looker.rotation, 0.05f);
            }

            if (UpgradeManager.instance.AR == true)
            {
                float timeSinceStarted = Time.time - startTime;
                float percentageComplete = timeSinceStarted / 3.0f;
                Vector3 center = Vector3.Slerp(firstMoveTarget.transform.position, arFood.transform.position, percentageComplete);

                looker.LookAt(center);
                nextMove(center);
                goldfish.rotation = Quaternion.Lerp(goldfish.rotation, looker.rotation, 0.05f);
            }



        }

        // Checked after findFood with no else, so both can steer in the same step.
        if (goldfishTrue == true)
        {
            float timeSinceStarted = Time.time - startTime;
            float percentageComplete = timeSinceStarted / 1.0f;

            looker.LookAt(goldfishCam);
            Vector3 center = Vector3.Lerp(goldfish.transform.position, lookAtTarget.transform.position, percentageComplete);

            nextMove(center);
            goldfish.rotation = Quaternion.Lerp(goldfish.rotation, looker.rotation, 0.05f);
        }

        //HELLO HUMAN
         if (hello == true)
        {
            if (UpgradeManager.instance.AR == false)
            {
                float timeSinceStarted = Time.time - startTime;
                float percentageComplete = timeSinceStarted / 1.0f;

                looker.LookAt(mainCam.transform);
                Vector3 center = Vector3.Lerp(goldfish.transform.position, firstMoveTarget.transform.position, percentageComplete);

                nextMove(center);
                goldfish.rotation = Quaternion.Lerp(goldfish.rotation, looker.rotation, 0.05f);

                // killBall is kept active on every greeting step; the ball-chase block hides it.
                killBall.SetActive(true);
            }

            if (UpgradeManager.instance.AR == true)
            {
                float timeSinceStarted = Time.time - startTime;
                float percentageComplete = timeSinceStarted / 1.0f;

                looker.LookAt(mainCam.transform);
                Vector3 center = Vector3.Lerp(goldfish.transform.position, ARfirstMoveTarget.transform.position, percentageComplete);

                nextMove(center);
                goldfish.rotation = Quaternion.Lerp(goldfish.rotation, looker.rotation, 0.05f);

                killBall.SetActive(true);
            }
        }


        //BALL INTERACTION
        if (findBall == true)
        {
            float timeSinceStarted = Time.time - startTime;
            float percentageComplete = timeSinceStarted / 1.0f;

            looker.LookAt(ball.transform);
            Vector3 center = Vector3.Lerp(goldfish.transform.position, ball.transform.position, percentageComplete);
            nextMove(center);
            goldfish.rotation = Quaternion.Lerp(goldfish.rotation, looker.rotation, 0.05f);

            killBall.SetActive(false);
        }

        else if (goldfishTrue == false && findFood == false && eat == false && hello == false && findBall == false)
        {
            // Reached only when goldfishTrue, findFood, eat, hello and findBall are all false;
            // moveSpeed is overwritten with 12, which stays for later branches unless set again.
            moveSpeed = 12;
            nextMove(goTo);
            looker.LookAt(goTo);
            goldfish.rotation = Quaternion.Lerp(goldfish.rotation, looker.rotation, 0.05f);
        }

       

        //goldfish
        if (touched == true)
        {
           

            // The camera is placed at the world origin each step and then aimed at the goldfish
            // for as long as touched stays true.
            mainCam.transform.position = new Vector3(0, 0, 0);
            mainCam.transform.LookAt(goldfish);
        }

    }

    void nextMove(Vector3 moveTarget)
    {
         // velocity is a field, so SmoothDamp continues from the speed left by the previous call,
         // even one aimed at another target.
         transform.position = Vector3.SmoothDamp(transform.position, moveTarget, ref velocity, moveSpeed * Time.deltaTime);
    }
 
    IEnumerator wander()
    {
        while (true)
        {
            if (findFood == false)
            {
                print("test");
                goTo = new Vector3(Random.Range(xPosMin, xPosMax), Random.Range(yPosMin, yPosMax), Random.Range(zPosMin, zPosMax));
                // Waits 2, 3 or 4 whole seconds, since the int overload of Random.Range excludes
                // 5.
                yield return new WaitForSeconds(Random.Range(2, 5));
            }

            // With findFood true, this frame-by-frame yield keeps goTo unchanged until the food
            // run ends.
            yield return null;
        }

    }

    IEnumerator poopShell()
    {
        yield return new WaitForSeconds(5f);
        UpgradeManager.instance.speaker.PlayOneShot(UpgradeManager.instance.poopShellSFX);
        // Placed at goldfish's position after the five-second wait and then activated, so the
        // shell appears where the fish is at that moment.
        shell.transform.position = goldfish.transform.position;
        shell.SetActive(true);
        yield return null;
    }
}
