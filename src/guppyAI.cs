/*
 * Runs one goldfish from spawn to death: it wanders, gets hungry, chases and eats food, grows
 * through four stages, drops coins, and dies of hunger, poison or being eaten. OnEnable resets the
 * fish and reads speed, hunger rate, drop rate, skin and upgrade level from PlayerPrefs, then
 * starter schedules the wander coroutine. Each physics step, Movement, HungerManagement and Growth
 * run while the fish is alive, and deathSequence runs once it is dead. The wander coroutine and
 * Movement share goTo and findFood. The object's tag records the growth stage or "Dead", and it
 * picks the textures, the coin pool and the renderer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class guppyAI : MonoBehaviour
{
    /// <summary>
    /// Collider radius per growth stage, indexed by growthLevel (0 baby to 3 king). OnEnable applies
    /// entry 0 and growth the entry of each new level.
    /// </summary>
    readonly float[] colliderSize = { 0.4f, 0.5f, 0.6f, 0.7f };

    [Header("Attributes")]
    public float hunger, moveSpeed, rotSpeed, startSpeed, hungerRate, speedNorm, speedFood, acceleration;
    /// <summary>
    /// growthLevel runs from 0 to 3 and indexes sizeArray, mRend, anim and colliderSize. growthRate
    /// is the number of food points needed to reach the next stage.
    /// </summary>
    public int growthLevel, growthRate;
    /// <summary>
    /// wanderDelay.x is the delay before wandering starts and the low end of each random wait
    /// between wander points. wanderDelay.y is the high end. OnEnable sets coinDropDelay.
    /// </summary>
    public Vector2 wanderDelay, coinDropDelay;
    /// <summary>
    /// While this is true, nextMove uses startSpeed and only this mode can clear it. It is cleared
    /// once the fish is within 1 unit of goTo.
    /// </summary>
    public bool spawnMove;

    [Header("Setup Fields")]
    public bool active;
    public Transform target;
    public GameObject[] foodArray;
    /// <summary>
    /// sizeArray holds one model per growth stage, and only the current one is active. The effect
    /// arrays are pools: the first inactive entry is moved and shown, and nothing happens if every
    /// entry is busy.
    /// </summary>
    public GameObject[] sizeArray, growEffectArray, deathEffectArray;
    /// <summary>
    /// These are coin pools for the medium, large and king stages. dropper reuses them in the same
    /// first-inactive way.
    /// </summary>
    public Transform[] silverCoinArray, goldCoinArray, treasureArray;
    /// <summary>
    /// droppingCoins stops Growth from starting a second coinDrop coroutine while one is running.
    /// </summary>
    bool findFood, isAlive, droppingCoins;
    /// <summary>
    /// goTo is the current destination. The wander coroutine writes it with random points, and
    /// Movement overwrites it with the food position while chasing.
    /// </summary>
    Vector3 goTo;
    GameObject nearestFood;
    float lastFrameX;
    /// <summary>
    /// foodEaten adds up food values since the last growth step and is compared with growthRate.
    /// </summary>
    int foodEaten;
    public SkinnedMeshRenderer[] mRend;
    /// <summary>
    /// Per stage, index 0 is shown while hunger is 50 or less, index 1 above 50, and index 2 after
    /// death. OnEnable replaces index 0 with the chosen skin.
    /// </summary>
    public Texture[] babyTex, mediumTex, largeTex, kingTex;
    public Animator[] anim;
    public AudioSource[] eatSFX;
    

    [Header("Skins")]
    public Texture[] defaultSkin;
    public Texture[] calicoSkin, clownSkin;


    void OnEnable()
    {
        // OnEnable runs on every activation, so a pooled fish that is enabled again starts its
        // whole cycle over, including a new spawn destination and a new wander schedule.
        starter();
        active = true;
        // These values overwrite the inspector values each time, and GetFloat gives 0 for a
        // missing key. The upgrade bonuses below add to them.
        moveSpeed = PlayerPrefs.GetFloat("goldfishMoveSpeed");
        hungerRate = PlayerPrefs.GetFloat("goldfishHungerRate");
        coinDropDelay.x = PlayerPrefs.GetFloat("goldfishDropRate");
        // For example, a saved drop rate of 10 makes each coin wait a random 10 to 12 seconds.
        coinDropDelay.y = coinDropDelay.x * 1.2f;
        hunger = 0;
        foodEaten = 0;
        growthLevel = 0;
        GetComponent<SphereCollider>().radius = colliderSize[0];
        // The integer Range excludes its upper bound, so the first growth needs 2 or 3 food
        // points.
        growthRate = UnityEngine.Random.Range(2, 4);
        findFood = false;
        isAlive = true;
        droppingCoins = false;
        sizeArray[0].transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        lastFrameX = transform.position.x;
        transform.rotation = Quaternion.Euler(Vector3.zero);
        // Movement, death and dropper read this tag to pick the stage's renderer and coin pool.
        gameObject.tag = "GoldfishSmall";
        sizeArray[0].SetActive(true);

        target = null;

        // The loop starts at 1 so that only the baby model stays visible.
        for (int i = 1; i < sizeArray.Length; i++)
        {
            sizeArray[i].SetActive(false);
        }
        spawnMove = true;


        //set skin
        switch (PlayerPrefs.GetInt("goldfishActiveSkin"))
        {
            // Only each stage's normal texture (index 0) is swapped for the skin. The hungry and
            // dead textures stay as they were assigned.
            case 0:
                babyTex[0] = defaultSkin[0];
                mediumTex[0] = defaultSkin[1];
                largeTex[0] = defaultSkin[2];
                kingTex[0] = defaultSkin[3];
                break;

            case 1:
                babyTex[0] = calicoSkin[0];
                mediumTex[0] = calicoSkin[1];
                largeTex[0] = calicoSkin[2];
                kingTex[0] = calicoSkin[3];
                break;

            case 2:
                babyTex[0] = clownSkin[0];
                mediumTex[0] = clownSkin[1];
                largeTex[0] = clownSkin[2];
                kingTex[0] = clownSkin[3];
                break;

            default:
                break;
        }

        //upgrade test
        switch (PlayerPrefs.GetInt("goldfishUpgradeLevel"))
        {
            // The bonuses add to the values just read. For example, level 3 with a saved speed of
            // 5 and hunger rate of 6 gives moveSpeed 9 and hungerRate 4. Any other level leaves
            // both unchanged.
            case 0:
                break;

            case 1:
                moveSpeed = moveSpeed + 2;
                break;

            case 2:
                moveSpeed = moveSpeed + 2;
                hungerRate = hungerRate - 2;
                break;

            case 3:
                moveSpeed = moveSpeed + 4;
                hungerRate = hungerRate - 2;
                break;

            default:
                break;
        }

        // These run after the upgrades so both include the bonus. speedNorm keeps the full speed
        // so that nextMove can restore moveSpeed after a chase.
        speedFood = moveSpeed * 0.5f;
        speedNorm = moveSpeed;
    }

    void starter()
    {
        // The first destination's x is drawn up to 6 rather than up to spawnXMax, and z is 0.
        goTo = new Vector3(UnityEngine.Random.Range(levelManager.spawnXMin, 6), UnityEngine.Random.Range(levelManager.spawnYMin, levelManager.spawnYMax), 0);
        Invoke("freeMove", wanderDelay.x);
    }

    void freeMove()
    {
        // freeMove runs later through Invoke, when the fish may already be inactive.
        // StartCoroutine cannot run on an inactive object.
        if (this.gameObject.activeSelf)
        {
            StartCoroutine(wander());
        }
    }

    void FixedUpdate()
    {
        // After death sets isAlive to false, only the float-away movement runs. Hunger and growth
        // stop.
        if (isAlive)
        {
            Movement();
            HungerManagement();
            Growth();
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
                // The fish keeps its chosen food until that object is deactivated, whether eaten
                // or removed, and only then searches again. The search result may be null, which
                // the check below handles.
                if (!nearestFood.activeSelf)
                {
                    nearestFood = Selector.Finder(foodArray, transform);
                }
            }
            else
            {
                nearestFood = Selector.Finder(foodArray, transform);
            }

            //switch statement to change textures
            switch (this.gameObject.tag)
            {
                // The tag picks the renderer for the current stage and gives it its hungry
                // texture.
                case "GoldfishSmall":
                    mRend[0].material.SetTexture("_MainTex", babyTex[1]);
                    break;

                case "GoldfishMedium":
                    mRend[1].material.SetTexture("_MainTex", mediumTex[1]);
                    break;

                case "GoldfishLarge":
                    mRend[2].material.SetTexture("_MainTex", largeTex[1]);
                    break;

                case "GoldfishKing":
                    mRend[3].material.SetTexture("_MainTex", kingTex[1]);
                    break;

                default:
                    break;
            }
            
        }
        else
        {
            switch (this.gameObject.tag)
            {
                case "GoldfishSmall":
                    mRend[0].material.SetTexture("_MainTex", babyTex[0]);
                    break;

                case "GoldfishMedium":
                    mRend[1].material.SetTexture("_MainTex", mediumTex[0]);
                    break;

                case "GoldfishLarge":
                    mRend[2].material.SetTexture("_MainTex", largeTex[0]);
                    break;

                case "GoldfishKing":
                    mRend[3].material.SetTexture("_MainTex", kingTex[0]);
                    break;

                default:
                    break;
            }
            
        }

        // findFood stays set while the food is there. Meanwhile wander stops picking new spots.
        if (nearestFood != null && nearestFood.activeSelf)
        {
            // OnTriggerEnter compares against target, so the fish only eats the food it chose
            // here.
            target = nearestFood.transform;
            findFood = true;
            goTo = target.position;
            nextMove(goTo);
        }
        else
        {
            findFood = false;
            // With no food, the fish keeps heading for the last point chosen by wander.
            nextMove(goTo);
        }

        // Moving right turns the current stage model toward yaw 0, and moving left turns it toward
        // yaw -180. No change in x leaves it as it is. For example, a rotSpeed of 5 at a 0.02 step
        // moves 10% of the way each step.
        if (transform.position.x > lastFrameX)
        {
            sizeArray[growthLevel].transform.rotation = Quaternion.Slerp(sizeArray[growthLevel].transform.rotation, Quaternion.Euler(0, 0, 0), rotSpeed * Time.deltaTime);
        }
        else if (transform.position.x < lastFrameX)
        {
            sizeArray[growthLevel].transform.rotation = Quaternion.Slerp(sizeArray[growthLevel].transform.rotation, Quaternion.Euler(0, -180, 0), rotSpeed * Time.deltaTime);
        }

        lastFrameX = transform.position.x;
    }

    void nextMove(Vector3 moveTarget)
    {
        // There are three modes: the spawn glide, normal wandering, and chasing food.
        if (!spawnMove)
        {
            if (!findFood)
            {
                // This restores the full speed that was kept in speedNorm.
                moveSpeed = speedNorm;
                Vector3 currentVelocity = Vector3.zero;
                transform.position = Vector3.SmoothDamp(transform.position, moveTarget, ref currentVelocity, moveSpeed * Time.deltaTime);
            }
            else if (findFood)
            {
                // The speed is interpolated from a quarter of moveSpeed toward speedFood by
                // acceleration*deltaTime. For example, with moveSpeed 8, speedFood 4, acceleration
                // 10 and a step of 0.02, t is 0.2 and the speed is 2.4 units per second. Each call
                // starts again from moveSpeed/4.
                float gradualSpeed = Mathf.Lerp(moveSpeed / 4, speedFood, acceleration * Time.deltaTime);
                transform.position = Vector3.MoveTowards(transform.position, moveTarget, gradualSpeed * Time.deltaTime);
            }
        }
        else
        {
            Vector3 currentVelocity = Vector3.zero;
            transform.position = Vector3.SmoothDamp(transform.position, moveTarget, ref currentVelocity, startSpeed * Time.deltaTime);

            // The spawn glide ends within 1 unit of goTo, and normal movement takes over from then
            // on.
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
            // A new random point is picked only while the fish is not chasing food, followed by a
            // random wait within wanderDelay.
            if (!findFood)
            {
                goTo = new Vector3(UnityEngine.Random.Range(levelManager.spawnXMin, levelManager.spawnXMax), UnityEngine.Random.Range(levelManager.spawnYMin, levelManager.spawnYMax), 0);
                yield return new WaitForSeconds(UnityEngine.Random.Range(wanderDelay.x, wanderDelay.y));
            }
            
            // This yield lets a chasing fish wait one frame at a time, so the endless loop never
            // blocks the frame.
            yield return null;
        }
    }

    void HungerManagement()
    {
        // For example, a hungerRate of 4 passes 50 after 12.5 seconds and 100 after 25 seconds
        // unless the fish eats.
        hunger = (hunger + (Time.deltaTime * hungerRate));
        if (hunger > 100)
        {
            // death clears isAlive, so FixedUpdate stops calling this method, and death runs only
            // once from hunger.
            death();
        }
    }

    public void death()
    {
        // The switch must run before the tag is set to "Dead", because the tag picks which
        // renderer gets its dead texture.
        anim[growthLevel].SetTrigger("die");
        switch (this.gameObject.tag)
        {
            case "GoldfishSmall":
                mRend[0].material.SetTexture("_MainTex", babyTex[2]);
                break;

            case "GoldfishMedium":
                mRend[1].material.SetTexture("_MainTex", mediumTex[2]);
                break;

            case "GoldfishLarge":
                mRend[2].material.SetTexture("_MainTex", largeTex[2]);
                break;

            case "GoldfishKing":
                mRend[3].material.SetTexture("_MainTex", kingTex[2]);
                break;

            default:
                break;
        }
        gameObject.tag = "Dead";
        droppingCoins = false;
        isAlive = false;
        StopAllCoroutines();
        // The counter is reduced once here. eaten and poisoned check isAlive so they do not reduce
        // it again.
        levelManager.goldfishCount--;
    }

    /// <summary>
    /// The piranha calls this through SendMessage when it catches this fish.
    /// </summary>
    public void eaten()
    {
        gameObject.tag = "Dead";
        droppingCoins = false;
        StopCoroutine(wander());
        StopCoroutine(coinDrop());
        // A fish that already died of hunger was counted in death, so it is counted only while
        // still alive.
        if (isAlive) {levelManager.goldfishCount--;}

        for (int i = 0; i < deathEffectArray.Length; i++)
        {
            if (!deathEffectArray[i].activeSelf)
            {
                deathEffectArray[i].transform.position = transform.position;
                deathEffectArray[i].SetActive(true);
                break;
            }
        }

        // Deactivating the object ends its physics updates and its running coroutines.
        gameObject.SetActive(false);
    }

    public void poisoned()
    {
        // Poison only acts on a live fish, so death never runs twice.
        if (isAlive) {death();}
    }

    void deathSequence()
    {
        // The body rises at 2 units per second toward y = 15 and is hidden once it passes y = 8.
        transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, 15, transform.position.z), 2.0f * Time.deltaTime);
        if (transform.position.y > 8)
        {
            gameObject.SetActive(false);
        }
    }

    IEnumerator coinDrop()
    {
        droppingCoins = true;
        // The condition is checked after each drop, so the loop ends at the first check after the
        // fish dies.
        while (growthLevel >= 1 && isAlive)
        {
            yield return new WaitForSeconds(UnityEngine.Random.Range(coinDropDelay.x, coinDropDelay.y));
            dropper();
        }
        // Clearing the flag lets Growth start a new coinDrop later.
        droppingCoins = false;
        yield return null;
    }

    void dropper()
    {
        // Medium fish drop silver, large fish gold, and king fish treasure. A small or dead fish
        // drops nothing, and a full pool skips the drop.
        switch (this.gameObject.tag)
        {
            case "GoldfishMedium":
                for (int i = 0; i < silverCoinArray.Length; i++)
                {
                    if (!silverCoinArray[i].gameObject.activeSelf)
                    {
                        silverCoinArray[i].position = transform.position;
                        silverCoinArray[i].gameObject.SetActive(true);
                        break;
                    }
                }
                break;

            case "GoldfishLarge":
                for (int i = 0; i < goldCoinArray.Length; i++)
                {
                    if (!goldCoinArray[i].gameObject.activeSelf)
                    {
                        goldCoinArray[i].position = transform.position;
                        goldCoinArray[i].gameObject.SetActive(true);
                        break;
                    }
                }
                break;

            case "GoldfishKing":
                for (int i = 0; i < treasureArray.Length; i++)
                {
                    if (!treasureArray[i].gameObject.activeSelf)
                    {
                        treasureArray[i].position = transform.position;
                        treasureArray[i].gameObject.SetActive(true);
                        break;
                    }
                }
                break;

            default:
                break;
        }
    }

    void Growth()
    {
        // The growthLevel check caps growth at stage 3, so a king fish eats without growing.
        if (foodEaten >= growthRate && growthLevel < 3)
        {
            SphereCollider collider = GetComponent<SphereCollider>();
            sizeArray[growthLevel].SetActive(false);
            growthLevel = growthLevel + 1;
            sizeArray[growthLevel].SetActive(true);
            // The collider grows with the model, which changes the range at which OnTriggerEnter
            // fires.
            collider.radius = colliderSize[growthLevel];
            for (int i = 0; i < growEffectArray.Length; i++)
            {
                if (!growEffectArray[i].activeSelf)
                {
                    growEffectArray[i].transform.position = transform.position;
                    growEffectArray[i].SetActive(true);
                    break;
                }
            }
            // The next threshold rises by three times the new level. Starting from 2, it goes
            // 2+3=5, then 5+6=11, then 11+9=20. Points above the threshold are dropped when
            // foodEaten is reset.
            growthRate = growthRate + (3 * growthLevel);
            foodEaten = 0;
            switch (growthLevel)
            {
                case 1:
                    gameObject.tag = "GoldfishMedium";
                    break;
                case 2:
                    gameObject.tag = "GoldfishLarge";
                    break;
                case 3:
                    gameObject.tag = "GoldfishKing";
                    break;
                default:
                    gameObject.tag = "GoldfishSmall";
                    break;
            }
            // Coins start at the first growth, and the flag keeps a single drop loop running
            // through later stages.
            if (!droppingCoins)
            {
                StartCoroutine(coinDrop());
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Only the food chosen as target is eaten. Food the fish brushes past on the way is
        // ignored.
        if (other.gameObject.transform == target)
        {
            switch (other.tag)
            {
                case "Foodlvl1":
                    eatFood(1);
                    break;

                case "Foodlvl2":
                    eatFood(2);
                    break;

                case "Foodlvl3":
                    eatFood(3);
                    break;

                default:
                    break;
            }
            // The food is hidden even when its tag matches no value case.
            other.gameObject.SetActive(false);
        }
    }

    public void eatFood(int foodValue)
    {
        anim[growthLevel].SetTrigger("eat");
        // hunger goes back to 0, so the hungry texture and food search stop on the next step.
        hunger = 0;
        foodEaten = foodEaten + foodValue;
        findFood = false;
        for (int i = 0; i < eatSFX.Length; i++)
        {
            if (!eatSFX[i].isPlaying)
            {
                eatSFX[i].Play();
                break;
            }
        }
        // Clearing nearestFood makes the next hungry step search again instead of reusing the
        // eaten object.
        nearestFood = null;
        levelManager.foodCount--;
    }
}
