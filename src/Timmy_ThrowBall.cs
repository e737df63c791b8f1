/*
 * Flies a ball along a parabola toward a target once it is clicked. Enabling resets the flight
 * state, places the ball at one of two start points chosen by UpgradeManager's AR flag, and starts
 * a five-second timer. During flight, each frame adds a constant-speed step toward the target and
 * a vertical step whose speed drops by g per second, while pitch rises with time. A collision with
 * a Stop-tagged object ends flight, and the ball then spins in place. When the timer ends it shows
 * yay, zeroes the camera position held by TimBehaviour and disables self.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Timmy_ThrowBall : MonoBehaviour
{

    public static Timmy_ThrowBall instance;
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

    private void OnEnable()
    {
        this.time = 0f;
        instance = this;
        nosePos = false;
        drawing = false;
        collide.enabled = true;
        // The timer starts on enable rather than on click, so the ball vanishes five seconds after
        // it appears.
        StartCoroutine(GoAway());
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

    void OnMouseDown()
    {
        drawing = true;
        throwPFX.SetActive(true);
        speaker.PlayOneShot(throwSFX);

        TimBehaviour.instance.myInteract.SetActive(false);
    }

    void Update()
    {
        //transform.position 방향
        moveDirection = this.target.transform.position + new Vector3(0, 0, 1);

        if (drawing)
        {
            // Flight time feeds the vertical speed verticalSpeed - g*time below. With
            // verticalSpeed 5, it is 0.1 at half a second, then turns negative, so the ball
            // descends.
            time += Time.deltaTime;
            //포물선 운동 구현
            float Vy = verticalSpeed - g * time;

            //물체 수평 운동
            transform.Translate(moveDirection.normalized * speed * Time.deltaTime, Space.World);
            //위아래로 올라갔다가 떨어지는 물체 운동
            transform.Translate(Vector3.up * Vy * Time.deltaTime, Space.World);

            float angle =  -this.angle + angleSpeed * time;
            
            transform.eulerAngles = new Vector3(angle, transform.eulerAngles.y, transform.eulerAngles.z);
            
        }

        if (!drawing)
        {
            transform.Translate(Vector3.zero);
            transform.Rotate(0, Time.deltaTime * 100, 0);
            
        }  

        // This runs after the movement above, so while nosePos is true the nose position wins.
        if (nosePos)
        {
            transform.position =  nose.transform.position;
        }
        
    }

    private void OnCollisionEnter(Collision other) {
        if(other.gameObject.CompareTag("Stop"))
        {
            drawing = false;
        
        }
       

    }
    IEnumerator GoAway()
    {
        yield return new WaitForSeconds(5f);
        yay.SetActive(true);
        TimBehaviour.instance.mainCam.position = Vector3.zero;
        speaker.PlayOneShot(doneSFX);
        self.SetActive(false);
        yield return null;
        
    }
}
