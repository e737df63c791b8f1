using UnityEngine;

/// <summary>
/// Tapping opens this pet's interaction menu unless touching is blocked.
/// </summary>
public class ClambellBehaviour : MonoBehaviour
{
    public static ClambellBehaviour instance;

    public GameObject myInteract;

    public GameObject love;
    // Start is called before the first frame update
    void Start()
    {
        // The static instance is set in Start, so other scripts' Awake calls cannot see it yet.
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnMouseDown()
    {

        if (UpgradeManager.instance.doNotTouch == false)
        {
            love.gameObject.SetActive(true);
            myInteract.SetActive(true);

        }
    }
}
