/*
 * Alternates an object between two visuals. After a random delay, pearl hides type[0], shows
 * type[1] and sets open. Touching it while open pays value through coinDisplay's AddScore and
 * levelManager.coinsEarnt, swaps back and schedules the next pearl.
 */
using UnityEngine;

public class clambellAI : MonoBehaviour
{
    [Header("Attributes")]
    public Vector2 delay;
    public int value;

    [Header("Setup Fields")]
    public GameObject[] type;
    public bool open;
    public GameObject coinDisplay;

    private void Start()
    {
        delay.x = PlayerPrefs.GetFloat("clambellDropRate");
        open = false;
        value = 50;

        switch (PlayerPrefs.GetInt("clambellUpgradeLevel"))
        {
            case 0:
                value = 50;
                break;

            case 1:
                value = 75;
                break;

            case 2:
                value = 75;
                delay.x = PlayerPrefs.GetFloat("clambellDropRate") - 5;
                break;

            case 3:
                value = 100;
                delay.x = PlayerPrefs.GetFloat("clambellDropRate") - 5;
                break;
        }
        // delay.y is 20% above delay.x, so a saved rate of 25 at level 2 or 3 gives a range of 20
        // to 24 seconds.
        delay.y = delay.x * 1.2f;
        Invoke("pearl", Random.Range(delay.x, delay.y));
    }

    private void pearl()
    {
        type[0].SetActive(false);
        type[1].SetActive(true);
        open = true;
    }

    public void touched()
    {
        if (open)
        {
            type[1].SetActive(false);
            type[0].SetActive(true);
            coinDisplay.SendMessage("AddScore", value);
            levelManager.coinsEarnt += value;
            open = false;
            Invoke("pearl", Random.Range(delay.x, delay.y));
        }
    }
}
