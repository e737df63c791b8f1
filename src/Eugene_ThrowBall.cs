/*
 * Runs Eugene's fetch ball: it spins in place until clicked, then flies straight at a target while
 * the camera follows it. Hitting an object tagged Eugene sticks the ball to the nose object and
 * sets Eugene's caught flag. Hitting one tagged Chest shows the yay object, clears caught and
 * hides the ball.
 */
using UnityEngine;

public class Eugene_ThrowBall : MonoBehaviour
{
    public static Eugene_ThrowBall instance;
    public GameObject target;
    public GameObject nose;
    public GameObject self;
    public GameObject yay;
    public GameObject mainCam;

    public const float g = 9.8f;
    public float speed = 10;


    public GameObject throwPFX;
    public bool nosePos;
    public float verticalSpeed;
    public Vector3 moveDirection;
    public float time;


    public Transform ogPos;
    public Transform ARPos;
    public Transform myself;


    public float angleSpeed;
    public float angle;

    public bool drawing;

    public Collider collide;

    public AudioSource speaker;
    public AudioClip doneSFX;
    public AudioClip throwSFX;

    /// <summary>
    /// Reset on each enable so a reused ball starts idle, at the AR or normal start point chosen by
    /// UpgradeManager.
    /// </summary>
    void OnEnable()
    {
       
        time = 0f;
        instance =this;
        nosePos = false;
        drawing = false;
        throwPFX.transform.position = self.transform.position;
        if(UpgradeManager.instance.AR == false)
        {
            transform.position = ogPos.transform.position;
        }
        if(UpgradeManager.instance.AR == true)
        {
            transform.position = ARPos.transform.position;
        }
        
    }

    /// <summary>
    /// Clicking launches the throw and closes Eugene's interaction menu.
    /// </summary>
    void OnMouseDown()
    {
        drawing = true;
        throwPFX.SetActive(true);
        speaker.PlayOneShot(throwSFX);
        EugeneBehaviour.instance.interactMenu.SetActive(false);
    }
    void Update()
    {

    
            // Recomputed every frame, so the ball homes on the target even if the target moves.
            moveDirection = target.transform.position - transform.position;
        if(drawing == true)
        {
            mainCam.transform.LookAt(self.transform.position);
            time += Time.deltaTime;
            // Normalized direction times speed gives a fixed rate: speed 10 covers 10 world units
            // per second whatever the frame rate.
            transform.Translate((moveDirection.normalized) * speed * Time.deltaTime, Space.World);
        }
        if(drawing == false)
        {
            transform.Translate(Vector3.zero);
            // The idle ball turns 100 degrees per second about its local Y axis.
            transform.Rotate(0, Time.deltaTime * 100, 0);
        }
        if(nosePos == true)
        {
            mainCam.transform.LookAt(self.transform.position);
            // Snaps to the nose every frame after the catch, so the ball is carried wherever the
            // nose moves.
            transform.position = nose.transform.position;
            
        }
    }

    void OnCollisionEnter(Collision other)
    {
        if(other.gameObject.CompareTag("Eugene"))
        {
            drawing = false;
            nosePos = true;
            
       // Eugene's FixedUpdate then moves it toward the chest.
       EugeneBehaviour.instance.caught = true;

        }

        if(other.gameObject.CompareTag("Chest"))
        {
            yay.SetActive(true);
            EugeneBehaviour.instance.caught = false;
            
            // Hiding the ball also stops its Update.
            self.SetActive(false);
            
            speaker.PlayOneShot(doneSFX);
        
        }
    }

}
