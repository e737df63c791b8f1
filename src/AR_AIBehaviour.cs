/*
 * Moves one fish between three behaviours chosen by two public flags that FixedUpdate checks every
 * physics step: swim toward the food, halt facing lookAtTarget, or wander. Awake clears both flags
 * and stores the component in the static instance, so other scripts can flip the flags. It then
 * starts the wander coroutine, which keeps choosing random points inside the min/max box. Each
 * branch hands its point to nextMove, which eases the position toward it.
 */
using System.Collections;
using UnityEngine;

public class AR_AIBehaviour : MonoBehaviour
{
    public static AR_AIBehaviour instance;

    [Header("Setup Fields")]
    public bool findFood;

    [Header("Setup Fields")]
    public bool goldfishTrue;

    private Vector3 goTo;
    private Vector3 stop;

    public GameObject love;
    public GameObject food;

    public Transform lookAtTarget;
    public Transform foodTarget;

    [Header("Attributes")]
    public float moveSpeed;

    [Header("Attributes")]
    public float rotSpeed;

    [Header("Attributes")]
    public float findFoodSpeed;

    public float xPosMin;
    public float xPosMax;
    public float yPosMin;
    public float yPosMax;
    public float zPosMin;
    public float zPosMax;

    // Use this for initialization
    private void Awake()
    {
        goldfishTrue = false;
        stop = new Vector3(0f, 0f, 1f);
        instance = this;
        findFood = false;
        StartCoroutine(wander());
    }

    private void FixedUpdate()
    {
        if (findFood)
        {
            transform.LookAt(foodTarget);
            Vector3 newTarget = new Vector3(food.transform.position.x, food.transform.position.y, food.transform.position.z);
            nextMove(newTarget);
        }

        if (goldfishTrue)
        {
            transform.LookAt(lookAtTarget);
            // A moveSpeed of zero gives a smoothing time of zero while halted. The wander branch
            // sets it back to 12, so a moveSpeed set in the Inspector is replaced the first time
            // the fish wanders.
            moveSpeed = 0f;
            nextMove(stop);
        }
        else if (!goldfishTrue && !findFood)
        {
            moveSpeed = 12f;
            nextMove(goTo);
            transform.LookAt(goTo);
        }
    }

    private void OnMouseDown()
    {
        love.gameObject.SetActive(true);
    }

    private void nextMove(Vector3 moveTarget)
    {
        Vector3 velocity = Vector3.zero;

        // velocity starts from zero on every call, so each step depends only on the current
        // distance and a smoothing time of moveSpeed times the step length. At 12 and a 0.02 s
        // fixed step, that is 0.24 s.
        transform.position = Vector3.SmoothDamp(transform.position, moveTarget, ref velocity, moveSpeed * Time.deltaTime);
    }

    private IEnumerator wander()
    {
        while (true)
        {
            if (!findFood)
            {
                print("test");

                // While findFood is true, only the bare yield below runs, so the loop polls once a
                // frame and keeps the old goTo until wandering resumes.
                goTo = new Vector3(Random.Range(xPosMin, xPosMax), Random.Range(yPosMin, yPosMax), Random.Range(zPosMin, zPosMax));

                yield return new WaitForSeconds(5f);
            }

            yield return null;
        }
    }
}
