using UnityEngine;

public class HomeTankCam : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        // Turns about its own up axis at one degree per second.
        transform.Rotate(Vector3.up * Time.deltaTime);
       
	}
}
