/*
 * Flies a projectile in a straight line at a fixed speed toward a position captured by
 * targetSelection, and damages the enemy it touches.
 */
using UnityEngine;

public class mudballBehaviour : MonoBehaviour
{
    [Header("Attributes")]
    public float mudSpeed;
    public float damage;
    public Vector3 targetLocation;

    [Header("Setup Fields")]
    public int temp;
    public Vector3 direction;

    private void Start()
    {
        // Damage is read from the saved pet damage (firstLoad's scratchyDamage) each time a mudball
        // starts, not set in the inspector.
        damage = PlayerPrefs.GetFloat("scratchyDamage");
    }

    void FixedUpdate()
    {
        transform.position = Vector3.MoveTowards(transform.position, targetLocation, mudSpeed * Time.deltaTime);
    }

    public void targetSelection(Transform target)
    {
        // Only the position at this moment is stored, so a target that moves afterward is not
        // followed. Before this call, targetLocation keeps its inspector value.
        targetLocation = target.position;
        print("sent");
    }

    private void OnTriggerEnter(Collider other)
    {
        // CaliMari, Catfish and Eel receive TakeDamage with the saved damage, and the mudball then
        // deactivates. Other tags pass through.
        switch (other.gameObject.tag)
        {
            case "CaliMari":
                other.SendMessage("TakeDamage", damage);
                gameObject.SetActive(false);
                break;

            case "Catfish":
                other.SendMessage("TakeDamage", damage);
                gameObject.SetActive(false);
                break;

            case "Eel":
                other.SendMessage("TakeDamage", damage);
                gameObject.SetActive(false);
                break;

            default:
                break;
        }
    }

}
