/*
 * Each test starts on the menu, clicks the play button at (400, 354) and waits 1.2 s so that it
 * begins in the game with only the game track playing. It then ends the game and checks the level
 * and the Sound Controller's tracks.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Games ended each way come back to the menu's music, and a new game can be played.
public class GameEndTests : Play
{
    public GameEndTests()
    {
        Program.Start("Menu");
        Do("wait 0.02", "click 400 354", "wait 1.2");
    }

    // The tracks playing, each with its volume.
    private static string[] Music()
    {
        // A volume of 1 prints as "1", so "game music 1" means the game track alone at full
        // volume.
        return GameObject.Find("Sound Controller").GetComponents<AudioSource>().Where(c => c.isPlaying).Select(c => c.clip.name + " " + c.volume).ToArray();
    }

    private static void RestartOnFood()
    {
        Assert.Equal(new[] { "game music 1" }, Music());
        ItemBocataController.numToques = 20;
        Do("wait 0.06", "wait 0.02");
        Assert.Equal("Menu", Level);
    }

    [Fact]
    public void MenuPlaysItsMusicAfterTheFoodRestart()
    {
        RestartOnFood();
        Assert.Equal(new[] { "menu music 1" }, Music());
    }

    [Fact]
    public void ANewGameAfterTheFoodRestartIsPlayable()
    {
        RestartOnFood();
        Assert.Equal(200.0f, BarrasItems.bocata);
        Do("click 400 354", "wait 0.1");
        Assert.Equal("Test", Level);
    }

    [Fact]
    public void YouWinBackSetsTheFlagThatTheMenuReads()
    {
        GameObject.Find("Goal").transform.position = GameObject.Find("Player").transform.position;
        Do("wait 0.02", "click 400 510");
        Assert.Equal("Menu", Level);
        Assert.True(Gameover.botonBack);
        Do("wait 1.1");
        Assert.Equal(new[] { "menu music 1" }, Music());
    }

    [Fact]
    public void MenuPlaysItsMusicWhenAGameEndsWithinItsFade()
    {
        // Starting over with only 0.5 s instead of the constructor's 1.2 s ends the game while the
        // change to game music is still under way.
        Program.Start("Menu");
        Do("wait 0.02", "click 400 354", "wait 0.5");
        ItemBocataController.numToques = 20;
        Do("wait 0.06", "wait 1");
        Assert.Equal(new[] { "menu music 1" }, Music());
    }
}
