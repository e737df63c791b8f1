/*
 * Moves the goldfish either toward the ball while babyChase is set, or between random points in
 * the min/max box. Turning goes through looker, which is aimed first while goldfish eases 5%
 * toward its rotation. Start launches the wander coroutine and publishes the component as
 * instance, so other scripts can set babyChase. Movement runs in Update, so the smoothing time
 * scales with the frame time.
 */
using System.Collections;
using UnityEngine;

public class BG_AI : MonoBehaviour
{
    public static BG_AI instance;

    [Header("Setup Fields")]
    public bool findFood;

    [Header("Setup Fields")]
    public bool babyChase;

    private Vector3 goTo;

    public Transform lookAtTarget;
    public Transform goldfish;
    public Transform looker;
    public GameObject ball;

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

    // Use this for initialization
    private void Start()
    {
        StartCoroutine(wander());

        instance = this;
        startTime = 1f;
        findFood = false;
        babyChase = false;
    }

    // Update is called once per frame
    private void Update()
    {
        if (babyChase)
        {
            float timeSinceStarted = Time.time - startTime;
            // With startTime 1, the fraction reaches 1 when Time.time reaches 2, and from then on
            // the target is the ball itself.
            float percentageComplete = timeSinceStarted / 1f;

            looker.LookAt(ball.transform);
            Vector3 Target = Vector3.Lerp(goldfish.transform.position, ball.transform.position, percentageComplete);
            nextMove(Target);

            goldfish.rotation = Quaternion.Lerp(goldfish.rotation, looker.rotation, 0.05f);
        }
        else if (!findFood && !babyChase)
        {
            // When findFood is true and babyChase is false, neither branch runs and the fish stays
            // still. moveSpeed is set back to 12 whenever this branch runs.
            moveSpeed = 12f;
            nextMove(goTo);
            looker.LookAt(goTo);
            goldfish.rotation = Quaternion.Lerp(goldfish.rotation, looker.rotation, 0.05f);
        }
    }

    private void nextMove(Vector3 moveTarget)
    {
        Vector3 velocity = Vector3.zero;

        transform.position = Vector3.SmoothDamp(transform.position, moveTarget, ref velocity, moveSpeed * Time.deltaTime);
    }

    private IEnumerator wander()
    {
        while (true)
        {
            if (!findFood)
            {
                print("test");

                goTo = new Vector3(Random.Range(xPosMin, xPosMax), Random.Range(yPosMin, yPosMax), Random.Range(zPosMin, zPosMax));

                // The pause is 3 to 6 whole seconds, because the int overload excludes 7.
                yield return new WaitForSeconds(Random.Range(3, 7));
            }
            yield return null;
        }
    }
}
