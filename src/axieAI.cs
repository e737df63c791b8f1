/*
 * Moves a pet around the tank and, once recharged, lets a touch make the other fish drop
 * something. A wander coroutine picks a random point in levelManager's spawn bounds every 5 to 9
 * seconds while the game is live. Each physics step eases toward that point and turns the pet to
 * face the way it moves. The diva flag holds the ready state: catchBreath sets it and shows the
 * bright texture and particles. touched spends the flag, sends dropper to eligible fish, dims the
 * pet and schedules the next catchBreath.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class axieAI : MonoBehaviour
{
    [Header("Attributes")]
    public float moveSpeed;
    public float rotSpeed;
    public Vector2 delay;
    public Vector2 songDelay;

    [Header("Setup Fields")]
    public Transform target;
    private Vector3 goTo;
    private float lastFrameX;

    public Transform[] fishArray;
    public bool diva;
    public SkinnedMeshRenderer mRend;
    public Texture[] Tex;
    public Animator anim;
    public GameObject readyParticles;



    private void Start()
    {
        StartCoroutine(wander());
        lastFrameX = transform.position.x;
        transform.rotation = Quaternion.Euler(Vector3.zero);
        diva = false;
        mRend.material.SetTexture("_MainTex", Tex[1]);
        Invoke("catchBreath", Random.Range(songDelay.x, songDelay.y));

        // Upgrade levels 0 to 3 cut 0, 3, 6 or 10 seconds from the saved recharge rate, and the
        // maximum is set 20% higher. A rate of 30 at level 2 gives a range of 24 to 28.8 seconds.
        switch (PlayerPrefs.GetInt("axieUpgradeLevel"))
        {
            case 0:
                songDelay.x = PlayerPrefs.GetFloat("axieRechargeRate");
                break;

            case 1:
                songDelay.x = PlayerPrefs.GetFloat("axieRechargeRate") - 3f;
                break;

            case 2:
                songDelay.x = PlayerPrefs.GetFloat("axieRechargeRate") - 6f;
                break;

            case 3:
                songDelay.x = PlayerPrefs.GetFloat("axieRechargeRate") - 10f;
                break;
        }
        songDelay.y = songDelay.x * 1.2f;
    }

    void FixedUpdate()
    {
        Movement();
    }

    private void Movement()
    {
        nextMove(goTo);

        if (transform.position.x > lastFrameX)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 180f, 0), rotSpeed * Time.deltaTime);
        }
        else if (transform.position.x < lastFrameX)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, 0), rotSpeed * Time.deltaTime);
        }
        lastFrameX = transform.position.x;
    }

    void nextMove(Vector3 moveTarget)
    {
        Vector3 velocity = Vector3.zero;
        // velocity restarts at zero on each call. A larger moveSpeed gives a longer smooth time,
        // so a higher value makes the approach slower.
        transform.position = Vector3.SmoothDamp(transform.position, moveTarget, ref velocity, moveSpeed * Time.deltaTime);
    }

    IEnumerator wander()
    {
        while (levelManager.gameLive)
        {
            goTo = new Vector3(Random.Range(levelManager.spawnXMin, levelManager.spawnXMax), Random.Range(levelManager.spawnYMin, levelManager.spawnYMax), 0);
            yield return new WaitForSeconds(Random.Range(5, 10));
        }
    }

    public void touched()
    {
        if (diva)
        {
            anim.SetTrigger("sing");
            for (int i = 0; i < fishArray.Length; i++)
            {
                // Inactive slots, small goldfish and fish tagged Dead are skipped. dropper is sent
                // by name, so each remaining fish needs a method with that name.
                if (fishArray[i].gameObject.activeSelf && !fishArray[i].CompareTag("GoldfishSmall") && !fishArray[i].CompareTag("Dead") )
                {
                    fishArray[i].gameObject.SendMessage("dropper");
                }
            }            
            diva = false;
            Invoke("catchBreath", Random.Range(songDelay.x,songDelay.y));
            colourLoss();
        }
    }

    private void catchBreath()
    {
        diva = true;
        colourGain();
    }

    private void colourLoss()
    {
        mRend.material.SetTexture("_MainTex", Tex[1]);
        readyParticles.SetActive(false);
    }

    private void colourGain()
    {
        mRend.material.SetTexture("_MainTex", Tex[0]);
        readyParticles.SetActive(true);
    }
}
