/*
 * Runs a throwable ball for a fetch game played with SharkBehaviour.instance. A click launches it
 * on an arc whose vertical speed falls under gravity. Half a second later the creature's findBall
 * flag turns on. Touching a "Shark" collider during the chase pins the ball to the nose. Touching
 * "First Move" ends the round and switches the ball off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Evtetro_ThrowBall : MonoBehaviour
{
  public static Evtetro_ThrowBall instance;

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
  /// Each enable clears the flags and the flight clock, registers this component as the shared
  /// instance (the last one enabled wins), and places the ball at ogPos or ARPos by the AR flag.
  /// </summary>
  void OnEnable()
  {
    time = 0;
    instance = this;
    nosePos = false;
    drawing = false;
    collide.enabled = true;
    throwPFX.transform.position = self.transform.position;
    if (UpgradeManager.instance.AR == false)
    {
      transform.position = ogPos.transform.position;
    }

    if (UpgradeManager.instance.AR == true)
    {
      transform.position = ARPos.transform.position;
    }
  }

  /// <summary>
  /// StartCoroutine runs Wait up to its first yield at once, so findBall is cleared before the
  /// collider goes off; both stay off for 0.5 s.
  /// </summary>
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
    // Recomputed every frame from the ball's current position, so the heading keeps steering
    // toward the target, shifted one unit along world forward.
    moveDirection = (target.transform.position - transform.position + Vector3.forward);

    if (drawing == true)
    {
      mainCam.transform.LookAt(self.transform.position);
      time = time + Time.deltaTime;
      // Vertical speed falls linearly. With verticalSpeed 5, moveY is 5 - 9.8 * 0.5 = 0.1 after 0.5
      // s, so the ball peaks at about half a second and then drops.
      float moveY = verticalSpeed - g * time;
      transform.Translate(moveDirection.normalized * speed * Time.deltaTime, Space.World);
      transform.Translate(Vector3.up * moveY * Time.deltaTime, Space.World);
      float aAngle = -angle + angleSpeed * time;
    }

    if (drawing == false)
    {
      transform.Translate(Vector3.zero);
      transform.Rotate(0, (Time.deltaTime * 100), 0);
    }

    // Runs after the flight and idle blocks, so while carried the nose position overrides any
    // movement made above.
    if (nosePos == true)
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

    // Only counts while findBall is set; clearing it here means a second contact does nothing
    // until findBall is set again.
    if (other.gameObject.CompareTag("Shark"))
    {
      if (SharkBehaviour.instance.findBall == true)
      {
        SharkBehaviour.instance.findBall = false;
        SharkBehaviour.instance.hello = true;
        nosePos = true;
      }
    }

    if (other.gameObject.CompareTag("First Move"))
    {
      yay.SetActive(true);
      SharkBehaviour.instance.hello = false;
      self.GetComponent<Evtetro_ThrowBall>().enabled = false;
      nosePos = false;
      self.SetActive(false);
      speaker.PlayOneShot(doneSFX);
    }
  }

  /// <summary>
  /// Holds the chase off for 0.5 s, then starts it, clears hello and restores the collider.
  /// </summary>
  IEnumerator Wait()
  {
    SharkBehaviour.instance.findBall = false;
    yield return new WaitForSeconds(0.5f);
    SharkBehaviour.instance.findBall = true;
    SharkBehaviour.instance.hello = false;
    collide.enabled = true;

    yield return null;
  }
}
