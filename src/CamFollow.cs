/*
 * Each physics step leaves this object facing lockedTrans; the first LookAt is overridden.
 */
using UnityEngine;

public class CamFollow : MonoBehaviour
{
    public Transform playTrans;
    public Transform lockedTrans;

    void FixedUpdate()
    {
        transform.LookAt(playTrans);
        transform.LookAt(lockedTrans);
    }
}
