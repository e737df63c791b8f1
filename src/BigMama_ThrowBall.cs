/*
 * Runs the throwable ball that the BigMamaBehaviour creature chases. Enabling resets it to a rest
 * spot chosen by the AR setting, where it spins. A click launches it toward target along an arc,
 * and half a second later the creature is sent after it. Touching an object tagged GoldfishSmall
 * pins the ball to the nose. Reaching the First Move trigger then hides the ball, shows yay and
 * stops the three babies' chase.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BigMama_ThrowBall : MonoBehaviour
{
    public static BigMama_ThrowBall instance;

    //gravity pull
    public const float g = 9.8f;

    //target position
    public GameObject target;

    public GameObject nose;

    public GameObject self;
    public GameObject yay;
    public GameObject mainCam;
    public GameObject throwPFX;

    public GameObject babyOne;
    public GameObject babyTwo;
    public GameObject babyThree;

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
    /// Runs on every enable, including when the ball is turned back on after a finished round, so
    /// each throw starts from time 0 with its collider on.
    /// </summary>
    void OnEnable()
    {

        //reset time
        time = 0;
        instance = this;

        nosePos = false;
        drawing = false;
        collide.enabled = true;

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
        // Wait holds findBall false for 0.5 s, then turns it on, turns hello off and re-enables
        // the collider, so the creature heads for the ball only after the launch.
        StartCoroutine(Wait());
        collide.enabled = false;
    }

    void Update()
    {
        // From the ball to the target plus one unit on z, applied in world space.
        moveDirection = new Vector3(target.transform.position.x, target.transform.position.y, target.transform.position.z) - transform.position + new Vector3(0, 0, 1);


        if (drawing == true)
        {
            mainCam.transform.LookAt(self.transform.position);

            //calculate elapsed time
            time += Time.deltaTime;

            //calculate the vertical speed using the equations of motion of vertical motion
            float moveY = verticalSpeed - g * time;

            // With verticalSpeed 5, moveY falls to zero after about 0.51 s and goes negative
            // after that, which turns the rise into a drop.
            transform.Translate(moveDirection.normalized * speed * Time.deltaTime, Space.World);

            // Horizontal and vertical moves are separate world-space translations, so the pitch
            // set below does not bend the path.
            transform.Translate(Vector3.up * moveY * Time.deltaTime, Space.World);


            //rotate the object        
            float rotateValue = -angle + angleSpeed * time;
            // Pitch starts at -angle and grows with time; for example, angle 30 and angleSpeed 60
            // give 0 degrees after 0.5 s.
            transform.eulerAngles = new Vector3(rotateValue, transform.eulerAngles.y, transform.eulerAngles.z);
        }

        if (drawing == false)
        {
            // A zero translation moves nothing; the idle ball only spins at 100 degrees per second
            // around y.
            transform.Translate(new Vector3(0, 0, 0));
            transform.Rotate(0, Time.deltaTime * 100, 0);
        }

        // Checked after the flight block, so while the ball rides the nose, the snap overrides
        // that frame's translation even if drawing is still true.
        if (nosePos == true)
        {
            mainCam.transform.LookAt(self.transform.position);
            transform.position = nose.transform.position;
        }
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.CompareTag("Stop"))
        {
           drawing = false;
        }

         if (other.gameObject.CompareTag("GoldfishSmall"))
        {
            // Counts only while the creature is chasing; switching it to hello sends it back to
            // the first-move spot carrying the ball.
            if (BigMamaBehaviour.instance.findBall == true)
            {
                BigMamaBehaviour.instance.findBall = false;
                BigMamaBehaviour.instance.hello = true;
                nosePos = true;
            }
        }

        if (other.gameObject.CompareTag("First Move"))
        {
            babyOne.GetComponent<BG_AI>().babyChase = false;
            babyTwo.GetComponent<BG_AI>().babyChase = false;
            babyThree.GetComponent<BG_AI>().babyChase = false;

            time = 0;
            yay.SetActive(true);
            BigMamaBehaviour.instance.hello = false;
            // Disabling the component stops Update, and the object is then deactivated; the next
            // enable runs OnEnable's reset.
            self.GetComponent<BigMama_ThrowBall>().enabled = false;
            nosePos = false;
            self.SetActive(false);
            speaker.PlayOneShot(doneSFX);
        }
    }

    IEnumerator Wait()
    {
        BigMamaBehaviour.instance.findBall = false;
        yield return new WaitForSeconds(.5f);
        BigMamaBehaviour.instance.findBall = true;
        BigMamaBehaviour.instance.hello = false;
        collide.enabled = true;
        yield return null;
    }

}
