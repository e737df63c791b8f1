/*
 * Moves Leo by state flags checked every physics step: following lookAtTarget, heading for food,
 * greeting at a first-move point, chasing a ball, or wandering between random points picked by a
 * coroutine. Leo_Throwball turns findBall and hello on and off. Each active branch sets the
 * position through nextMove, so with several flags set the last branch decides the step.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LeoBehaviour : MonoBehaviour {
  //Handles Leo movement, including touch interactions

  public static LeoBehaviour instance;

  public Transform lookAtTarget;
  public Transform foodTarget;
  public Transform firstMoveTarget;
  public Transform leo;
  public Transform leoCam;
  public Transform ARfirstMoveTarget;
  public Transform looker;
  public Transform camPos;
  public GameObject mainCam;
  public GameObject love;
  public GameObject interactMenu;
  [Header("Setup Fields")]
  public bool findFood;
  public GameObject ball;
  public GameObject food;
  public GameObject killBall;

  [Header("Setup Fields")]
  public bool leoTrue;
  [Header("Setup Fields")]
  public bool touched;
  [Header("Setup Fields")]
  public bool hello;
  [Header("Setup Fields")]
  public bool findBall;
  Vector3 goTo;
  Vector3 stop;

  [Header("Attributes")]
  public float moveSpeed;
	public float rotSpeed;
  public float findFoodSpeed;

  public float xPosMin;
  public float xPosMax;
  public float yPosMin;
  public float yPosMax;
  public float zPosMin;
  public float zPosMax;
  public float startTime;

  void Awake()
  {
    startTime = 1.0f;
    // A missing leoActive key reads as 0, so leoTrue starts true; only a stored 1 starts Leo
    // wandering.
    if(PlayerPrefs.GetInt("leoActive") == 1)
    {
      leoTrue = false;
    }
    else
    {
      leoTrue = true;
    }
    findBall = false;
    stop = new Vector3(0.0f, 0.0f, 1.0f);
    instance = this;
    findFood = false;
    StartCoroutine(wander());
  }

	void FixedUpdate()
	{
    if(findFood)
    {
      float timeSinceStarted = (Time.time - startTime);
      // Divided by 3, the Slerp from firstMoveTarget to food reaches the food at Time.time 4,
      // three seconds after startTime.
      float fracJourney = timeSinceStarted / 3.0f;
      transform.LookAt(firstMoveTarget);
      var lerp = Vector3.Slerp(firstMoveTarget.transform.position, food.transform.position, fracJourney);
      // This second LookAt replaces the first, so Leo ends the step facing foodTarget.
      transform.LookAt(foodTarget);
      nextMove(lerp);
    }
    if (leoTrue == true)
    {
      // startTime is fixed at 1 in Awake, so at Time.time 1.5 fracJourney is 0.5. Past Time.time 2
      // the Lerp clamps at the target and each step aims straight at it.
      float timeSinceStarted = (Time.time - startTime);
      float fracJourney = timeSinceStarted / 1.0f;
      looker.LookAt(leoCam);
      var lerp = Vector3.Lerp(leo.transform.position, lookAtTarget.transform.position, fracJourney);
      nextMove(lerp);

      // Each step closes 5 percent of the remaining turn toward looker, easing Leo round instead
      // of snapping.
      leo.rotation = Quaternion.Lerp(leo.rotation, looker.rotation, 0.05f);
    }

    if (hello == true && UpgradeManager.instance.AR == false)
    {
      float timeSinceStarted = (Time.time - startTime);
      float fracJourney = timeSinceStarted / 1.0f;
      looker.LookAt(mainCam.transform);
      var lerp = Vector3.Lerp(leo.transform.position, firstMoveTarget.transform.position, fracJourney);
      nextMove(lerp);
      leo.rotation = Quaternion.Lerp(leo.rotation, looker.rotation, 0.05f);  
      killBall.SetActive(true);
    }

    if (hello == true && UpgradeManager.instance.AR == true)
    {
      float timeSinceStarted = (Time.time - startTime);
      float fracJourney = timeSinceStarted / 1.0f;
      looker.LookAt(mainCam.transform);
      var lerp = Vector3.Lerp(leo.transform.position, ARfirstMoveTarget.transform.position, fracJourney);
      nextMove(lerp);
      leo.rotation = Quaternion.Lerp(leo.rotation, looker.rotation, 0.05f);  
      killBall.SetActive(true);
    }

    if(findBall == true)
    {
      float timeSinceStarted = (Time.time - startTime);
      float fracJourney = timeSinceStarted / 1.0f;
      looker.LookAt(ball.transform);
      var lerp = Vector3.Lerp(leo.transform.position, ball.transform.position, fracJourney);
      nextMove(lerp);
      leo.rotation = Quaternion.Lerp(leo.rotation, looker.rotation, 0.05f);  
      killBall.SetActive(false);
    }
    if (touched == true)
    {
      float timeSinceStarted = (Time.time - startTime);
      float fracJourney = timeSinceStarted / 1.0f;
      looker.LookAt(firstMoveTarget);
      var lerp = Vector3.Lerp(leo.transform.position, firstMoveTarget.transform.position, fracJourney);
      nextMove(lerp);
      leo.rotation = Quaternion.Lerp(leo.rotation, looker.rotation, 0.05f);
    }

    else if (leoTrue == false && findFood == false && hello == false && findBall == false)
    {
      // The else pairs only with touched, so wandering also needs touched off. It overwrites
      // moveSpeed with 12 for every later branch.
      moveSpeed = 12.0f;
      nextMove(goTo);

      looker.LookAt(goTo);
      leo.rotation = Quaternion.Lerp(leo.rotation, looker.rotation, 0.05f);
    }
	}


  /// <summary>
  /// Ignored while doNotTouch is set; otherwise starts the greeting and shows the love effect and
  /// interaction menu.
  /// </summary>
  void OnMouseDown()
  {
    if(UpgradeManager.instance.doNotTouch == false)
    {
      hello = true;
      love.gameObject.SetActive(true);
      interactMenu.SetActive(true);
    }
  }

  /// <summary>
  /// SmoothDamp starts from zero velocity on every call, with a smooth time of moveSpeed times
  /// deltaTime, so no speed carries between steps.
  /// </summary>
  void nextMove(Vector3 moveTarget)
  {
    var velocity = Vector3.zero;
    transform.position = Vector3.SmoothDamp(transform.position, moveTarget, ref velocity, (moveSpeed * Time.deltaTime));
  }

  IEnumerator wander()
  {
    while(true)
    {
      if(findFood == false)
      {
        print("test");
        // Random.Range with int arguments excludes the maximum, so each point is held for 2, 3 or
        // 4 seconds. While findFood is set no new point is picked.
        goTo = new Vector3(Random.Range(xPosMin, xPosMax), Random.Range(yPosMin,yPosMax), Random.Range(zPosMin,zPosMax));

        yield return new WaitForSeconds(Random.Range(2,5));
      }
      yield return null;
    }
  }
}
