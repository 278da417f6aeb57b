/*
 * Tests the menus from the splash onward: loading name entry or the versus menu depending on a
 * saved name, the name length check, and the versus and solo menus' skin, accessory, mute and ID
 * controls. Each test starts the program through Host.Start, waits out the splash and acts through
 * clicks and typed text.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void SplashLoadsNameEntryWithoutASavedNameAndTheVersusMenuWithOne()
    {
        Host.Start();
        // The splash lasts about four seconds: at 3.9 it is still shown, and at 4.1 name entry has
        // loaded because no name is saved yet.
        Run("wait 3.9");
        Assert.Equal("splash", Host.scene);
        Run("wait 0.2");
        Assert.Equal("enterName", Host.scene);

        // Once a name is saved, a new start from the splash lands on the versus menu.
        StartAtVersus();
    }

    [Fact]
    public void NameEntryRefusesAShortNameAndSavesALongOne()
    {
        Host.Start();
        // Four letters are refused with a caption and nothing is saved; five letters are saved and
        // open the versus menu.
        Run("wait 4.1", "type Abcd", "click SaveName");
        Assert.Equal("Name too short :(", TextOf("captionText"));
        Assert.Equal("", PlayerPrefs.GetString("myName"));

        Run("type Abcde", "click SaveName", "wait 0.1");
        Assert.Equal("Abcde", PlayerPrefs.GetString("myName"));
        Assert.Equal("versus", Host.scene);
    }

    [Fact]
    public void VersusMenuGuardsLockedSkinsHidesAccessoryMinusOneMutesAndKeepsOneId()
    {
        StartAtVersus();
        // The ID saved under myID is ten characters long and is shown on the versus menu.
        string id = PlayerPrefs.GetString("myID");
        Assert.Equal(10, id.Length);
        Assert.Equal(id, TextOf("IDText"));

        // One step right selects a locked skin; InitGame with it keeps the locked sprite and
        // counts no play, while the game started after stepping back left counts one.
        Run("click RightArrowSkin", "click InitGame", "wait 2.1");
        Assert.Equal("comidaLocked_1", Named("playerSkin").GetComponent<Image>().sprite.name);
        Assert.Equal(0, PlayerPrefs.GetInt("cntPlays"));

        Run("click LeftArrowAccesso");
        Assert.False(Named("playerAccesso").GetComponent<Image>().enabled);

        Run("click MuteSound");
        Assert.True(sharedGameData.fMute);
        Assert.Equal("musicOff", Named("musicButton").GetComponent<Image>().sprite.name);
        Run("click MuteSound");
        Assert.False(sharedGameData.fMute);

        Run("click LeftArrowSkin", "click InitGame", "wait 2.1");
        Assert.Equal(1, PlayerPrefs.GetInt("cntPlays"));

        // A second start with the same PlayerPrefs file shows the same ID.
        StartAtVersus();
        Assert.Equal(id, TextOf("IDText"));
    }

    [Fact]
    public void ALockedSkinChosenInTheSoloMenuIsNotWornInTheSoloGame()
    {
        StartAtVersus();
        // With a locked skin chosen, GoToSolo leaves the scene at soloMenu; returning to the
        // versus menu and starting solo from there gives the creature the comida_0 sprite.
        Run("click GoToSoloMenu", "wait 2.2", "click RightArrowSkin", "click GoToSolo", "wait 2.1");
        Assert.Equal("soloMenu", Host.scene);

        Run("click GoToMenu", "wait 2.2", "click GoToSolo");
        WaitFor(() => mainGameSolo.Get() != null && mainGameSolo.Get().fPartidaActiva);
        Assert.Equal("comida_0", Creatures("mainPlayerSolo(Clone)").Single().GetComponent<SpriteRenderer>().sprite.name);
    }
}
