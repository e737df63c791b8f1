// The start's scene 1: HomeTank.
using UnityEngine;

public static partial class Scenes
{
    public static void HomeTank()
    {
        Build.MainCamera();
        Build.Placeholders();
    }
}
