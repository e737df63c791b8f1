/*
 * Moves a pet around the tank and periodically releases pooled goldfish at its position. A wander
 * coroutine picks a random point in levelManager's spawn bounds every 3 to 6 seconds. Each physics
 * step eases toward that point and turns the pet to face the way it moves. A birthing coroutine
 * waits a random time within birthRate and then calls BabySelector. BabySelector reactivates
 * inactive goldfishArray entries and raises levelManager.goldfishCount for each one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bigMommaAI : MonoBehaviour
{
    [Header("Attributes")]
    public float moveSpeed;
    public float rotSpeed;
    public Vector2 birthRate;

    [Header("Setup Fields")]
    public Transform target;
    private Vector3 goTo;
    private float lastFrameX;

    public Transform[] goldfishArray;
    private bool doubleDrop;
    public AudioSource sfx;

    private void Start()
    {
        StartCoroutine(wander());
        StartCoroutine(birthing());
        lastFrameX = transform.position.x;
        transform.rotation = Quaternion.Euler(Vector3.zero);

        // Levels 1 and 2 cut 3 and 7 seconds from the saved spawn rate. Level 3 keeps the 7-second
        // cut and also enables double drops. A rate of 20 at level 2 gives a range of 13 to 15.6
        // seconds.
        switch (PlayerPrefs.GetInt("bigMommaUpgradeLevel"))
        {
            case 0:
                birthRate.x = PlayerPrefs.GetFloat("bigMommaSpawnRate");
                break;

            case 1:
                birthRate.x = PlayerPrefs.GetFloat("bigMommaSpawnRate") - 3;
                break;

            case 2:
                birthRate.x = PlayerPrefs.GetFloat("bigMommaSpawnRate") - 7;
                break;

            case 3:
                birthRate.x = PlayerPrefs.GetFloat("bigMommaSpawnRate") - 7;
                doubleDrop = true;
                break;

            default:
                birthRate.x = PlayerPrefs.GetFloat("bigMommaSpawnRate");
                break;

        }
        birthRate.y = birthRate.x * 1.2f;
    }

    void FixedUpdate()
    {
        Movement();
    }

    private void Movement()
    {
        nextMove(goTo);



        if (transform.position.x > lastFrameX)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, 0), rotSpeed * Time.deltaTime);
        }
        else if (transform.position.x < lastFrameX)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 180f, 0), rotSpeed * Time.deltaTime);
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
        while(levelManager.gameLive)
        {
            goTo = new Vector3(Random.Range(levelManager.spawnXMin, levelManager.spawnXMax), Random.Range(levelManager.spawnYMin, levelManager.spawnYMax), 0);
            yield return new WaitForSeconds(Random.Range(3, 7));
        }
    }

    IEnumerator birthing()
    {
        while (levelManager.gameLive)
        {
            yield return new WaitForSeconds(Random.Range(birthRate.x, birthRate.y));
            BabySelector();
        }
        yield return null;
    }

    private void BabySelector()
    {
        int spw = 1;

        // Random.Range(0,5) returns 0 to 4, so with doubleDrop there is a one-in-five chance of
        // releasing two goldfish instead of one.
        if (doubleDrop && Random.Range(0,5) == 3)
        {
            spw = 2;
        }

        int count = 0;

        // The pool is scanned from the start until spw fish are released, and each release plays
        // the sound. A full pool releases none and leaves goldfishCount unchanged.
        for (int i = 0; i < goldfishArray.Length; i++)
        {
            if (!goldfishArray[i].gameObject.activeSelf)
            {
                goldfishArray[i].position = transform.position;
                goldfishArray[i].gameObject.SetActive(true);
                levelManager.goldfishCount++;
                sfx.Play();
                count++;
                if (count >= spw)
                {
                    return;
                }
            }
        }

    }

}
