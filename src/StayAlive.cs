using UnityEngine;

public class StayAlive : MonoBehaviour
{

    /// <summary>
    /// Static, so only the first instance ever marked survives scene loads; later copies are left
    /// to normal scene lifetime.
    /// </summary>
    static bool created = false;

    void Awake()
    {
        if (!created)
        {
            DontDestroyOnLoad(this.gameObject);
            created = true;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
