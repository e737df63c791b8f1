/*
 * Spins a heart at 200 degrees per second and deactivates self four seconds after each enable, so
 * every re-enable restarts the timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Heart : MonoBehaviour
{
  public GameObject self;

  void OnEnable()
  {
    StartCoroutine("GoAway");
  }

  void Update()
  {
    transform.Rotate(0, (Time.deltaTime * 200), 0);
  }

  IEnumerator GoAway()
  {
    yield return new WaitForSeconds(4);
    self.SetActive(false);
    yield return null;
  }
}
