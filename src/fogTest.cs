using UnityEngine;

public class fogTest : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    // enable fog
    void OnPreRender()
    {
        // Fog is on only while this camera renders and is off for other cameras.
        RenderSettings.fog = true;
    }

    // Disable fog
    void OnPostRender()
    {
        RenderSettings.fog = false;
    }
}
