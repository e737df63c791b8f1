using UnityEngine;
using UnityEngine.UI;

public class ChangeName : MonoBehaviour
{
    public GameObject changeNameField;
    public Text nameText, changedNameText;


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ChangeNameOpen()
    {
        changeNameField.SetActive(true);
    }

    /// <summary>
    /// Copies the typed text into the name label and closes the field; empty input leaves the name
    /// blank.
    /// </summary>
    public void FinishType()
    {
        nameText.text = changedNameText.text;
        changeNameField.SetActive(false);
    }
}
