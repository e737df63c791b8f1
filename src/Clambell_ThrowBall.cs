using UnityEngine;

/// <summary>
/// Simpler ball with no vertical arc; it flies until it hits the Clambell.
/// </summary>
public class Clambell_ThrowBall : MonoBehaviour
{
    public static Clambell_ThrowBall instance;

    //gravity pull
    public const float g = 9.8f;

    //target position
    public GameObject target;

    public GameObject nose;


    public GameObject self;
    public GameObject yay;
    public GameObject mainCam;
    public GameObject throwPFX;


    public bool nosePos;

    //vertical speed of the object
    public float verticalSpeed;

    //speed of object
    public float speed = 10f;

    //object's direction
    public Vector3 moveDirection;

    //elapsed time
    public float time;

    public Transform ogPos;
    public Transform ARPos;

    public Transform myself;

    //angle at which to throw the ball
    public float angleSpeed;
    public float angle;

    public bool drawing;
    public Collider collide;

    public AudioSource speaker;
    public AudioClip doneSFX;
    public AudioClip throwSFX;
    /// <summary>
    /// The Animator gets an "open" trigger on a tap and a "close" trigger on a hit.
    /// </summary>
    public Animator anim;

    void OnEnable()
    {

        //reset time
        time = 0;
        instance = this;

        nosePos = false;
        drawing = false;

        throwPFX.transform.position = self.transform.position;

        if (UpgradeManager.instance.AR == false)
        {
            //reset position
            transform.position = ogPos.transform.position;
        }

        if (UpgradeManager.instance.AR == true)
        {
            //reset position
            transform.position = ARPos.transform.position;
        }
    }


    void OnMouseDown()
    {
        drawing = true;
        throwPFX.SetActive(true);
        speaker.PlayOneShot(throwSFX);
        anim.SetTrigger("open");
    }

    void Update()
    {
        // Unlike BigMama's ball, there is no z offset, so the heading is straight at the target.
        moveDirection = new Vector3(target.transform.position.x, target.transform.position.y, target.transform.position.z) - transform.position;


        if (drawing == true)
        {
            mainCam.transform.LookAt(self.transform.position);

            //calculate elapsed time
            time += Time.deltaTime;

            // No vertical arc here; time goes up but nothing reads it.
            transform.Translate(moveDirection.normalized * speed * Time.deltaTime, Space.World);
        }

        if (drawing == false)
        {
            transform.Translate(new Vector3(0, 0, 0));
            transform.Rotate(0, Time.deltaTime * 100, 0);
        }

        if (nosePos == true)
        {
            // Nothing shown sets nosePos to true, so this branch only runs if another script does.
            transform.position = nose.transform.position;
        }
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.CompareTag("Clambell"))
        {
            print("hit");

            // The trigger is fired before deactivating, while the Animator is still active.
            anim.SetTrigger("close");
            drawing = false;
            self.SetActive(false);
            speaker.PlayOneShot(doneSFX);
        }
    }

}
