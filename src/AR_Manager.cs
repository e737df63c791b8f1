using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Home tank shell counter: shows Resources.shells and adds the value of each tapped shell.
/// </summary>
public class AR_Manager : MonoBehaviour
{
    public static AR_Manager instance;
    public Text displayShells;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        displayShells.text = Resources.shells.ToString();
    }

    public void UpdateShells()
    {
        Resources.shellAdjust(Shell.instance.shellAdded);
        displayShells.text = Resources.shells.ToString();
    }
}
