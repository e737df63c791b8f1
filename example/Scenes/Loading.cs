// The start's scene 4: Loading.
using UnityEngine;

public static partial class Scenes
{
    public static void Loading()
    {
        Build.MainCamera();
        Build.Placeholders();
    }
}
