/*
 * Makes a shell spin on its x axis, sink slowly and carry its effect object with it. When clicked
 * it reports to AR_Manager, plays a sound, leaves the effect behind and hides itself.
 */
using UnityEngine;

public class Shell : MonoBehaviour
{
    public static Shell instance;
    public GameObject self;
    public int shellAdded;
    public GameObject effect;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(Time.deltaTime * 200, 0, 0);
        // A fixed step per frame, so the sinking speed depends on frame rate: at 60 frames per
        // second it is 0.03 units per second.
        transform.position += Vector3.down * 0.0005f;
        effect.transform.position = self.transform.position;
    }

    void OnMouseDown()
    {
        // Reassigned on click, so Shell.instance points at the clicked shell when UpdateShells
        // runs.
        instance = this;
        AR_Manager.instance.UpdateShells();
        UpgradeManager.instance.speaker.PlayOneShot(UpgradeManager.instance.shellSFX);
        effect.SetActive(true);
        effect.transform.position = self.transform.position;
        self.gameObject.SetActive(false);
    }
}
