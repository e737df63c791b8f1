// The start's scene 5: PetSelection.
using UnityEngine;

public static partial class Scenes
{
    public static void PetSelection()
    {
        Build.MainCamera();
        Build.Placeholders();
    }
}
