using UnityEngine;

public class tempScript1 : MonoBehaviour
{
    // RotSpeed
    public float rotspeed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Scroll the texture horizontally while the button is held
    void FixedUpdate()
    {
        if (Input.GetButton("Fire1"))
        {
            // A larger rotspeed scrolls less per mouse movement. Only x moves, and y is reset to
            // 0.
            Vector2 offset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x - Input.GetAxis("Mouse X") / rotspeed, 0);
            GetComponent<Renderer>().material.mainTextureOffset = offset;
        }
    }
}
