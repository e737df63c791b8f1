/*
 * Moves one creature each physics step according to public flags: bigmamaTrue draws it to
 * lookAtTarget, hello draws it to the AR or non-AR first-move spot, findBall sends it to the ball,
 * and with none set it roams to random points picked by the wander coroutine. Rotation eases
 * toward a helper looker that is aimed first. Clicking sets hello, and BigMama_ThrowBall later
 * swaps findBall and hello through the static instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BigMamaBehaviour : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake; the last instance to wake is the one other scripts reach.
    /// </summary>
    public static BigMamaBehaviour instance;

    [Header("Setup Fields")]
    public bool findFood;

    [Header("Setup Fields")]
    public bool bigmamaTrue;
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
    public Transform lookAtTarget;
    public Transform firstMoveTarget;
    public Transform ARfirstMoveTarget;

    public Transform bigmama;
    public Transform bigmamaCam;
    public Transform looker;
    public Transform camPos;
    public Transform mainCam;

    public GameObject interactMenu;
    public GameObject killBall;

    [Header("Attributes")]
    public float moveSpeed;
    public float rotSpeed;
    public float xPosMin;
    public float xPosMax;
    public float yPosMin;
    public float yPosMax;
    public float zPosMin;
    public float zPosMax;
    public float startTime;


    void Awake()
    {
        startTime = 1f;

        // GetInt returns 0 for a missing key, so on a first run bigmamaTrue starts true; only a
        // stored 1 turns it off.
        if (PlayerPrefs.GetInt("bigMommaActive") == 1)
        {
            bigmamaTrue = false;
        }
        else
            bigmamaTrue = true;

        findBall = false;
        stop = new Vector3(0, 0, 1);
        instance = this;
        findFood = false;
        StartCoroutine(wander());
    }
    void FixedUpdate()
    {
        if (bigmamaTrue == true)
        {
            // At Time.time 1.5 this is 0.5; from Time.time 2 on Lerp clamps it to 1, so center is
            // lookAtTarget itself.
            float timeSinceStarted = Time.time - startTime;
            float percentageComplete = timeSinceStarted / 1.0f;

            looker.LookAt(bigmamaCam);
            Vector3 center = Vector3.Lerp(bigmama.transform.position, lookAtTarget.transform.position, percentageComplete);

            nextMove(center);
            bigmama.rotation = Quaternion.Lerp(bigmama.rotation, looker.rotation, 0.05f);
        }

        // These are independent ifs: when several flags are true, each calls nextMove in the same
        // step.
        if (hello == true)
        {
            if (UpgradeManager.instance.AR == false)
            {
                float timeSinceStarted = Time.time - startTime;
                float percentageComplete = timeSinceStarted / 1.0f;

                looker.LookAt(mainCam);
                Vector3 center = Vector3.Lerp(bigmama.transform.position, firstMoveTarget.transform.position, percentageComplete);

                nextMove(center);
                bigmama.rotation = Quaternion.Lerp(bigmama.rotation, looker.rotation, 0.05f);

                killBall.SetActive(true);
            }

            if (UpgradeManager.instance.AR == true)
            {
                float timeSinceStarted = Time.time - startTime;
                float percentageComplete = timeSinceStarted / 1.0f;

                looker.LookAt(mainCam);
                Vector3 center = Vector3.Lerp(bigmama.transform.position, ARfirstMoveTarget.transform.position, percentageComplete);

                nextMove(center);
                bigmama.rotation = Quaternion.Lerp(bigmama.rotation, looker.rotation, 0.05f);

                killBall.SetActive(true);
            }
        }

        //BALL INTERACTION
        if (findBall == true)
        {
            float timeSinceStarted = Time.time - startTime;
            float percentageComplete = timeSinceStarted / 1.0f;

            looker.LookAt(ball.transform);
            Vector3 center = Vector3.Lerp(bigmama.transform.position, ball.transform.position, percentageComplete);
            nextMove(center);
            bigmama.rotation = Quaternion.Lerp(bigmama.rotation, looker.rotation, 0.05f);

            killBall.SetActive(false);
        }

        else if (bigmamaTrue == false && findFood == false && hello == false && findBall == false)
        {
            // Reached only when all four flags are false; moveSpeed is overwritten with 12 and
            // keeps that value for the other branches.
            moveSpeed = 12;
            nextMove(goTo);
            looker.LookAt(goTo);
            bigmama.rotation = Quaternion.Lerp(bigmama.rotation, looker.rotation, 0.05f);
        }

        if (touched == true)
        {
            mainCam.transform.LookAt(bigmama);
        }
    }

    void OnMouseDown()
    {
        if (UpgradeManager.instance.doNotTouch == false)
        {
            hello = true;
            love.gameObject.SetActive(true);
            interactMenu.SetActive(true);
        }
    }

    /// <summary>
    /// velocity starts at zero on every call, so SmoothDamp carries no speed from one step to the
    /// next. smoothTime is moveSpeed times the step length, for example 12 × 0.02 s = 0.24 s. This
    /// moves this component's own transform, while rotation goes to bigmama.
    /// </summary>
    void nextMove(Vector3 moveTarget)
    {
        Vector3 velocity = Vector3.zero;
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
                // The int overload of Random.Range excludes the maximum, so the pause is 2, 3 or 4
                // seconds before a new point is picked.
                yield return new WaitForSeconds(Random.Range(2, 5));
            }

            // While findFood is true nothing is picked, and the loop only waits a frame, keeping
            // the last goTo.
            yield return null;
        }

    }

}
