/*
 * Runs the ball thrown for the Piranha creature. Clicking launches it on a gravity arc, and after
 * 0.5 s PiranhaBehaviour is set to chase it. A hit from a Piranha-tagged collider during the chase
 * attaches the ball to the nose and restarts the greeting. Hitting the First Move target ends the
 * round and disables the ball. OnEnable resets everything for the next throw.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Tako_ThrowBall : MonoBehaviour
{
    public static Tako_ThrowBall instance;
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
    /// Resets flight time and flags and places the ball at the spot for the current AR mode.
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
    /// The collider stays off until Wait turns it back on 0.5 s later, so nothing is hit in the
    /// first half second of flight.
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
    /// moveDirection is built from a position, so after normalizing it points from the world origin
    /// toward the target plus one unit forward.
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
            // The vertical step is verticalSpeed minus 9.8 times the elapsed time. With
            // verticalSpeed 5 the ball peaks near 0.51 s and then falls.
            this.transform.Translate(Vector3.up * moveY * Time.deltaTime, Space.World);

            //calculate the x rotation of the projectile at any given time
            float aAngle = -angle + angleSpeed * time;
            this.transform.eulerAngles = new Vector3(aAngle, this.transform.eulerAngles.y, this.transform.eulerAngles.z);

        }
        // Resting spin of 100 degrees per second around y; the zero translation moves nothing.
        if (drawing == false)
        {
            this.transform.Translate(Vector3.zero);
            this.transform.Rotate(0, Time.deltaTime * 100, 0);
        }

        // While held, the ball is set to the nose position every frame, after any flight movement
        // in this frame.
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

        // Counts only while the creature is chasing: the chase ends, the greeting restarts and the
        // ball sticks to the nose.
        if (other.gameObject.CompareTag("Piranha"))
        {
            if (PiranhaBehaviour.instance.findBall == true)
            {
                PiranhaBehaviour.instance.findBall = false;
                PiranhaBehaviour.instance.hello = true;
                nosePos = true;
            }
        }

        // Flight time is not reset here; OnEnable resets it the next time the object is enabled.
        if (other.gameObject.CompareTag("First Move"))
        {
            yay.SetActive(true);
            PiranhaBehaviour.instance.hello = false;
            self.GetComponent<Tako_ThrowBall>().enabled = false;
            nosePos = false;
            self.SetActive(false);
            speaker.PlayOneShot(doneSFX);
        }
    }

    /// <summary>
    /// Clears findBall, then after 0.5 s starts the chase, ends the greeting and restores the
    /// collider, in that order.
    /// </summary>
    IEnumerator Wait()
    {
        PiranhaBehaviour.instance.findBall = false;
        yield return new WaitForSeconds(0.5f);
        PiranhaBehaviour.instance.findBall = true;
        PiranhaBehaviour.instance.hello = false;
        collide.enabled = true;
        yield return null;
    }
}
