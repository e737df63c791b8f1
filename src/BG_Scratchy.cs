/*
 * Moves scratchy according to flags checked in FixedUpdate. While scratchyTrue is set, it eases
 * toward lookAtTarget while facing scratchyCam. While touched is set, it eases toward
 * firstMoveTarget. Otherwise it wanders to random points in the min/max box. Awake clears
 * scratchyTrue and findFood, publishes instance for other scripts and starts the wander coroutine;
 * touched keeps its serialized value. Turning goes through looker, which is aimed first while
 * scratchy's rotation closes about 5% of the gap each step.
 */
using System.Collections;
using UnityEngine;

public class BG_Scratchy : MonoBehaviour
{
    public static BG_Scratchy instance;

    [Header("Setup Fields")]
    public bool findFood;

    [Header("Setup Fields")]
    public bool scratchyTrue;

    [Header("Setup Fields")]
    public bool touched;

    private Vector3 goTo;
    private Vector3 stop;

    public Transform lookAtTarget;
    public Transform foodTarget;
    public Transform firstMoveTarget;
    public Transform scratchy;
    public Transform scratchyCam;
    public Transform ARfirstMoveTarget;
    public Transform looker;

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

    // Use this for initialization
    private void Awake()
    {
        startTime = 1f;

        scratchyTrue = false;

        stop = new Vector3(0f, 0f, 1f);
        instance = this;
        findFood = false;
        StartCoroutine(wander());
    }

    private void FixedUpdate()
    {
        if (scratchyTrue)
        {
            float timeSinceStarted = Time.time - startTime;
            // At Time.time 1.5 the fraction is 0.5. From Time.time 2 on, Lerp clamps it to 1 and
            // the target is lookAtTarget itself.
            float percentageComplete = timeSinceStarted / 1f;

            looker.LookAt(scratchyCam);

            Vector3 Target = Vector3.Lerp(scratchy.transform.position, lookAtTarget.transform.position, percentageComplete);
            nextMove(Target);

            scratchy.rotation = Quaternion.Lerp(scratchy.rotation, looker.rotation, 0.05f);
        }

        // This if is separate from the scratchyTrue check, so both modes can move the fish in the
        // same step. The else below pairs with touched only.
        if (touched)
        {
            float timeSinceStarted = Time.time - startTime;
            float percentageComplete = timeSinceStarted / 1f;

            looker.LookAt(firstMoveTarget);

            Vector3 Target = Vector3.Lerp(scratchy.transform.position, firstMoveTarget.transform.position, percentageComplete);
            nextMove(Target);
            scratchy.rotation = Quaternion.Lerp(scratchy.rotation, looker.rotation, 0.05f);
        }
        else if (!scratchyTrue && !findFood)
        {
            // Wandering needs touched, scratchyTrue and findFood all false, and it resets
            // moveSpeed to 12 each time it runs.
            moveSpeed = 12f;
            nextMove(goTo);
            looker.LookAt(goTo);
            scratchy.rotation = Quaternion.Lerp(scratchy.rotation, looker.rotation, 0.05f);
        }
    }

    private void nextMove(Vector3 moveTarget)
    {
        Vector3 velocity = Vector3.zero;

        // Because velocity restarts at zero, each step uses only the distance and a smoothing time
        // of moveSpeed times the fixed step.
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

                // Waits 2, 3 or 4 seconds between targets.
                yield return new WaitForSeconds(Random.Range(2, 5));
            }
            yield return null;
        }
    }
}
