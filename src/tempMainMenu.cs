using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;




public class tempMainMenu : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        // FixedUpdate sees the fixed step as deltaTime, so this turns 3 degrees per second.
        transform.Rotate(new Vector3(0, (3* Time.deltaTime), 0));
    } // func
}
