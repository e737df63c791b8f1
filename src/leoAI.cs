/*
 * Moves a pet around the tank and, on start, publishes slowdown factors into levelManager's static
 * fields. It marks levelManager.leo and sets leoCoinSlow and leoFoodSlow from the saved upgrade
 * level. It then wanders toward a random point in the spawn bounds every 5 to 9 seconds, turning
 * to face its direction of travel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class leoAI : MonoBehaviour
{
    [Header("Attributes")]
    public float moveSpeed;
    public float rotSpeed;
    public Vector2 delay;

    [Header("Setup Fields")]
    public Transform target;
    private Vector3 goTo;
    private float lastFrameX;

    private void Start()
    {
        StartCoroutine(wander());
        lastFrameX = transform.position.x;
        levelManager.leo = true;
        transform.rotation = Quaternion.Euler(Vector3.zero);

        if (levelManager.leo == true)
        {
            // Coin and food factors rise with level: 1.2 and 1.2, 1.5 and 1.2, 1.5 and 1.5, then 2
            // and 2. Any other level writes nothing, so both fields keep whatever value they
            // already held.
            switch (PlayerPrefs.GetInt("leoUpgradeLevel"))
            {
                case 0:
                    levelManager.leoCoinSlow = 1.2f;
                    levelManager.leoFoodSlow = 1.2f;
                    break;

                case 1:
                    levelManager.leoCoinSlow = 1.5f;
                    levelManager.leoFoodSlow = 1.2f;
                    break;

                case 2:
                    levelManager.leoCoinSlow = 1.5f;
                    levelManager.leoFoodSlow = 1.5f;
                    break;

                case 3:
                    levelManager.leoCoinSlow = 2f;
                    levelManager.leoFoodSlow = 2f;
                    break;
            }
        }
    }

    void FixedUpdate()
    {
        Movement();
    }

    private void Movement()
    {
        nextMove(goTo);

        // Moving right turns the pet toward 180 degrees, and moving left turns it back toward 0.
        // When x is unchanged the rotation is left as it is.
        if (transform.position.x > lastFrameX)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 180f, 0), rotSpeed * Time.deltaTime);
        }
        else if (transform.position.x < lastFrameX)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, 0), rotSpeed * Time.deltaTime);
        }
        lastFrameX = transform.position.x;
    }

    void nextMove(Vector3 moveTarget)
    {
        Vector3 velocity = Vector3.zero;
        transform.position = Vector3.SmoothDamp(transform.position, moveTarget, ref velocity, moveSpeed * Time.deltaTime);
    }

    IEnumerator wander()
    {
        while (levelManager.gameLive)
        {
            goTo = new Vector3(Random.Range(levelManager.spawnXMin, levelManager.spawnXMax), Random.Range(levelManager.spawnYMin, levelManager.spawnYMax), 0);
            yield return new WaitForSeconds(Random.Range(5, 10));
        }
    }
}
