/*
 * Wanders a fish between random points in an x/y rectangle at the fixed depth zPos and turns it to
 * face its direction of travel. The wander coroutine chooses the target. Update eases toward it,
 * then compares the new x with the previous frame's x to choose the facing.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class HomeTankAI : MonoBehaviour
{
    public bool findFood;

    public float moveSpeed;
    public float rotSpeed;

    public float xPosMin;
    public float xPosMax;
    public float yPosMin;
    public float yPosMax;
    public float zPos;

    private Vector3 goTo;

    private float lastFrameX;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(wander());
        findFood = false;
        lastFrameX = transform.position.x;
    }

    // Update is called once per frame
    void Update()
    {
        nextMove(goTo);

        // Moving toward +x turns the fish to yaw 180, and moving toward -x turns it to yaw 0; with
        // no change in x, the rotation is left alone. rotSpeed times the frame time is the slerp
        // fraction, so a larger rotSpeed turns faster.
        if (transform.position.x > lastFrameX)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 180f, 0), rotSpeed * Time.deltaTime);
        }
        else if (transform.position.x < lastFrameX)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0f, 0f, 0f), rotSpeed * Time.deltaTime);
        }

        // x is stored after the move, so the next frame compares against this frame's final
        // position.
        lastFrameX = transform.position.x;
        

    }

    void nextMove(Vector3 moveTarget)
    {
        Vector3 velocity = Vector3.zero;

        transform.position = Vector3.SmoothDamp(transform.position, moveTarget, ref velocity, moveSpeed * Time.deltaTime);

  

    }


    IEnumerator wander()
    {
        while (true)
        {
            if (!findFood)
            {
                print("test");

                goTo = new Vector3(Random.Range(xPosMin, xPosMax), Random.Range(yPosMin, yPosMax), zPos);

                // The pause is 3 to 6 whole seconds, because the int overload excludes 7.
                yield return new WaitForSeconds(Random.Range(3, 7));

            }
            yield return null;
        }
    }
}
