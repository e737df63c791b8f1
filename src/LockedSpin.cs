/*
 * Spins its object about its local Y axis at 10 degrees per second.
 */
using UnityEngine;

public class LockedSpin : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {
        transform.Rotate(0, Time.deltaTime * 10, 0);
    }
}
