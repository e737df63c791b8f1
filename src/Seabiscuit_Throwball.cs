/*
 * Runs a clickable ball for the seabiscuit creature. Once clicked, it flies along a simple gravity
 * arc, and 0.5 s later the creature is set to chase it. When the creature's collider, tagged
 * GoldfishSmall, hits it mid-chase, the ball sticks to the nose while the creature greets again.
 * Hitting the First Move target ends the round and disables the ball. OnEnable resets the state,
 * so enabling the object again starts a new throw.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Seabiscuit_Throwball : MonoBehaviour
{
    public static Seabiscuit_Throwball instance;
    public const float g = 9.8f;
    public GameObject target, nose, self, yay, mainCam, throwPFX;
    public float speed = 10;
    public bool nosePos;
    public float verticalSpeed;
    public Vector3 moveDirection;
    public float time;
    public Transform ogPos, ARPos, myself;
    public float angleSpeed, angle;
    public bool drawing;
    public Collider collide;
    public AudioSource speaker;
    public AudioClip doneSFX, throwSFX;

    /// <summary>
    /// Clears flight time and flags and places the ball at the spot for the current AR mode, so
    /// each enable starts from rest.
    /// </summary>
    private void OnEnable()
    {
        time = 0;
        instance = this;
        nosePos = false;
        drawing = false;
        collide.enabled = true;
        throwPFX.transform.position = self.transform.position;
        if (!UpgradeManager.instance.AR)
        {
            this.transform.position = ogPos.transform.position;
        }
        if (UpgradeManager.instance.AR)
        {
            this.transform.position = ARPos.transform.position;
        }
    }

    /// <summary>
    /// The collider is switched off at launch, and Wait turns it back on after 0.5 s, so no
    /// collision registers in the first half second.
    /// </summary>
    private void OnMouseDown()
    {
        drawing = true;
        throwPFX.SetActive(true);
        speaker.PlayOneShot(throwSFX);
        StartCoroutine(Wait());
        collide.enabled = false;
    }

    /// <summary>
    /// moveDirection is a position, target plus one unit forward, so its normalized value points
    /// from the world origin toward that point, not from the ball.
    /// </summary>
    private void Update()
    {
        //add an aim position to the throwing direction
        moveDirection = (target.transform.position + Vector3.forward);

        if (drawing == true)
        {
            mainCam.transform.LookAt(self.transform.position);

            //update time
            time += Time.deltaTime;

            //calculate the y velocity of the projectile from gravity and time
            float moveY = verticalSpeed - g * time;

            //translate the projectile trajectory by y velocity
            this.transform.Translate(moveDirection.normalized * speed * Time.deltaTime, Space.World);
            // Vertical speed falls linearly with time. With verticalSpeed 5 the ball rises until
            // about 0.51 s (5 / 9.8) and then drops, while the horizontal step stays at speed
            // units per second.
            this.transform.Translate(Vector3.up * moveY * Time.deltaTime, Space.World);

            //calculate the x rotation of the projectile at any given time
            float aAngle = -angle + angleSpeed * time;

            //rotate the projectile in the x direction
            this.transform.eulerAngles = new Vector3(aAngle, this.transform.eulerAngles.y, this.transform.eulerAngles.z);

        }
        // At rest the ball spins at 100 degrees per second around the world y axis; the zero
        // translation has no effect.
        if (drawing == false)
        {
            this.transform.Translate(Vector3.zero);
            this.transform.Rotate(0, Time.deltaTime * 100, 0);
        }

        // While held, the ball is snapped to the nose every frame, which overrides any flight
        // movement done earlier in this frame.
        if (nosePos == true)
        {
            mainCam.transform.LookAt(self.transform.position);
            this.transform.position = nose.transform.position;
        }
    }

    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.CompareTag("Stop"))
        {
           drawing = false;
        }

        // Only a hit during the chase counts. It ends the chase, restarts the greeting so the
        // creature heads back, and attaches the ball.
        if (other.gameObject.CompareTag("GoldfishSmall"))
        {
            if (SeabiscuitBehaviour.instance.findBall == true)
            {
                SeabiscuitBehaviour.instance.findBall = false;
                SeabiscuitBehaviour.instance.hello = true;
                nosePos = true;
            }
        }

        // Ends the round: the creature's greeting stops, this component is disabled and the ball
        // object is hidden until it is enabled again.
        if (other.gameObject.CompareTag("First Move"))
        {
            time = 0;
            yay.SetActive(true);
            SeabiscuitBehaviour.instance.hello = false;
            self.GetComponent<Seabiscuit_Throwball>().enabled = false;
            nosePos = false;
            self.SetActive(false);
            speaker.PlayOneShot(doneSFX);
        }
    }
    
    /// <summary>
    /// Order matters: findBall is cleared first, turned on 0.5 s later together with clearing
    /// hello, so the creature switches from greeting to chasing after the ball has left.
    /// </summary>
    IEnumerator Wait()
    {
        SeabiscuitBehaviour.instance.findBall = false;
        yield return new WaitForSeconds(0.5f);
        SeabiscuitBehaviour.instance.findBall = true;
        SeabiscuitBehaviour.instance.hello = false;
        collide.enabled = true;
        yield return null;
    }
}
