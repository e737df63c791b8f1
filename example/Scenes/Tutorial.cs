// The start's scene 6: Tutorial.
using UnityEngine;

public static partial class Scenes
{
    public static void Tutorial()
    {
        Build.MainCamera();
        Build.Placeholders();
    }
}
