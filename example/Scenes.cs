// The start's scene list: one builder for each build index of the game.
using UnityEngine.SceneManagement;

public static partial class Scenes
{
    public static void Register()
    {
        SceneManager.Register(0, Boot);
        SceneManager.Register(1, HomeTank);
        SceneManager.Register(2, Level);
        SceneManager.Register(3, TrophyRoom);
        SceneManager.Register(4, Loading);
        SceneManager.Register(5, PetSelection);
        SceneManager.Register(6, Tutorial);
    }
}
