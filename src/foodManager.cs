/*
 * Handles the interaction-menu buttons that feed the creatures or play ball with them, and the
 * eating that follows when food collides with one. Feeding hides the menu, clears the creature's
 * greeting, sets its findFood flag and shows the AR or normal food object, chosen by
 * UpgradeManager's AR flag. The creature's own FixedUpdate then chases the food. When this object
 * collides with a goldfish, piranha or shark tag, a coroutine plays the eating animations and
 * sounds, hides the food, drops that creature's shell and clears findFood. Ball buttons show a
 * ball object and enable the throw component for the chosen creature.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class foodManager : MonoBehaviour
{
    
    
    /// <summary>
    /// Each pair is one creature's normal and AR food; spawning shows one of the pair, and eating
    /// hides both.
    /// </summary>
    public GameObject goldfishFood;
    public GameObject gARFood;
    public GameObject piranhaFood;
    public GameObject pARFood;
    public GameObject sharkFood;
    public GameObject sARFood;
    public GameObject yummyPFX;
    public GameObject babyOne;
    public GameObject babyTwo;
    public GameObject babyThree;

    public GameObject ball;
    public GameObject timBall;
    public GameObject clambellBall;
    public GameObject axieBall;
    public GameObject bigmamaBall;
    public GameObject scratchyBall;
    public GameObject eugeneBall;
    public GameObject leoBall;
    public GameObject seabiscuitBall;

    public GameObject ogPos;
    public GameObject gShell;
    public GameObject tShell;
    public GameObject sShell;
    public Animator anim;

    /// <summary>
    /// Menu closed by the feeding buttons and by the goldfish, piranha and shark ball buttons.
    /// </summary>
    public GameObject myInteract;
    public GameObject myARInteract;

    public AudioSource speaker;
    public AudioClip eateat;
    public AudioClip shakeSFX;
    public AudioClip popSFX;
    public AudioClip doneSFX;

    // Start is called before the first frame update
    void Start()
    {
        
       
    }

    // Update is called once per frame
    void Update()
    {
     
    }
    
    /// <summary>
    /// Clearing hello stops the greeting movement, so the goldfish follows only the food chase.
    /// </summary>
    public void SpawnGoldfishFood()
    {
        if(UpgradeManager.instance.AR == false)
        {
        myInteract.SetActive(false);
        GoldfishBehaviour.instance.hello = false;
        GoldfishBehaviour.instance.findFood = true;
        
        goldfishFood.SetActive(true);
        }

        // The AR path differs only in showing the AR food object.
        if(UpgradeManager.instance.AR == true)
        {
        myInteract.SetActive(false);
        GoldfishBehaviour.instance.hello = false;
        GoldfishBehaviour.instance.findFood = true;
        
        gARFood.SetActive(true);
        }
    }

    /// <summary>
    /// Same pattern for the piranha, with its own normal and AR food.
    /// </summary>
    public void SpawnPiranhaFood()
    {
        if(UpgradeManager.instance.AR == false)
        {
        myInteract.SetActive(false);
        PiranhaBehaviour.instance.hello = false;
        PiranhaBehaviour.instance.findFood = true;
        piranhaFood.SetActive(true);
        }
        if(UpgradeManager.instance.AR == true)
        {
        myInteract.SetActive(false);
        PiranhaBehaviour.instance.hello = false;
        PiranhaBehaviour.instance.findFood = true;
        pARFood.SetActive(true);
        }
    }

    /// <summary>
    /// Same pattern again for the shark.
    /// </summary>
    public void SpawnSharkFood()
    {
        if(UpgradeManager.instance.AR == false)
        {
        myInteract.SetActive(false);
        SharkBehaviour.instance.hello = false;
        SharkBehaviour.instance.findFood = true;
        sharkFood.SetActive(true);
        }
        if(UpgradeManager.instance.AR == true)
        {
        myInteract.SetActive(false);
        SharkBehaviour.instance.hello = false;
        SharkBehaviour.instance.findFood = true;
        sARFood.SetActive(true);
        }
    }

    /// <summary>
    /// The goldfish, piranha and shark buttons share one ball object and differ only in which throw
    /// component they enable.
    /// </summary>
    public void SpawnGoldfishBall()
    {
        myInteract.SetActive(false);
        ball.SetActive(true);
        ball.GetComponent<ThrowBall>().enabled = true;
    }

    public void SpawnPiranhaBall()
    {
        myInteract.SetActive(false);
        ball.SetActive(true);
        ball.GetComponent<Tako_ThrowBall>().enabled = true;
    }

    public void SpawnSharkBall()
    {
        myInteract.SetActive(false);
        ball.SetActive(true);
        ball.GetComponent<Evtetro_ThrowBall>().enabled = true;
    }

    public void SpawnAxieBall()
    {
        AxieBehaviour.instance.interactMenu.SetActive(false);
        axieBall.SetActive(true);
        axieBall.GetComponent<Axie_ThrowBall>().enabled = true;
    }

    public void SpawnScratchyBall()
    {
        ScratchyBehaviour.instance.interactMenu.SetActive(false);
        scratchyBall.SetActive(true);
        scratchyBall.GetComponent<Scratchy_ThrowBall>().enabled = true;
    }

    /// <summary>
    /// Besides the ball, this starts the chase on all three babies through their BG_AI flags.
    /// </summary>
    public void SpawnBigMamaBall()
    {
         BigMamaBehaviour.instance.interactMenu.SetActive(false);
        bigmamaBall.SetActive(true);
        bigmamaBall.GetComponent<BigMama_ThrowBall>().enabled = true;
        babyOne.GetComponent<BG_AI>().babyChase = true;
        babyTwo.GetComponent<BG_AI>().babyChase = true;
        babyThree.GetComponent<BG_AI>().babyChase = true;
    }

     public void SpawnTimmyBall()
    {
        TimBehaviour.instance.myInteract.SetActive(false);
        timBall.SetActive(true);
        timBall.GetComponent<Timmy_ThrowBall>().enabled = true;
    }

    public void SpawnClambellBall()
    {
        ClambellBehaviour.instance.myInteract.SetActive(false);
        clambellBall.SetActive(true);
        clambellBall.GetComponent<Clambell_ThrowBall>().enabled = true;
    }

    public void SpawnEugeneBall()
    {
        EugeneBehaviour.instance.interactMenu.SetActive(false);
        eugeneBall.SetActive(true);
        eugeneBall.GetComponent<Eugene_ThrowBall>().enabled = true;
    }

    public void SpawnLeoBall()
    {
        LeoBehaviour.instance.interactMenu.SetActive(false);
        leoBall.SetActive(true);
        leoBall.GetComponent<Leo_Throwball>().enabled = true;
    }

     public void SpawnSeabiscuitBall()
    {
        SeabiscuitBehaviour.instance.interactMenu.SetActive(false);
        seabiscuitBall.SetActive(true);
        seabiscuitBall.GetComponent<Seabiscuit_Throwball>().enabled = true;
    }


    /// <summary>
    /// Fires on each collision with a tagged creature, so a second touch starts another eat
    /// coroutine alongside the first.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        if(other.gameObject.CompareTag("GoldfishSmall"))
        {
            StartCoroutine(GoldfishEat());
            // Set after StartCoroutine returns, by which point the coroutine has already run up to
            // its first wait.
            GoldfishBehaviour.instance.hunger = 1;
        }

        if(other.gameObject.CompareTag("Piranha"))
        {
            print("i eat");
            StartCoroutine(PiranhaEat());
            PiranhaBehaviour.instance.hunger = 1;
        }

         if(other.gameObject.CompareTag("Shark"))
        {
            StartCoroutine(SharkEat());
            SharkBehaviour.instance.hunger = 1;
        }
    }

    //let piranhas eat
    IEnumerator PiranhaEat()
    {
        // Setting findFood up front keeps the piranha in its food chase during the eating wait.
        PiranhaBehaviour.instance.findFood = true;
        
        // The body clears findFood at its end, so it runs once unless findFood is set again during
        // the two-second wait.
        while(PiranhaBehaviour.instance.findFood == true)
            { 
            PiranhaBehaviour.instance.anim.SetTrigger("eat");
            anim.SetTrigger("Eat");
            speaker.PlayOneShot(eateat);
            speaker.PlayOneShot(shakeSFX);   
            yield return new WaitForSeconds(2);
            // Scales the food position from the world origin: food at (1, 0, 2) puts the shell at
            // (3, 0, 6).
            tShell.transform.position = piranhaFood.transform.position * 3;
            piranhaFood.SetActive(false);
            pARFood.SetActive(false);
            PiranhaBehaviour.instance.findFood = false;
            yummyPFX.SetActive(true);
            tShell.SetActive(true);
            PiranhaBehaviour.instance.love.SetActive(true);
            
            }

            //play sounds
            speaker.PlayOneShot(doneSFX);
            // Returns the piranha to its swim animation after the done sound.
            PiranhaBehaviour.instance.anim.SetTrigger("swim");
            PiranhaBehaviour.instance.findFood = false;

            yield return null;
    }

    //let goldfish eat
    IEnumerator GoldfishEat()
    {
        // Same sequence as PiranhaEat, but with a 1.5 second wait and the done sound played inside
        // the loop.
        GoldfishBehaviour.instance.findFood = true;
        
        while(GoldfishBehaviour.instance.findFood == true)
            {
            GoldfishBehaviour.instance.anim.SetTrigger("eat");
            anim.SetTrigger("Eat");
            speaker.PlayOneShot(eateat);
            speaker.PlayOneShot(shakeSFX);
            yield return new WaitForSeconds(1.5f);
            // The shell lands at three times the food's world position, so (0.5, 1, 2) becomes
            // (1.5, 3, 6).
            gShell.transform.position = goldfishFood.transform.position * 3;
            speaker.PlayOneShot(doneSFX);
            goldfishFood.SetActive(false);
            // Both food objects are hidden whichever mode is active.
            gARFood.SetActive(false);
            // Clearing findFood ends the loop and lets wander() pick new targets again;
            // FixedUpdate wanders once the other flags are also clear.
            GoldfishBehaviour.instance.findFood = false;
            yummyPFX.SetActive(true);
            gShell.SetActive(true);
            GoldfishBehaviour.instance.love.SetActive(true);
            }
            
            GoldfishBehaviour.instance.anim.SetTrigger("swim");
            GoldfishBehaviour.instance.findFood = false;
            yield return null;

    }

        //make sharks eat
  IEnumerator SharkEat()
    {
        // Shark version with a two-second wait; after the loop it only clears findFood and sets no
        // swim trigger.
        SharkBehaviour.instance.findFood = true;
        
        while(SharkBehaviour.instance.findFood == true)
            {
            SharkBehaviour.instance.anim.SetTrigger("eat");
            anim.SetTrigger("Eat");
            speaker.PlayOneShot(eateat);
            speaker.PlayOneShot(shakeSFX);
            yield return new WaitForSeconds(2);
            // Same threefold scaling from the origin as for the other shells.
            sShell.transform.position = sharkFood.transform.position * 3;
            speaker.PlayOneShot(doneSFX);
            sharkFood.SetActive(false);
            sARFood.SetActive(false);
            SharkBehaviour.instance.findFood = false;
            yummyPFX.SetActive(true);
            sShell.SetActive(true);
            SharkBehaviour.instance.love.SetActive(true);
            }

            SharkBehaviour.instance.findFood = false;
            yield return null;

    }
    



}
