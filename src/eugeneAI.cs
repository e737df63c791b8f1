/*
 * Moves a ground-level pet sideways toward the nearest active coin and collects pickups it
 * touches. Each physics step keeps the current target until that object goes inactive or is tagged
 * Collected. It then asks Selector.Finder for a new one from coinArray, and with no usable coin it
 * heads for a random wander point. The animator's move flag follows whether x changed since the
 * previous step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class eugeneAI : MonoBehaviour
{
    [Header("Attributes")]
    public float moveSpeed;

    [Header("Setup Fields")]
    public Transform target;
    public GameObject[] coinArray;
    private bool isAlive;
    private GameObject nearestCoin;
    private float lastFrameX;
    private Vector3 goTo;
    public Animator anim;

    private void Start()
    {
        isAlive = true;
        levelManager.eugeneBonus = false;
        StartCoroutine(wander());
        lastFrameX = transform.position.x;
        transform.rotation = Quaternion.Euler(Vector3.zero);

        moveSpeed = PlayerPrefs.GetFloat("eugeneMoveSpeed");


        // Subtracting from the saved value shortens SmoothDamp's smooth time, so upgrades make the
        // pet faster. eugeneBonus is a static flag that is cleared at the top of Start, so within
        // this method it ends up true only at level 3.
        switch (PlayerPrefs.GetInt("eugeneUpgradeLevel"))
        {
            case 0:
                moveSpeed = PlayerPrefs.GetFloat("eugeneMoveSpeed");
                break;

            case 1:
                moveSpeed = PlayerPrefs.GetFloat("eugeneMoveSpeed") - 2;
                break;

            case 2:
                moveSpeed = PlayerPrefs.GetFloat("eugeneMoveSpeed") - 4;
                break;

            case 3:
                moveSpeed = PlayerPrefs.GetFloat("eugeneMoveSpeed") - 4;
                levelManager.eugeneBonus = true;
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
        if (target != null)
        {
            if (!target.gameObject.activeSelf || target.tag == "Collected")
            {
                nearestCoin = Selector.Finder(coinArray, transform);
            }
        }
        else
        {
            nearestCoin = Selector.Finder(coinArray, transform);
        }

        // When the target is still valid, nearestCoin is not refreshed. This check therefore also
        // catches a coin that was deactivated after it was chosen.
        if (nearestCoin != null && nearestCoin.activeSelf)
        {
            target = nearestCoin.transform;
            nextMove(target.position);
        }
        else
        {
            nextMove(goTo);
        }

        if (lastFrameX != transform.position.x)
        {
            anim.SetBool("move", true);
        }
        else
        {
            anim.SetBool("move", false);
        }
        lastFrameX = transform.position.x;
    }

    void nextMove(Vector3 moveTarget)
    {
        Vector3 velocity = Vector3.zero;
        // Only the target's x is followed and z is forced to 0, so the pet keeps its own height.
        transform.position = Vector3.SmoothDamp(transform.position, new Vector3(moveTarget.x, transform.position.y, 0), ref velocity, moveSpeed * Time.deltaTime);
    }

    IEnumerator wander()
    {
        while (levelManager.gameLive)
        {
            goTo = new Vector3(Random.Range(levelManager.spawnXMin, levelManager.spawnXMax), Random.Range(levelManager.spawnYMin, levelManager.spawnYMax), 0);
            yield return new WaitForSeconds(Random.Range(2, 10));
        }
        yield return null;
    }

    private void OnTriggerEnter(Collider other)
    {
        // Coin, Diamond and Treasure are handled alike: each is sent collected and the grab
        // animation plays. Other tags are ignored.
        switch (other.gameObject.tag)
        {
            case "Coin":
                other.SendMessage("collected");
                anim.SetTrigger("grab");
                break;

            case "Diamond":
                other.SendMessage("collected");
                anim.SetTrigger("grab");
                break;

            case "Treasure":
                other.SendMessage("collected");
                anim.SetTrigger("grab");
                break;

            default:
                break;
        }
    }
}
