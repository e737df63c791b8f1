// Tests of pet selection (scene 5): two slots, the locks, and the picks handed to the level.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PetSelectionTests
{
    /// <summary>Boots with the starting values, then opens pet selection.</summary>
    static void Open()
    {
        Play.From(0);
        // Scene 5 is loaded straight after booting from scene 0, and the 0.1 second wait gives it
        // time to run before any press.
        SceneManager.LoadNow(5);
        Play.Do("wait 0.1");
    }

    [Fact]
    public void UpToTwoPetsCanBeChosenAndLockedOnesShowLocked()
    {
        Open();
        // These are read before any press, so they show the lock state of the starting values: Big
        // Momma and Clambell locked, Timmy not.
        Assert.True(Play.Active("BigMommaLocked"));
        Assert.True(Play.Active("ClambellLocked"));
        Assert.False(Play.Active("TimmyLocked"));
        // Picks fill slots in press order: the first pick (index 0, Big Momma) goes left and the
        // second (index 2, Scratchy) goes right.
        Play.Do("press SelectedPet 0", "press SelectedPet 2");
        Assert.True(Play.Active("BigMommaLeft"));
        Assert.True(Play.Active("ScratchyRight"));
        // Each description is the pet's name, a blank line, then its ability text.
        Assert.Equal("Big Mama\n\nOccasionally spawns a new Goldfish", Play.Text("petDescriptionLeft"));
        Assert.Equal("Scratchy\n\nHelps fight off enemies to protect your fish.", Play.Text("petDescriptionRight"));
        // With both slots full, a third pick (index 5, Leo) is refused: Leo shows in neither slot
        // and the right description still starts with Scratchy.
        Play.Do("press SelectedPet 5");
        Assert.False(Play.Active("LeoLeft"));
        Assert.False(Play.Active("LeoRight"));
        Assert.StartsWith("Scratchy", Play.Text("petDescriptionRight"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TappingAChosenPetFreesItsSlotForAnother()
    {
        Open();
        // Pressing index 0 a second time deselects Big Momma, which empties the left slot while
        // Scratchy keeps the right.
        Play.Do("press SelectedPet 0", "press SelectedPet 2", "press SelectedPet 0");
        Assert.False(Play.Active("BigMommaLeft"));
        // The emptied left slot takes the next pick, so Leo is accepted here, where he was refused
        // while both slots were full.
        Play.Do("press SelectedPet 5");
        Assert.True(Play.Active("LeoLeft"));
        Assert.True(Play.Active("ScratchyRight"));
        Assert.StartsWith("Leo", Play.Text("petDescriptionLeft"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void PlayGameSavesThePicksBeforeTheLevelLoads()
    {
        Open();
        Play.Do("press SelectedPet 0", "press SelectedPet 2", "press PlayGame");
        // The fade has started but both picks still read 0, so they are not stored at the moment
        // of the press.
        Assert.True(Play.Active("fadeOut"));
        Assert.Equal("bigMommaSelected: 0\nscratchySelected: 0\n", Play.Do("prefs bigMommaSelected scratchySelected"));
        // After 0.9 seconds the scene is still 5, and after a further 0.2 it is 2, so the change
        // comes between 0.9 and 1.1 seconds after the press.
        Play.Do("wait 0.9");
        Assert.Equal(5, SceneManager.current);
        Assert.Empty(Engine.Errors);
        Play.Do("wait 0.2");
        Assert.Equal(2, SceneManager.current);
        // Once the level is loaded, the chosen pets read 1 and the unchosen Seabiscuit and Timmy
        // read 0.
        Assert.Equal("bigMommaSelected: 1\nseabiscuitSelected: 0\nscratchySelected: 1\ntimmySelected: 0\n",
            Play.Do("prefs bigMommaSelected seabiscuitSelected scratchySelected timmySelected"));
    }
}
