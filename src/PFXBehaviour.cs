/*
 * Deactivates self three seconds after each enable, so a one-shot effect can be switched on and
 * left to clear itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PFXBehaviour : MonoBehaviour
{
  public GameObject self;

  void OnEnable()
  {
    StartCoroutine("Deactivate");
  }

  void Update()
  {

  }

  IEnumerator Deactivate()
  {
    yield return new WaitForSeconds(3);

    self.SetActive(false);

    yield return null;
  }
}
