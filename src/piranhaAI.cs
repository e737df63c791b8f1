/*
 * Runs one piranha that wanders, gets hungry and hunts fish tagged "GoldfishSmall", drops coins on
 * a timer, and either floats away after starving or disappears when eaten. Awake saves the
 * inspector speed and hunger rate. OnEnable restores them, applies the saved skin and upgrade
 * level, and starts the wander and coinDrop coroutines at once. Each physics step runs Movement
 * and HungerManagement while the piranha is alive, and deathSequence after death. It catches its
 * prey through OnTriggerEnter, and a shark removes it through eaten.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class piranhaAI : MonoBehaviour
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
    /// actualObject is the model that gets turned to face the direction of travel.
    /// </summary>
    public GameObject actualObject;
    bool findFood, isAlive;
    Vector3 goTo;
    GameObject nearestFood;
    float lastFrameX;
    /// <summary>
    /// These are the inspector values saved in Awake, so upgrade bonuses start from the base on
    /// each activation instead of piling up.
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
        // Both coroutines start on every activation. Wander picks its first point straight away,
        // and the coin timer runs from spawn.
        StartCoroutine(wander());
        StartCoroutine(coinDrop());
        lastFrameX = transform.position.x;
        transform.rotation = Quaternion.Euler(Vector3.zero);
        spawnMove = true;
        // The shark only eats objects with this tag.
        gameObject.tag = "Piranha";

        //switch statement, set skin
        switch (PlayerPrefs.GetInt("piranhaActiveSkin"))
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

        //set the values depending on the saved upgrade level data
        moveSpeed = baseSpeed;
        hungerSpeed = baseHunger;
        // For example, a base speed of 5 and hunger rate of 6 at level 2 give moveSpeed 7 and
        // hungerSpeed 4. speedFood is not recomputed here and keeps its inspector value.
        switch (PlayerPrefs.GetInt("piranhaUpgradeLevel"))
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
        //change texture depending on hunger level
        if (hunger > 50)
        {
            //find nearest food only when hungry
            if (nearestFood != null)
            {
                // The fish is searched for again if it is gone or no longer tagged
                // "GoldfishSmall", which happens after it grew or died.
                if (!nearestFood.activeSelf || nearestFood.tag != "GoldfishSmall")
                {
                    nearestFood = Selector.PiranhaFinder(foodArray, transform);
                }
            }
            else
            {
                nearestFood = Selector.PiranhaFinder(foodArray, transform);
            }
            mRend.material.SetTexture("_MainTex", tex[1]);
        }
        else
        {
            mRend.material.SetTexture("_MainTex", tex[0]);
        }

        // The tag is checked again here, so a search that returned a grown fish is not chased.
        if (nearestFood != null && nearestFood.activeSelf && nearestFood.gameObject.CompareTag("GoldfishSmall"))
        {
            target = nearestFood.transform;
            findFood = true;
            goTo = target.position;
            nextMove(goTo);
        }
        else
        {
            findFood = false;
            // While not chasing, the piranha moves in the z = 3 plane. While chasing, it follows
            // the prey's z.
            goTo.z = 3;
            nextMove(goTo);
        }

        if (transform.position.x > lastFrameX)
        {
            // Moving right turns the model toward yaw -270, and moving left toward yaw -90.
            actualObject.transform.rotation = Quaternion.Slerp(actualObject.transform.rotation, Quaternion.Euler(0, -270, 0), rotSpeed * Time.deltaTime);
        }
        else if (transform.position.x < lastFrameX)
        {
            actualObject.transform.rotation = Quaternion.Slerp(actualObject.transform.rotation, Quaternion.Euler(0, -90, 0), rotSpeed * Time.deltaTime);
        }

        lastFrameX = transform.position.x;
    }

    void nextMove(Vector3 moveTarget)
    {
        // As in the other fish, the spawn glide uses startSpeed until the piranha is within 1 unit
        // of goTo.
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
                // The speed is interpolated from a quarter of moveSpeed toward speedFood and
                // starts again from that value on every call.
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
            // A new point is picked only while not chasing, and the wait between points is random
            // within wanderDelay.
            if (!findFood)
            {
                goTo = new Vector3(UnityEngine.Random.Range(levelManager.spawnXMin, levelManager.spawnXMax), UnityEngine.Random.Range(levelManager.spawnYMin, levelManager.spawnYMax), 0);
                yield return new WaitForSeconds(UnityEngine.Random.Range(wanderDelay.x, wanderDelay.y));
            }

            // When chasing, the loop waits one frame at a time so it never blocks.
            yield return null;
        }
    }

    /// <summary>
    /// Setting the tag to "Dead" first means sharks and searches no longer match it as a "Piranha".
    /// </summary>
    public void death()
    {
        gameObject.tag = "Dead";
        anim.SetTrigger("die");
        mRend.material.SetTexture("_MainTex", tex[2]);
        isAlive = false;
        // Stopping all coroutines ends wander and coin dropping.
        StopAllCoroutines();
        levelManager.piranhaCount--;
    }

    void deathSequence()
    {
        transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, 15, transform.position.z), 2.0f * Time.deltaTime);
        // The body rises toward y = 15 and is hidden above y = 10.
        if (transform.position.y > 10)
        {
            gameObject.SetActive(false);
        }
    }

    void HungerManagement()
    {
        // For example, a hungerSpeed of 4 turns the piranha hungry after 12.5 seconds and kills it
        // after 25.
        hunger = (hunger + (Time.deltaTime * hungerSpeed));
        if (hunger > 100)
        {
            death();
        }
    }

    /// <summary>
    /// Eating only resets hunger and clears the chase. It does not change any counter.
    /// </summary>
    public void eatFood()
    {
        hunger = 0;
        findFood = false;
        for (int i = 0; i < eatSFX.Length; i++)
        {
            if (!eatSFX[i].isPlaying)
            {
                eatSFX[i].Play();
                break;
            }
        }
        nearestFood = null;
        anim.SetTrigger("eat");
    }

    IEnumerator coinDrop()
    {
        // A drop happens after each random wait within coinDropDelay for as long as the piranha
        // lives.
        while (isAlive)
        {
            yield return new WaitForSeconds(UnityEngine.Random.Range(coinDropDelay.x, coinDropDelay.y));
            dropper();
        }
        yield return null;
    }

    void dropper()
    {
        // The first inactive coin is placed at the piranha, and nothing drops if all coins are
        // out.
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
        if (other.CompareTag("GoldfishSmall"))
        {
            // A fish counts only if it is the one chosen as target.
            if (other.gameObject.transform == target)
            {
                eatFood();
                // This calls the goldfish's eaten, which hides it and reduces the goldfish count.
                other.SendMessage("eaten");
            }
        }
    }

    public void eaten()
    {
        gameObject.tag = "Dead";
        // The count is reduced only if the piranha has not already died of hunger.
        if (isAlive) {levelManager.piranhaCount--;}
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
        
        // Deactivating the object ends its updates and coroutines.
        gameObject.SetActive(false);
    }
}
