// The start's scene 2: Level.
using UnityEngine;

public static partial class Scenes
{
    public static void Level()
    {
        Build.MainCamera();
        Build.Placeholders();
    }
}
