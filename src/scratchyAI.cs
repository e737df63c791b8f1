/*
 * Moves a combat pet that hunts the nearest enemy and attacks on contact, and wanders when there
 * is nothing to chase. Each physics step keeps the current enemy until it goes inactive, then asks
 * Selector.Finder for a new one from enemyArray. With no enemy it heads for a random wander point
 * pushed to z 2. Touching a CaliMari, Catfish or Eel starts Attack, which deals damage after half
 * a second and turns hunting off. hunter turns hunting back on after attackDelay seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class scratchyAI : MonoBehaviour
{
    [Header("Attributes")]
    public float moveSpeed;
    public float rotSpeed;
    public float damage;

    [Header("Setup Fields")]
    public Transform target;
    public GameObject[] enemyArray;
    private bool isAlive;
    private bool hunting;
    private bool canCrit;
    private GameObject nearestEnemy;
    private float lastFrameX;
    private Vector3 goTo;
    public Animator anim;
    public int attackDelay;

    // Start is called before the first frame update
    void Start()
    {
        isAlive = true;
        hunting = true;
        canCrit = false;
        damage = 0;
        attackDelay = 4;
        StartCoroutine(wander());
        lastFrameX = transform.position.x;
        transform.rotation = Quaternion.Euler(Vector3.zero);

        // Upgrade levels set damage per hit to 0.5, 1, 1.5 and 1.5. Levels 2 and 3 also cut
        // attackDelay from 4 to 3, and level 3 enables criticals. Any other level falls back to
        // 0.5.
        switch (PlayerPrefs.GetInt("scratchyUpgradeLevel"))
        {
            case 0:
                damage = 0.5f;
                break;

            case 1:
                damage = 1f;
                break;

            case 2:
                damage = 1.5f;
                attackDelay = 3;
                break;

            case 3:
                damage = 1.5f;
                attackDelay = 3;
                canCrit = true;
                break;

            default:
                damage = 0.5f;
                break;
        }

    }

    void FixedUpdate()
    {
        if (isAlive)
        {
            Movement();
        }
    }

    private void Movement()
    {
        if (hunting)
        {
            if (nearestEnemy != null)
            {
                if (!nearestEnemy.activeSelf)
                {
                    nearestEnemy = Selector.Finder(enemyArray, transform);
                }
            }
            else
            {
                nearestEnemy = Selector.Finder(enemyArray, transform);
            }
        }
        else
        {
            // While hunting is off the enemy is dropped, so during the cooldown the pet wanders.
            // Once hunting resumes, it picks a fresh nearest enemy.
            nearestEnemy = null;
        }

        if (nearestEnemy != null && nearestEnemy.activeSelf)
        {
            target = nearestEnemy.transform;
            nextMove(target.position);
        }
        else
        {
            goTo.z = 2;
            nextMove(goTo);
        }

        if (transform.position.x > lastFrameX)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, 0), rotSpeed * Time.deltaTime);
        }
        else if (transform.position.x < lastFrameX)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, -180f, 0), rotSpeed * Time.deltaTime);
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
            yield return new WaitForSeconds(Random.Range(2, 5));
        }
        yield return null;
    }

    private void OnTriggerEnter(Collider other)
    {
        GameObject hitBy = other.gameObject;

        switch (other.gameObject.tag)
        {
            case "CaliMari":
                StartCoroutine(Attack(hitBy));
                anim.SetTrigger("attack");
                break;

            case "Catfish":
                StartCoroutine(Attack(hitBy));
                anim.SetTrigger("attack");
                break;

            case "Eel":
                StartCoroutine(Attack(hitBy));
                anim.SetTrigger("attack");
                break;

            default:
                break;
        }
    }

    IEnumerator Attack(GameObject other)
    {
        // The damage value is fixed when the coroutine starts. With canCrit, Random.Range(0,15)
        // returns 0 to 14, so a roll of 7 gives a one-in-fifteen chance of a 10-point hit.
        float attackDamage = damage;

        if (canCrit && Random.Range(0, 15) == 7)
        {
            attackDamage = 10f;
        }
        // Each trigger starts its own coroutine, so overlapping contacts each deal damage and each
        // schedule their own hunter call after attackDelay.
        yield return new WaitForSeconds(0.5f);
        other.SendMessage("TakeDamage", attackDamage);
        hunting = false;
        Invoke("hunter", attackDelay);
        yield return null;
    }

    void hunter()
    {
        hunting = true;
    }
}
