using UnityEngine;

/// <summary>
/// Saves one screenshot per TakePic call. Start and Update do nothing.
/// </summary>
public class Screenshot : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void TakePic()
    {
        ScreenCapture.CaptureScreenshot(System.IO.Path.Combine(Application.persistentDataPath, "screenshot.png"));
    }
}
