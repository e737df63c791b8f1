/*
 * Unity component with empty Start and Update bodies, so it has no effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class crossPlatformSwapper : MonoBehaviour
{
   
    void Start()
    {
       
    }

    
    void Update()
    {
        
    }
}
