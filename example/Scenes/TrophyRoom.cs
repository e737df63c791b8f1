// The start's scene 3: TrophyRoom.
using UnityEngine;

public static partial class Scenes
{
    public static void TrophyRoom()
    {
        Build.MainCamera();
        Build.Placeholders();
    }
}
