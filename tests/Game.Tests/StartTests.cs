/*
 * Boots each of the seven scenes, 0 to 6, runs it for one second, and expects no logged errors.
 */
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests
{
    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    [InlineData(6)]
    public void EachSceneStartsAndRunsWithoutAnError(int scene)
    {
        Play.From(scene);
        Play.Do("wait 1");
        Assert.Empty(UnityEngine.Engine.Errors);
    }
}
