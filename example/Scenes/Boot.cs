// The start's scene 0: Boot.
using UnityEngine;

public static partial class Scenes
{
    public static void Boot()
    {
        Build.MainCamera();
        Build.Placeholders();
    }
}
