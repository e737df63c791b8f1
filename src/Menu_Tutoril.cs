/*
 * Steps a four-page tutorial inside the tutorial panel, with nextpage recording which page Next
 * shows. Opening shows page 1 with only Next. The first Next shows page 2, and the second shows
 * page 3 and swaps Next for Last. Last shows page 4 and the Exit button, and Close hides the panel
 * and resets nextpage.
 */
using UnityEngine;

public class Menu_Tutoril : MonoBehaviour
{
    public GameObject tutorial;
    public GameObject tutorial1;
    public GameObject tutorial2;
    public GameObject tutorial3;
    public GameObject tutorial4;

    public GameObject nextButton;
    public GameObject exitButton;
    public GameObject lastButton;

    public bool nextpage;
    // Use this for initialization
    void Start()
    {
        nextpage = true;
    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// nextpage is not reset here; only Start and CloseTutorialMenu set it to true. If it is still
    /// false when the menu reopens, the first Next goes straight to page 3.
    /// </summary>
    public void OpenTutorialMenu()
    {
        tutorial2.SetActive(false);
        tutorial3.SetActive(false);
        tutorial4.SetActive(false);
        tutorial1.SetActive(true);
        tutorial.SetActive(true);

        nextButton.SetActive(true);
        lastButton.SetActive(false);
        exitButton.SetActive(false);
    }
    public void NextWindow()
    {
        if (nextpage == true)
        {
            tutorial1.SetActive(false);
            tutorial2.SetActive(true);
            tutorial3.SetActive(false);
            tutorial4.SetActive(false);
            nextpage = false;

        }
        else if (nextpage == false)
        {
            tutorial1.SetActive(false);
            tutorial2.SetActive(false);
            tutorial3.SetActive(true);
            nextButton.SetActive(false);
            lastButton.SetActive(true);
        }

    }
    public void LastPage()
    {
        tutorial1.SetActive(false);
        tutorial2.SetActive(false);
        tutorial3.SetActive(false);
        tutorial4.SetActive(true);
        lastButton.SetActive(false);
        exitButton.SetActive(true);

    }

    public void CloseTutorialMenu()
    {
        tutorial.SetActive(false);
        nextpage = true;
    }
}
