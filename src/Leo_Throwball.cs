/*
 * Runs the ball thrown to Leo, using LeoBehaviour.instance as the creature. A click launches it on
 * a gravity arc, and after half a second Leo's findBall flag sends the fish after it. Contact with
 * a "GoldfishSmall" collider during the chase carries the ball on the nose and switches Leo to its
 * greeting branch. Touching "First Move" ends the round.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Leo_Throwball : MonoBehaviour
{
  public static Leo_Throwball instance;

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
  /// Each enable clears the flags and clock and places the ball at ogPos or ARPos by the AR flag.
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
    // Uses the target's world position plus one unit forward as the direction, so the heading does
    // not change with the ball's own position.
    moveDirection = (target.transform.position + Vector3.forward);

    if (drawing == true)
    {
      mainCam.transform.LookAt(self.transform.position);
      time = time + Time.deltaTime;
      float moveY = verticalSpeed - g * time;
      transform.Translate(moveDirection.normalized * speed * Time.deltaTime, Space.World);
      transform.Translate(Vector3.up * moveY * Time.deltaTime, Space.World);
      // Pitch starts at minus angle and rises by angleSpeed per second. With angle 45 and
      // angleSpeed 90 it is level at 0.5 s.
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

    if(other.gameObject.CompareTag("GoldfishSmall"))
    {

      // Clearing findBall and setting hello hands Leo from the chase branch to the greeting branch
      // of FixedUpdate; a repeat contact does nothing.
      if(LeoBehaviour.instance.findBall == true)
      {
        LeoBehaviour.instance.findBall = false;
        LeoBehaviour.instance.hello = true;
        nosePos = true;
      }
    }

    if(other.gameObject.CompareTag("First Move"))
    {
      time = 0;  
      yay.SetActive(true);
      LeoBehaviour.instance.hello = false;
      self.GetComponent<Leo_Throwball>().enabled = false;
      nosePos = false;
      self.SetActive(false);
      speaker.PlayOneShot(doneSFX);
    }
  }

  /// <summary>
  /// For 0.5 s the chase and the collider stay off, then Leo starts chasing and collisions resume.
  /// </summary>
  IEnumerator Wait()
  {
    LeoBehaviour.instance.findBall = false;
    yield return new WaitForSeconds(0.5f);
    LeoBehaviour.instance.findBall = true;
    LeoBehaviour.instance.hello = false;
    collide.enabled = true;
    yield return null;
  }
}
