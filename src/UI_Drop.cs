/*
 * Forwards UI calls to two Animators as named triggers: Down, UP, HTUP and HTDOWN on anim, and
 * foodOpen and foodClosed on foodAnim. These names must match the controllers' parameters exactly,
 * including case.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class UI_Drop : MonoBehaviour
{
    public static UI_Drop instance;  
    public Animator anim;

    public Animator foodAnim;


    void Start()
    {
        instance = this;
    }

    
    void Update()
    {
        
    }

    public void Down()
    {
        anim.SetTrigger("Down");
    }

    public void Up()
    {
        anim.SetTrigger("UP");
    }

    public void HTUP()
    {
        anim.SetTrigger("HTUP");
    }

    public void HTDOWN()
    {
        anim.SetTrigger("HTDOWN");
    }

    public void FoodOpen()
    {
        foodAnim.SetTrigger("foodOpen");
    }

    public void FoodClose()
    {
        foodAnim.SetTrigger("foodClosed");
    }
}
