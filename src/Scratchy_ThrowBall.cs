/*
 * Runs the ball thrown to Scratchy, with ScratchyBehaviour.instance as the creature. A click
 * launches it on a gravity arc, and after half a second the creature's findBall flag starts the
 * chase. Contact with a "GoldfishSmall" collider during the chase pins the ball to the nose and
 * sets hello. Touching "First Move" shows yay and switches the ball off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Scratchy_ThrowBall : MonoBehaviour
{
  public static Scratchy_ThrowBall instance;

  public float speed = 10.0f;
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

  /// <summary>
  /// Each enable clears the flags and flight clock, makes this the shared instance, and places the
  /// ball at ogPos or ARPos by the AR flag.
  /// </summary>
  void OnEnable()
  {
    time = 0;
    instance = this;
    nosePos = false;
    drawing = false;
    collide.enabled = true;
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


  void OnMouseDown()
  {
    drawing = true;
    throwPFX.SetActive(true);
    speaker.PlayOneShot(throwSFX);
    StartCoroutine(Wait());
    collide.enabled = false;
  }

  void Update()
  {
    // The direction is the target's world position plus one unit forward, independent of where the
    // ball is.
    moveDirection = (target.transform.position + Vector3.forward);

    if (drawing == true)
    {
      mainCam.transform.LookAt(self.transform.position);
      time = time + Time.deltaTime;
      float moveY = verticalSpeed - g * time;
      transform.Translate(moveDirection.normalized * speed * Time.deltaTime, Space.World);
      transform.Translate(Vector3.up * moveY * Time.deltaTime, Space.World);
      // Pitch starts at minus angle and rises by angleSpeed per second. With angle 30 and
      // angleSpeed 60 it is level at 0.5 s.
      float aAngle = -angle + angleSpeed * time;
      transform.eulerAngles = new Vector3(aAngle, transform.eulerAngles.y, transform.eulerAngles.z);
    }

    if(drawing == false)
    {
      transform.Translate(Vector3.zero);
      transform.Rotate(0, (Time.deltaTime * 100), 0);
    }

    if(nosePos == true)
    {
      mainCam.transform.LookAt(self.transform.position);
      gameObject.transform.position = nose.transform.position;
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
      // Only counts during the chase; clearing findBall makes later contacts do nothing until it
      // is set again.
      if (ScratchyBehaviour.instance.findBall == true)
      {
        ScratchyBehaviour.instance.findBall = false;
        ScratchyBehaviour.instance.hello = true;
        nosePos = true;
      }
    }

    if (other.gameObject.CompareTag("First Move"))
    {
      time = 0;  
      yay.SetActive(true);
      ScratchyBehaviour.instance.hello = false;
      self.GetComponent<Scratchy_ThrowBall>().enabled = false;
      nosePos = false;
      self.SetActive(false);
      speaker.PlayOneShot(doneSFX);
    }
  }

  /// <summary>
  /// Keeps findBall and the collider off for 0.5 s after a throw, then starts the chase and
  /// restores collisions.
  /// </summary>
  IEnumerator Wait()
  {
    ScratchyBehaviour.instance.findBall = false;
    yield return new WaitForSeconds(0.5f);
    ScratchyBehaviour.instance.findBall = true;
    ScratchyBehaviour.instance.hello = false;
    collide.enabled = true;

    yield return null;
  }
}
