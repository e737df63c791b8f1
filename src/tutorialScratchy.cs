using System.Collections;
using UnityEngine;

// Tutorial version of Scratchy, the pet that swims in and attacks enemies
public class tutorialScratchy : MonoBehaviour
{
    [Header("Attributes")]
    public float moveSpeed;
    public float rotSpeed;
    public float damage;
    [Header("Setup Fields")]
    public Transform target;
    private bool isAlive;
    private bool hunting;
    public GameObject[] enemyArray;
    public GameObject nearestEnemy;
    private float lastFrameX;

    public GameObject tuteMan;
    private bool ready;

    public Vector3 goTo;
    public Vector3 entrance;

    // Reset state each time Scratchy is enabled
    private void OnEnable()
    {
        isAlive = true;
        hunting = true;
        ready = false;
        // Overrides any inspector value every time the object is enabled.
        damage = 1;
        // Taken from the current position, so the first frame does not count as movement and turn
        // the sprite.
        lastFrameX = transform.position.x;
        transform.rotation = Quaternion.Euler(Vector3.zero);
    } // enable

    void FixedUpdate()
    {
        // Wait till scratchy has entered the screen
        if (!ready)
        {
            // Entry phase: swim toward the entrance until x reaches -3, then report once and start
            // wandering.
            if (transform.position.x < -3)
            {
                // Move towards the entrance point
                nextMove(entrance);
            } else
            {
                tuteMan.SendMessage("scratchyReady");
                StartCoroutine(Wander());
                // Setting this stops the report and Wander from repeating until the next enable.
                ready = true;
            } // else
        } // if

        // If isAlive is true then Scratchy is movable
        if (isAlive && ready)
        {
            // Movement to and facing towards selected targets
            Movement();
        } // if
    } // func

    // Seek function
    private void Movement()
    {
        if (hunting)
        {
            // Keeps the current enemy until it goes inactive, then asks Selector.Finder for
            // another.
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
        } else
        {
            // Cleared while resting, so Scratchy swims to goTo instead.
            nearestEnemy = null;
        }
        

        // Navigate to target with SmoothDamp so that we dont snap
        if (nearestEnemy != null && nearestEnemy.activeSelf)
        {
            target = nearestEnemy.transform;
            nextMove(target.position);
        }
        else
        {
            nextMove(goTo);
        }

        // If moving from the left to the right make right hand facing
        if (transform.position.x > lastFrameX)
        {
            // Rotation 0 faces right and -180 about y faces left. When x does not change, the
            // facing stays as it is.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, 0), rotSpeed * Time.deltaTime);
        }
        // If moving from the right to the left make left hand facing
        else if (transform.position.x < lastFrameX)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, -180, 0), rotSpeed * Time.deltaTime);
        }//else if

        lastFrameX = transform.position.x;
    } // func

    // Move object to a position
    private void nextMove(Vector3 moveTarget)
    {

        // Velocity restarts at zero on every call, so no speed carries over between frames. With
        // smoothTime set to moveSpeed * deltaTime, a larger moveSpeed moves more slowly.
        Vector3 smoother = Vector3.zero;

        transform.position = Vector3.SmoothDamp(transform.position, moveTarget, ref smoother, moveSpeed * Time.deltaTime);
    } // func

    // Select a random location within the space 
    private IEnumerator Wander()
    {
        // Stops once levelManager.gameLive is false, and goTo then stays at its last point.
        while (levelManager.gameLive == true)
        {
            goTo = new Vector3(Random.Range(levelManager.spawnXMin, levelManager.spawnXMax), Random.Range(levelManager.spawnYMin, levelManager.spawnYMax), 0);

            // The integer overload, so each wait is a whole 2 to 9 seconds.
            yield return new WaitForSeconds(Random.Range(2, 10));
        } // while

        yield return null;
    } // func

    // If colliding with enemy, attack them
    private void OnTriggerEnter(Collider other)
    {
        switch (other.gameObject.tag)
        {
            case "CaliMari":
                other.SendMessage("TakeDamage", (int)damage);
                break;

            case "Catfish":
                other.SendMessage("TakeDamage", damage);
                break;

            case "Eel":
                other.SendMessage("TakeDamage", damage);
                break;
                
            default:
                break;
        } // switch

        // Any trigger contact, enemy or not, pauses hunting for 2 seconds until hunter turns it
        // back on.
        hunting = false;
        Invoke("hunter", 2);
    } // func

    // Scratchy hunts again
    private void hunter()
    {
        hunting = true;
    } // func
} // class
