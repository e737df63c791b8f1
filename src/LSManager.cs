/*
 * Shows one fact image, chosen at random, when the scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
public class LSManager : MonoBehaviour
{

    public Image[] facts;
    public Image ranImage;

    void Awake()
    {
        // The int overload excludes facts.Length, so every index drawn is valid, but facts must
        // hold at least one image.
        ranImage = facts[Random.Range(0, facts.Length)];
        ranImage.gameObject.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {

    }

}
