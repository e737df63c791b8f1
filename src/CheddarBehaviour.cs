/*
 * Moves a second creature each physics step with the same flag scheme as BigMamaBehaviour, adding
 * a food run: findFood slerps it from firstMoveTarget toward the AR or non-AR food over three
 * seconds. sharkTrue draws it to lookAtTarget, hello to the first-move spot and findBall to the
 * ball, and with none set it wanders to random points. velocity is a field here, so SmoothDamp
 * keeps momentum between calls. poopShell, once started, drops the shell where the creature is
 * after five seconds.
 */
using System.Collections;
using System.Collections.Generic;
using Unity.IO.LowLevel.Unsafe;
using UnityEngine;

public class CheddarBehaviour : MonoBehaviour
{
    public static CheddarBehaviour instance;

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
    Vector3 velocity;
    Vector3 stop;

    public GameObject love;

    public GameObject shell;

    public GameObject ball;

    public GameObject food;
    public GameObject arFood;

    public Transform lookAtTarget;
    public Transform foodTarget;
    public Transform firstMoveTarget;
    public Transform shark;
    public Transform sharkCam;
    public Transform ARfirstMoveTarget;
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
        // Unlike BigMama, sharkTrue starts false here, and no stored setting is read.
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

        //FOODDD

        if (findFood == true)
        {
            if (UpgradeManager.instance.AR == false)
            {
                float timeSinceStarted = Time.time - startTime;
                // Time.time counts from game start, not from when findFood was set: with startTime
                // 1 as set in Awake, t is 0.5 at Time.time 2.5 and reaches 1 at Time.time 4, after
                // which center is the food position.
                float percentageComplete = timeSinceStarted / 3.0f;
                // Vector3.Slerp treats both points as directions from the world origin, so the
                // path arcs around the origin instead of running straight.
                Vector3 center = Vector3.Slerp(firstMoveTarget.transform.position, food.transform.position, percentageComplete);

                // Here looker aims at the moving point itself rather than at a camera, so the
                // creature faces along its path.
                looker.LookAt(center);
                nextMove(center);
                shark.rotation = Quaternion.Lerp(shark.rotation, looker.rotation, 0.05f);
            }

            if (UpgradeManager.instance.AR == true)
            {
                float timeSinceStarted = Time.time - startTime;
                float percentageComplete = timeSinceStarted / 3.0f;
                Vector3 center = Vector3.Slerp(firstMoveTarget.transform.position, arFood.transform.position, percentageComplete);

                looker.LookAt(center);
                nextMove(center);
                shark.rotation = Quaternion.Lerp(shark.rotation, looker.rotation, 0.05f);
            }



        }

        //KINDA SHARK
        if (sharkTrue == true)
        {
            float timeSinceStarted = Time.time - startTime;
            float percentageComplete = timeSinceStarted / 1.0f;

            looker.LookAt(sharkCam);
            Vector3 center = Vector3.Lerp(shark.transform.position, lookAtTarget.transform.position, percentageComplete);

            nextMove(center);
            shark.rotation = Quaternion.Lerp(shark.rotation, looker.rotation, 0.05f);
        }

        //HELLO HUMAN
        if (hello == true)
        {
            if (UpgradeManager.instance.AR == false)
            {
                float timeSinceStarted = Time.time - startTime;
                float percentageComplete = timeSinceStarted / 1.0f;

                looker.LookAt(mainCam.transform);
                Vector3 center = Vector3.Lerp(shark.transform.position, firstMoveTarget.transform.position, percentageComplete);

                nextMove(center);
                shark.rotation = Quaternion.Lerp(shark.rotation, looker.rotation, 0.05f);

                killBall.SetActive(true);
            }

            if (UpgradeManager.instance.AR == true)
            {
                float timeSinceStarted = Time.time - startTime;
                float percentageComplete = timeSinceStarted / 1.0f;

                looker.LookAt(mainCam.transform);
                Vector3 center = Vector3.Lerp(shark.transform.position, ARfirstMoveTarget.transform.position, percentageComplete);

                nextMove(center);
                shark.rotation = Quaternion.Lerp(shark.rotation, looker.rotation, 0.05f);

                killBall.SetActive(true);
            }


        }

        //BALL INTERACTION
        if (findBall == true)
        {
            float timeSinceStarted = Time.time - startTime;
            float percentageComplete = timeSinceStarted / 1.0f;

            looker.LookAt(ball.transform);
            Vector3 center = Vector3.Lerp(shark.transform.position, ball.transform.position, percentageComplete);
            nextMove(center);
            shark.rotation = Quaternion.Lerp(shark.rotation, looker.rotation, 0.05f);

            // killBall is shown while greeting and hidden while chasing the ball.
            killBall.SetActive(false);
        }

        //WANDER
        else if (sharkTrue == false && findFood == false && hello == false && findBall == false)
        {
            // The else binds to findBall alone, but its condition repeats the other flags, so
            // wandering runs only when all four are false. moveSpeed is also overwritten with 12
            // here.
            moveSpeed = 12;
            nextMove(goTo);
            looker.LookAt(goTo);
            shark.rotation = Quaternion.Lerp(shark.rotation, looker.rotation, 0.05f);
        }



        //shark
        if (touched == true)
        {
            // While touched is set, the camera is moved to the world origin every step before
            // turning toward the shark.
            mainCam.transform.position = Vector3.zero;
            mainCam.transform.LookAt(shark);
        }

    }

    void nextMove(Vector3 moveTarget)
    {
        // velocity persists between calls, so several calls in one step share it. smoothTime is
        // moveSpeed times the step length, for example 12 × 0.02 = 0.24 s.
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
                // The int Range excludes its maximum, so waits are 2, 3 or 4 s; while findFood is
                // true the loop only yields a frame, freezing goTo.
                yield return new WaitForSeconds(Random.Range(2, 5));
            }

            yield return null;
        }

    }

    IEnumerator poopShell()
    {
        // The whole delay comes first, so the shell lands at the shark's position at that moment,
        // not where it was when the coroutine started.
        yield return new WaitForSeconds(5f);
        UpgradeManager.instance.speaker.PlayOneShot(UpgradeManager.instance.poopShellSFX);
        shell.transform.position = shark.transform.position;
        shell.SetActive(true);
        yield return null;
    }
}
