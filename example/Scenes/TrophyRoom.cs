// The start's scene 3: the trophy room, showing the shells, the crystals and the unlocked pets.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    public static void TrophyRoom()
    {
        // HomeTankCam goes onto the main camera.
        Build.MainCamera().gameObject.AddComponent<HomeTankCam>();
        var drop = Build.Obj("UI_Drop", typeof(UI_Drop), typeof(Animator)).GetComponent<UI_Drop>();
        drop.anim = drop.GetComponent<Animator>();
        var lm = Build.Script<LM_HomeTank>("LM_HomeTank");
        lm.displayShells = Build.Obj("displayShells", typeof(Text)).GetComponent<Text>();
        lm.displayCrystals = Build.Obj("displayCrystals", typeof(Text)).GetComponent<Text>();
        lm.openUPMenu = Build.Obj("openUPMenu");
        lm.closeUPMenu = Build.Obj("closeUPMenu");
        // closeUPMenu starts hidden, while openUPMenu stays shown.
        lm.closeUPMenu.SetActive(false);
        // Six pets on y 0, at x -6 to 6.5 in steps of 2.5, all inside their x -8..8 wander range.
        lm.scratchy = TrophyPet("scratchy", -6);
        lm.seabiscuit = TrophyPet("seabiscuit", -3.5f);
        lm.bigmama = TrophyPet("bigmama", -1);
        lm.eugene = TrophyPet("eugene", 1.5f);
        lm.axie = TrophyPet("axie", 4);
        lm.leo = TrophyPet("leo", 6.5f);
        Build.Placeholders();
    }

    /// <summary>A pet that wanders the trophy tank, hidden until LM_HomeTank finds it unlocked.</summary>
    static GameObject TrophyPet(string name, float x)
    {
        var pet = Build.Script<HomeTankAI>(name, new Vector3(x, 0, 0));
        pet.moveSpeed = 12;
        pet.rotSpeed = 2;
        // Each pet wanders within x -8..8 and y -4..4 at moveSpeed 12 and rotSpeed 2; the object
        // comes back inactive.
        pet.xPosMin = -8;
        pet.xPosMax = 8;
        pet.yPosMin = -4;
        pet.yPosMax = 4;
        pet.gameObject.SetActive(false);
        return pet.gameObject;
    }
}
