using UnityEngine;

/// <summary>
/// Spins about local z at 100 degrees a second, independent of frame rate.
/// </summary>
public class Spin : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        this.transform.Rotate(0, 0, Time.deltaTime * 100);
    }
}
