/*
 * Keeps a static reference to the most recently awakened instance so other scripts can reach its
 * interact object and camera transform; clicking its collider shows the interact object unless
 * UpgradeManager's doNotTouch flag is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TimBehaviour : MonoBehaviour
{

    public static TimBehaviour instance;
    public Transform tim;
    public Transform mainCam;

    public GameObject myInteract;
    public GameObject timmy;

    private Vector3 randomPos;

    private void Awake()
    {
        instance = this;   
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void OnMouseDown()
    {
        if (!UpgradeManager.instance.doNotTouch)
        {
            myInteract.SetActive(true);
        }     
    }

    IEnumerator CreepyMove()
    {
        yield return new WaitForSeconds(2);
        // Picks x between 1.5 and 9.8 and z between -1.1 and 6.5, at a fixed height of -3.8.
        randomPos = new Vector3(Random.Range(1.5f, 9.8f), -3.8f, Random.Range(-1.1f, 6.5f));
        tim.position = randomPos;
        yield return null;
    }


}
