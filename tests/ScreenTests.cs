/*
 * Each test opens one level by name with Program.Start, drives it with Do through waits and clicks
 * at screen pixels, and checks the level that results along with what the engine recorded: sounds
 * played, boxes drawn and whether the run quit. The last test posts through NotificationCenter
 * without loading any level.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests : Play
{
    [Fact]
    public void IntroDriftsForFourSecondsThenLoadsMenu()
    {
        Program.Start("Intro");
        Do("wait 4");
        Assert.Equal("Intro", Level);
        // Four seconds into the intro the camera has drifted to z = -6, checked to two decimals,
        // and the menu loads only in the next tenth of a second.
        Assert.Equal(-6.0f, GameObject.Find("Main Camera").transform.position.z, 2);
        Do("wait 0.1");
        Assert.Equal("Menu", Level);
    }

    [Theory]
    [InlineData(210, "About")]
    [InlineData(282, "Controles")]
    [InlineData(354, "Test")]
    public void MenuButtonsClickAndLeadWhereTheySay(int y, string level)
    {
        Program.Start("Menu");
        Do("wait 0.02", "click 400 " + y);
        Assert.Equal(level, Level);
        Assert.Contains("click", Engine.played);
    }

    [Fact]
    public void MenuQuitEndsTheRun()
    {
        Program.Start("Menu");
        Do("wait 0.02", "click 400 426");
        Assert.True(Engine.quit);
        Assert.Contains("click", Engine.played);
    }

    [Fact]
    public void AboutBackClicksToMenu()
    {
        Program.Start("About");
        Do("click 120 540");
        Assert.Equal("Menu", Level);
        Assert.Contains("click", Engine.played);
    }

    [Fact]
    public void ControlsPlayAndBack()
    {
        Program.Start("Controles");
        Do("click 680 540");
        Assert.Equal("Test", Level);
        Program.Start("Controles");
        Do("click 120 540");
        Assert.Equal("Menu", Level);
    }

    [Fact]
    public void PlayerSelectButtons()
    {
        Program.Start("SeleccionPlayer");
        // The left option at x = 220 keeps the selection screen, and only the right one at x = 620
        // starts the game.
        Do("click 220 330", "wait 0.02");
        Assert.Equal("SeleccionPlayer", Level);
        Do("click 620 330");
        Assert.Equal("Test", Level);
        Program.Start("SeleccionPlayer");
        Do("click 120 540");
        Assert.Equal("Menu", Level);
        Assert.Contains("click", Engine.played);
    }

    [Fact]
    public void GameOverShowsItsBackgroundAndGoesBackToMenuWithTheCrossfadeFlag()
    {
        Program.Start("GameOver");
        Do("wait 0.02");
        Assert.Contains("box game over (0, 0, 800, 600)", Engine.drawn);
        Do("click 400 510");
        Assert.Equal("Menu", Level);
        Assert.True(Gameover.botonBack);
        Assert.Contains("click", Engine.played);
    }

    [Fact]
    public void MusicKeepsOneControllerAndCrossfades()
    {
        Program.Start("Intro");
        Do("wait 4.1", "wait 0.02");
        GameObject sound = GameObject.Find("Sound Controller");
        AudioSource[] channel = sound.GetComponents<AudioSource>();
        Assert.Equal("menu music", channel[0].clip.name);
        Assert.True(channel[0].isPlaying);
        // Visiting About and coming back reloads the menu; the controller kept from the intro must
        // stay the only one and the same object.
        Do("click 400 210", "wait 0.02", "click 120 540", "wait 0.02");
        Assert.Single(Engine.objects, o => o.name == "Sound Controller");
        Assert.Same(sound, GameObject.Find("Sound Controller"));

        // channel[0] holds the menu track and channel[1] takes the game track, so halfway through
        // a 1 s fade each sits at 0.5.
        SoundController.PlayBgmCrossFade(SoundController.bgmGame, 1.0f);
        Do("wait 0.5");
        Assert.Equal(0.5f, channel[0].volume, 2);
        Assert.Equal(0.5f, channel[1].volume, 2);
        // A fade asked for while one is running does not take over: the first finishes after the
        // other 0.5 s, leaving channel[1] alone at full volume.
        SoundController.PlayBgmCrossFade(SoundController.bgmMenu, 1.0f);
        Assert.Equal("game music", channel[1].clip.name);
        Do("wait 0.5");
        Assert.False(channel[0].isPlaying);
        Assert.Equal(1.0f, channel[1].volume);

        SoundController.PlayBgmCrossFade(2, 1.0f);
        Assert.False(channel[0].isPlaying);
        // With the game track on channel[1], fading back loads the menu track into channel[0] and
        // starts it from silence.
        SoundController.PlayBgmCrossFade(SoundController.bgmMenu, 1.0f);
        Assert.Equal("menu music", channel[0].clip.name);
        Assert.Equal(0.0f, channel[0].volume);
    }

    [Fact]
    public void NotificationReachesObserversOfItsNameOnly()
    {
        Observer dead = Observer.Of("PersonajeHaMuerto");
        Observer other = Observer.Of("Other");
        Hud sender = new GameObject("HUD").AddComponent<Hud>();
        NotificationCenter.DefaultCenter().PostNotification(sender, "PersonajeHaMuerto");
        Assert.Same(sender, dead.heard.sender);
        Assert.Equal("PersonajeHaMuerto", dead.heard.name);
        Assert.Null(other.heard);
    }
}
