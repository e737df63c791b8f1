// The start's scene 5: PetSelection. Eight pets, two slots, the locks, and the fade into the level.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The pets in the order of petSelection.SelectedPet's numbers.</summary>
    static readonly string[] petNames = { "BigMomma", "Seabiscuit", "Scratchy", "Eugene", "Axie", "Leo", "Clambell", "Timmy" };

    /// <summary>
    /// For each of the eight pets, builds a left object, a right object and a locked Image, all
    /// named from petNames and all hidden.
    /// </summary>
    public static void PetSelection()
    {
        Build.MainCamera();
        var fadeIn = Build.Obj("fadeIn", typeof(Image));
        var fadeOut = Build.Obj("fadeOut", typeof(Image));
        fadeOut.SetActive(false);
        var anim = Build.Obj("fadeAnimator", typeof(Animator)).GetComponent<Animator>();

        var pets = Build.Script<petSelection>("petSelection");
        // Index i in the three arrays and in beenSelected is pet i of petNames; beenSelected
        // starts as eight zeros.
        pets.petsLeftArray = new GameObject[8];
        pets.petsRightArray = new GameObject[8];
        pets.petActive = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            pets.petsLeftArray[i] = Build.Obj(petNames[i] + "Left");
            pets.petsRightArray[i] = Build.Obj(petNames[i] + "Right");
            pets.petActive[i] = Build.Obj(petNames[i] + "Locked", typeof(Image));
            pets.petsLeftArray[i].SetActive(false);
            pets.petsRightArray[i].SetActive(false);
            pets.petActive[i].SetActive(false);
        }
        pets.beenSelected = new int[8];
        pets.anim = anim;
        pets.fadeIn = fadeIn;
        pets.fadeOut = fadeOut;
        pets.petDescriptionLeft = Build.Obj("petDescriptionLeft", typeof(Text)).GetComponent<Text>();
        pets.petDescriptionRight = Build.Obj("petDescriptionRight", typeof(Text)).GetComponent<Text>();

        // sceneFade gets the same animator and fade objects as petSelection, so both drive one
        // fade, and fadeOut starts hidden.
        var fade = Build.Script<sceneFade>("sceneFade");
        fade.anim = anim;
        fade.fadeIn = fadeIn;
        fade.fadeOut = fadeOut;
        Build.Placeholders();
    }
}
