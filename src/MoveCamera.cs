/*
 * Steers the camera rig with the mouse. Holding the left button pitches and yaws it in place;
 * holding the middle button moves it along its forward axis.
 */
using UnityEngine;

public class MoveCamera : MonoBehaviour
{
  [Header("Setup Fields")]
  Vector3 mouseOrigin;
  bool isRotating;
  bool isZooming;
  public Camera mainCam;

  [Header("Attributes")]
  public float turnSpeed = 4.0f;
  public float zoomSpeed = 4.0f;

  void Update()
  {
    if(Input.GetMouseButtonDown(0))
    {
      mouseOrigin = Input.mousePosition;
      isRotating = true;
    }

    if(Input.GetMouseButtonDown(2))
    {
      mouseOrigin = Input.mousePosition;
      isZooming = true;
    }

    if(!Input.GetMouseButton(0))
    {
      isRotating = false;
    }

     if(!Input.GetMouseButton(2))
    {
      isZooming = false;
    }

    if(isRotating)
    {
      // The offset is measured from the press point, not the last frame, so turning continues at a
      // rate set by drag distance. Half a screen right gives 0.5, or 2 degrees per frame at
      // turnSpeed 4.
      Vector3 offset = mainCam.ScreenToViewportPoint(Input.mousePosition - mouseOrigin);
      transform.RotateAround(transform.position, transform.right, -offset.y * turnSpeed);
      transform.RotateAround(transform.position, Vector3.up, offset.x * turnSpeed);
    }

    if(isZooming)
    {
      Vector3 offset = mainCam.ScreenToViewportPoint(Input.mousePosition - mouseOrigin);
      Vector3 move = offset.y * zoomSpeed * transform.forward; 
      transform.Translate(move, Space.World);
    }

  }
}
