/*
 * Throws a ball toward target along a projectile arc when clicked, and spins it in place
 * otherwise. OnEnable puts it at the launch point for the current mode and turns its collider on.
 * A click sets drawing, and Update then adds a horizontal step toward target plus a vertical speed
 * that drops by g each second. Collisions run the fetch game through AxieBehaviour.instance: a
 * Stop tag ends the flight, a catch makes the ball ride on nose, and reaching First Move ends the
 * round.
 */
using System.Collections;
using UnityEngine;

public class Axie_ThrowBall : MonoBehaviour
{
    public static Axie_ThrowBall instance;
    public float speed = 10;
    public const float g = 9.8f;

    public GameObject target;
    public GameObject nose;
    public GameObject self;
    public GameObject yay;
    public GameObject mainCam;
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

    // Use this for initialization
    private void OnEnable()
    {
        // Resetting time restarts the arc, since both the vertical speed and the pitch are
        // measured from it.
        time = 0;
        instance = this;
        nosePos = false;
        drawing = false;

        collide.enabled = true;

        throwPFX.transform.position = self.transform.position;
        if (!UpgradeManager.instance.AR)
        {
            transform.position = ogPos.transform.position;
        }

        if (UpgradeManager.instance.AR)
        {
            transform.position = ARPos.transform.position;
        }
       
    }

    private void OnMouseDown()
    {
       
            drawing = true;
            throwPFX.SetActive(true);
            speaker.PlayOneShot(throwSFX);
            StartCoroutine(Wait());

            // The collider stays off until Wait turns it back on 0.5 s later, so in that time the
            // ball ignores clicks and collisions.
            collide.enabled = false;
        
    }

    // Update is called once per frame
    private void Update()
    {
        // Vector3.forward adds one world unit along z to the aim offset. The direction is
        // recomputed every frame, even when the ball is not flying.
        moveDirection = target.transform.position - transform.position + Vector3.forward;

        if (drawing)
        {
            mainCam.transform.LookAt(self.transform.position);
            time += Time.deltaTime;

            // Vertical speed at the current flight time. With verticalSpeed 5 it is 5 at launch,
            // about zero at 0.51 s, then negative, so the ball rises and then drops.
            float moveY = verticalSpeed - g * time;

            transform.Translate(moveDirection.normalized * speed * Time.deltaTime, Space.World);
            transform.Translate((Vector3.up * moveY) * Time.deltaTime, Space.World);

            // Pitch starts at -angle and changes by angleSpeed degrees per second of flight.
            float aAngle = (-angle) + angleSpeed * time;
            transform.eulerAngles = new Vector3(aAngle, transform.eulerAngles.y, transform.eulerAngles.z);
        }

        if (!drawing)
        {
            
            transform.Translate(Vector3.zero);
            // When idle, the ball spins about its local y axis at 100 degrees per second.
            transform.Rotate(0, Time.deltaTime * 100, 0);
        }

        // Riding on the nose replaces the position set by any movement earlier in this frame.
        if (nosePos)
        {
            mainCam.transform.LookAt(self.transform.position);
            transform.position = nose.transform.position;
        }
    }

    private void OnCollisionEnter(Collision other)
    {
        if(other.gameObject.CompareTag ("Stop"))
        {
            drawing = false;
        }

        if (other.gameObject.CompareTag("GoldfishSmall"))
        {
            // A touch only counts while the axie is chasing. The axie then switches to the
            // greeting mode, and the ball follows its nose.
            if(AxieBehaviour.instance.findBall == true)
            {
                AxieBehaviour.instance.findBall = false;
                AxieBehaviour.instance.hello = true;
                nosePos = true;
            }
            
        }

        if(other.gameObject.CompareTag("First Move"))
        {
            
            time = 0;
            yay.SetActive(true);
            AxieBehaviour.instance.hello = false;
            self.GetComponent<Axie_ThrowBall>().enabled = false;
            nosePos = false;
            self.SetActive(false);

            speaker.PlayOneShot(doneSFX);
        }
        
    }

    IEnumerator Wait()
    {
        // findBall is cleared first and set only after the delay, so the axie starts chasing 0.5 s
        // after the click.
        AxieBehaviour.instance.findBall = false;

        yield return new WaitForSeconds(0.5f);

        AxieBehaviour.instance.findBall = true;

        AxieBehaviour.instance.hello = false;
        collide.enabled = true;

        yield return null;
    }
}
