/*
 * Runs one shark that wanders, gets hungry and hunts the nearest active object in foodArray, drops
 * coins on a timer, and either sinks after starving or disappears when eaten. Awake saves the
 * inspector speed and hunger rate so that upgrades in OnEnable always start from the base values.
 * OnEnable also applies the saved skin and starts the wander and coinDrop coroutines. Each physics
 * step runs Movement and HungerManagement while the shark is alive, and deathSequence after death.
 * OnTriggerEnter only eats a "Piranha" that is the current target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class sharkAI : MonoBehaviour
{
    [Header("Attributes")]
    public float hunger, moveSpeed, rotSpeed, startSpeed, hungerSpeed, speedNorm, speedFood, acceleration;
    public Vector2 wanderDelay, coinDropDelay;
    public bool spawnMove;

    [Header("Setup Fields")]
    public Transform target;
    public GameObject[] foodArray;
    public GameObject[] deathEffectArray;
    public Transform[] coinArray;
    /// <summary>
    /// actualObject is the model that gets turned toward the direction of travel.
    /// </summary>
    public GameObject actualObject;
    bool findFood, isAlive;
    Vector3 goTo;
    GameObject nearestFood;
    float lastFrameX;
    /// <summary>
    /// These hold the inspector values from Awake, so repeated activations never add the upgrade
    /// bonuses twice.
    /// </summary>
    float baseSpeed, baseHunger;
    public SkinnedMeshRenderer mRend;
    /// <summary>
    /// tex index 0 is normal, 1 is hungry and 2 is dead. skins holds the choices copied into index
    /// 0.
    /// </summary>
    public Texture[] tex, skins;
    public Animator anim;
    public AudioSource[] eatSFX;

    void Awake()
    {
        baseSpeed = moveSpeed;
        baseHunger = hungerSpeed;
    }

    void OnEnable()
    {
        hunger = 0;
        findFood = false;
        isAlive = true;
        // Both coroutines restart on each activation, so coin drops count from spawn.
        StartCoroutine(wander());
        StartCoroutine(coinDrop());
        lastFrameX = transform.position.x;
        transform.rotation = Quaternion.Euler(Vector3.zero);
        spawnMove = true;
        gameObject.tag = "Shark";


        //switch statement, set skins

        switch (PlayerPrefs.GetInt("sharkActiveSkin"))
        {
            case 0:
                tex[0] = skins[0];
                break;

            case 1:
                tex[0] = skins[1];
                break;

            default:
                break;
        }

        // This restores the base values before the upgrade adds to them. For example, level 3 with
        // a base speed of 6 and hunger rate of 5 gives moveSpeed 10 and hungerSpeed 3.
        moveSpeed = baseSpeed;
        hungerSpeed = baseHunger;
        switch (PlayerPrefs.GetInt("sharkUpgradeLevel"))
        {
            case 0:
                break;

            case 1:
                moveSpeed = moveSpeed + 2;
                break;

            case 2:
                moveSpeed = moveSpeed + 2;
                hungerSpeed = hungerSpeed - 2;
                break;

            case 3:
                moveSpeed = moveSpeed + 4;
                hungerSpeed = hungerSpeed - 2;
                break;

            default:
                break;
        }
        // speedNorm is the speed nextMove returns to after a chase.
        speedNorm = moveSpeed;
    }

    void starter()
    {
        goTo = new Vector3(UnityEngine.Random.Range(levelManager.spawnXMin, 6), UnityEngine.Random.Range(levelManager.spawnYMin, levelManager.spawnYMax), 0);
        Invoke("freeMove", wanderDelay.x);
    }

    void freeMove()
    {
        StartCoroutine(wander());
    }

    void FixedUpdate()
    {
        if (isAlive)
        {
            Movement();
            HungerManagement();
        }
        else
        {
            deathSequence();
        }
    }

    void Movement()
    {
        if (hunger > 50)
        {
            if(nearestFood != null)
            {
                // The current target is kept until it is deactivated, and only then does the shark
                // search again.
                if (!nearestFood.activeSelf)
                {
                    nearestFood = Selector.Finder(foodArray, transform);
                }
            }
            else
            {
                nearestFood = Selector.Finder(foodArray, transform);
            }
            mRend.material.SetTexture("_MainTex", tex[1]);
        }
        else
        {
            mRend.material.SetTexture("_MainTex", tex[0]);
        }

        // A target found here is only eaten in OnTriggerEnter if it is tagged "Piranha".
        if (nearestFood != null && nearestFood.activeSelf)
        {
            target = nearestFood.transform;
            findFood = true;
            goTo = target.position;
            nextMove(goTo);
        }
        else
        {
            findFood = false;
            // Wandering happens in the z = 0 plane.
            goTo.z = 0;
            nextMove(goTo);
        }

        if (transform.position.x > lastFrameX)
        {
            // Moving right turns the model toward yaw 180, and moving left toward yaw 0.
            actualObject.transform.rotation = Quaternion.Slerp(actualObject.transform.rotation, Quaternion.Euler(actualObject.transform.rotation.x, 180, actualObject.transform.rotation.z), rotSpeed * Time.deltaTime);
        }
        else if (transform.position.x < lastFrameX)
        {
            actualObject.transform.rotation = Quaternion.Slerp(actualObject.transform.rotation, Quaternion.Euler(actualObject.transform.rotation.x, 0, actualObject.transform.rotation.z), rotSpeed * Time.deltaTime);
        }

        lastFrameX = transform.position.x;
    }

    void nextMove(Vector3 moveTarget)
    {
        // The spawn glide with startSpeed ends within 1 unit of goTo, and after that the shark
        // either wanders or chases.
        if (!spawnMove)
        {
            if (!findFood)
            {
                moveSpeed = speedNorm;
                Vector3 currentVelocity = Vector3.zero;
                transform.position = Vector3.SmoothDamp(transform.position, moveTarget, ref currentVelocity, moveSpeed * Time.deltaTime);
            }
            else if (findFood)
            {
                // The chase speed is interpolated from a quarter of moveSpeed toward speedFood and
                // is recomputed from that start on every call.
                float gradualSpeed = Mathf.Lerp(moveSpeed / 4, speedFood, acceleration * Time.deltaTime);
                transform.position = Vector3.MoveTowards(transform.position, moveTarget, gradualSpeed * Time.deltaTime);
            }
        }
        else
        {
            Vector3 currentVelocity = Vector3.zero;
            transform.position = Vector3.SmoothDamp(transform.position, moveTarget, ref currentVelocity, startSpeed * Time.deltaTime);

            if (Vector3.Distance(goTo, transform.position) < 1)
            {
                spawnMove = false;
            }
        }
    }

    IEnumerator wander()
    {
        while (true)
        {
            // New points are picked only while not chasing.
            if (!findFood)
            {
                goTo = new Vector3(UnityEngine.Random.Range(levelManager.spawnXMin, levelManager.spawnXMax), UnityEngine.Random.Range(levelManager.spawnYMin, levelManager.spawnYMax), 0);
                yield return new WaitForSeconds(UnityEngine.Random.Range(wanderDelay.x, wanderDelay.y));
            }

            // The one-frame yield keeps the endless loop from blocking.
            yield return null;
        }
    }

    public void death()
    {
        // The dead texture is set here, and deathSequence sets the die trigger.
        mRend.material.SetTexture("_MainTex", tex[2]);
        
        gameObject.tag = "Dead";
        isAlive = false;
        StopAllCoroutines();
        // Setting isAlive to false makes FixedUpdate switch to deathSequence from the next step.
        levelManager.sharkCount--;
    }

    void deathSequence()
    {
        anim.SetTrigger("die");
        // The body sinks at 2 units per second toward y = -15 and is hidden below y = -8.
        transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, -15, transform.position.z), 2.0f * Time.deltaTime);
        if (transform.position.y < -8)
        {
            gameObject.SetActive(false);
        }
    }

    void HungerManagement()
    {
        hunger = (hunger + (Time.deltaTime * hungerSpeed));
        // For example, a hungerSpeed of 5 turns the shark hungry after 10 seconds and kills it
        // after 20 unless it eats.
        if (hunger > 100)
        {
            death();
        }
    }

    public void eatFood()
    {
        anim.SetTrigger("eat");
        hunger = 0;

        for (int i = 0; i < eatSFX.Length; i++)
        {
            if (!eatSFX[i].isPlaying)
            {
                eatSFX[i].Play();
                break;
            }
        }

        findFood = false;
        // Clearing nearestFood makes the next hungry step search again.
        nearestFood = null;
    }

    IEnumerator coinDrop()
    {
        while (isAlive)
        {
            // A coin drops after each random wait within coinDropDelay for as long as the shark
            // lives.
            yield return new WaitForSeconds(UnityEngine.Random.Range(coinDropDelay.x, coinDropDelay.y));
            dropper();
        }
        yield return null;
    }

    void dropper()
    {
        // The first inactive coin is placed at the shark, and nothing drops if all coins are in
        // use.
        for (int i = 0; i < coinArray.Length; i++)
        {
            if (!coinArray[i].gameObject.activeSelf)
            {
                coinArray[i].position = transform.position;
                coinArray[i].gameObject.SetActive(true);
                break;
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Piranha"))
        {
            // target is null until the shark first chases something, so it is checked before the
            // comparison.
            if (target != null && other.gameObject == target.gameObject)
            {
                eatFood();
                // This calls the piranha's eaten, which reduces the piranha count and hides it.
                other.SendMessage("eaten");
            }
        }
    }

    public void eaten()
    {
        gameObject.tag = "Dead";
        // The count is reduced only if hunger has not already killed the shark.
        if (isAlive) {levelManager.sharkCount--;}
        isAlive = false;
        StopCoroutine(wander());
        StopCoroutine(coinDrop());

        for (int i = 0; i < deathEffectArray.Length; i++)
        {
            if (!deathEffectArray[i].activeSelf)
            {
                deathEffectArray[i].transform.position = transform.position;
                deathEffectArray[i].SetActive(true);
                break;
            }
        }

        // Deactivating the object stops its updates and coroutines.
        gameObject.SetActive(false);
    }
}
