/*
 * Drives the axie through a set of public mode flags (axieTrue, findFood, hello, touched,
 * findBall). FixedUpdate checks them every physics step, and each mode eases the body toward its
 * own target point. Turning goes through looker: looker is aimed with LookAt, then axie's rotation
 * moves 5% of the way to looker's rotation each step. A click sets hello, and the ball script,
 * through the static instance, switches hello and findBall as the ball is thrown and caught.
 * Wandering to random points in the min/max box runs only when all five flags are false.
 */
using System.Collections;
using UnityEngine;

public class AxieBehaviour : MonoBehaviour
{
    public static AxieBehaviour instance;

    [Header("Setup Fields")]
    public bool findFood;

    [Header("Setup Fields")]
    public bool axieTrue;

    [Header("Setup Fields")]
    public bool hello;

    [Header("Setup Fields")]
    public bool findBall;

    [Header("Setup Fields")]
    public bool touched;

    private Vector3 goTo;
    private Vector3 stop;

    public GameObject love;
    public GameObject ball;
    public GameObject food;

    public Transform lookAtTarget;
    public Transform foodTarget;
    public Transform firstMoveTarget;
    public Transform ARfirstMoveTarget;
    public Transform axie;
    public Transform axieCam;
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

    private void Awake()
    {
        // With startTime at 1, each lerp fraction below is (Time.time - 1) divided by the mode's
        // duration. At Time.time 1.5 a one-second mode uses 0.5, and from Time.time 2 on Lerp
        // clamps the fraction to 1, so the target is the end point itself.
        startTime = 1f;

        // A stored axieActive of 1 starts the axie wandering. Any other value, including the 0
        // returned for a key never saved, starts it in axieTrue mode, heading to lookAtTarget
        // while facing axieCam.
        if (PlayerPrefs.GetInt("axieActive") == 1)
        {
            axieTrue = false;
        }
        else
        {
            axieTrue = true;
        }
        findBall = false;
        touched = false;
        stop = new Vector3(0f, 0f, 1f);
        instance = this;
        findFood = false;
        StartCoroutine(wander());
    }

    private void FixedUpdate()
    {
        if (findFood)
        {
            // The target slerps over 3 seconds from firstMoveTarget to the food, so the point
            // curves toward the food and rests on it once Time.time passes startTime + 3.
            float timeSinceStarted = Time.time - startTime;
            float percentageComplete = timeSinceStarted / 3f;

            transform.LookAt(firstMoveTarget);
            Vector3 returnPos = Vector3.Slerp(firstMoveTarget.transform.position, food.transform.position, percentageComplete);

            transform.LookAt(foodTarget);
            nextMove(returnPos);
        }
        // These mode blocks are separate ifs, so when several flags are true in one step, each
        // applies its own nextMove in turn, each starting from the position the previous one left.
        if (axieTrue)
        {
            float timeSinceStarted = Time.time - startTime;
            float percentageComplete = timeSinceStarted / 1f;

            looker.LookAt(axieCam);

            Vector3 Target = Vector3.Lerp(axie.transform.position, lookAtTarget.transform.position, percentageComplete);
            nextMove(Target);

            axie.rotation = Quaternion.Lerp(axie.rotation, looker.rotation, 0.05f);
        }

        if (hello)
        {
            // The two AR branches differ only in the end point: firstMoveTarget outside AR and
            // ARfirstMoveTarget in AR. Both show killBall during the greeting.
            if (!UpgradeManager.instance.AR)
            {
                float timeSinceStarted = Time.time - startTime;
                float percentageComplete = timeSinceStarted / 1f;

                looker.LookAt(mainCam.transform);

                Vector3 Target = Vector3.Lerp(axie.transform.position, firstMoveTarget.transform.position, percentageComplete);
                nextMove(Target);
                axie.rotation = Quaternion.Lerp(axie.rotation, looker.rotation, 0.05f);
                killBall.SetActive(true);
            }

            if (UpgradeManager.instance.AR)
            {
                float timeSinceStarted = Time.time - startTime;
                float percentageComplete = timeSinceStarted / 1f;

                looker.LookAt(mainCam.transform);

                Vector3 Target = Vector3.Lerp(axie.transform.position, ARfirstMoveTarget.transform.position, percentageComplete);
                nextMove(Target);
                axie.rotation = Quaternion.Lerp(axie.rotation, looker.rotation, 0.05f);
                killBall.SetActive(true);
            }
        }

        if (touched)
        {
            // While touched stays true, the camera is put at the world origin and re-aimed at the
            // axie every step, so it keeps tracking the axie as it moves toward camPos.
            mainCam.transform.position = Vector3.zero;
            mainCam.transform.LookAt(axie);

            float timeSinceStarted = Time.time - startTime;
            float percentageComplete = timeSinceStarted / 1f;

            looker.LookAt(foodTarget);

            Vector3 Target = Vector3.Lerp(axie.transform.position, camPos.transform.position, percentageComplete);
            nextMove(Target);
            axie.rotation = Quaternion.Lerp(axie.rotation, looker.rotation, 0.05f);
        }

        if (findBall)
        {
            float timeSinceStarted = Time.time - startTime;
            float percentageComplete = timeSinceStarted / 1f;

            looker.LookAt(ball.transform);

            Vector3 Target = Vector3.Lerp(axie.transform.position, ball.transform.position, percentageComplete);
            nextMove(Target);
            axie.rotation = Quaternion.Lerp(axie.rotation, looker.rotation, 0.05f);
            // killBall is shown during the greeting and hidden while the axie chases the ball.
            killBall.SetActive(false);
        }
        else if (!axieTrue && !findFood && !hello && !findBall && !touched)
        {
            // This else pairs with the findBall check only, and its condition needs every flag
            // false, so ending any mode requires clearing its flag.
            moveSpeed = 12f;
            nextMove(goTo);
            looker.LookAt(goTo);
            axie.rotation = Quaternion.Lerp(axie.rotation, looker.rotation, 0.05f);
        }
    }

    private void OnMouseDown()
    {
        // Clicks do nothing while UpgradeManager.instance.doNotTouch is set.
        if (!UpgradeManager.instance.doNotTouch)
        {
            hello = true;
            love.gameObject.SetActive(true);
            interactMenu.SetActive(true);
        }
    }

    private void nextMove(Vector3 moveTarget)
    {
        Vector3 velocity = Vector3.zero;

        // The smoothing time is moveSpeed times the fixed step, and velocity restarts from zero on
        // each call.
        transform.position = Vector3.SmoothDamp(transform.position, moveTarget, ref velocity, moveSpeed * Time.deltaTime);
    }

    private IEnumerator wander()
    {
        while (true)
        {
            if (!findFood)
            {
                print("test");

                goTo = new Vector3(Random.Range(xPosMin, xPosMax),
                    Random.Range(yPosMin, yPosMax), Random.Range(zPosMin, zPosMax));

                // The int overload of Random.Range excludes the maximum, so the pause is 3, 4, 5
                // or 6 whole seconds.
                yield return new WaitForSeconds(Random.Range(3, 7));
            }

            // While findFood is true, only this yield runs, so the loop polls each frame without
            // choosing new targets.
            yield return null;
        }
    }
}
