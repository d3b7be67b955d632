/*
 * Starts from the main menu with Game.Start and presses each button through Game.Do. Play and
 * Endless change the scene and store the "EL" pref as 0 or 1. Sound toggles AudioListener volume
 * and pause and swaps the button sprite. Rate is checked through captured console output. Setting
 * and Quit open panels that their close and No buttons remove, and only Yes sets
 * Engine.QuitRequested.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests
{
    [Fact]
    public void PlayOpensTheMapInNormalModeWithTheButtonSound()
    {
        Game.Start();
        AudioSource sound = ManagerSound.Ins.SoundBtn.GetComponent<AudioSource>();
        Game.Do("click Play");
        Assert.Equal("MapLevel", Engine.SceneName);
        // The default of -1 makes the check fail unless Play actually wrote 0.
        Assert.Equal(0, PlayerPrefs.GetInt("EL", -1));
        Assert.True(sound.isPlaying);
    }

    [Fact]
    public void EndlessStartsALevelInEndlessMode()
    {
        Game.Start();
        // The 3 s wait gives the level time to spawn tagged enemy ships.
        Game.Do("click Endless", "wait 3");
        Assert.Equal("Lever1", Engine.SceneName);
        Assert.Equal(1, PlayerPrefs.GetInt("EL"));
        Assert.NotEmpty(Game.Tagged("enemyShip"));
    }

    [Fact]
    public void SoundMutesAndUnmutesWithItsSprite()
    {
        Game.Start();
        var home = Game.Get<HomeButton>("HomeButton");
        Game.Do("click Sound");
        Assert.Equal(0, AudioListener.volume);
        Assert.True(AudioListener.pause);
        // Assert.Same compares sprite references, so only the exact soundOff asset passes.
        Assert.Same(home.soundOff, home.BtnSound.GetComponent<Image>().sprite);
        Game.Do("click Sound");
        Assert.Equal(1, AudioListener.volume);
        Assert.False(AudioListener.pause);
        Assert.Same(home.soundOn, home.BtnSound.GetComponent<Image>().sprite);
    }

    [Fact]
    public void RateOpensTheMarketPageOfTheApplication()
    {
        Game.Start();
        // The writer is restored in finally, so a throwing click cannot leave later tests writing
        // into this StringWriter.
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { Game.Do("click Rate"); }
        finally { Console.SetOut(console); }
        // The market link must contain the app's own identifier.
        Assert.Contains("market://details?id=" + Application.identifier, output.ToString());
    }

    [Fact]
    public void SettingOpensThePanelAndSettingsCloseClosesIt()
    {
        Game.Start();
        Game.Do("click Setting");
        Assert.NotNull(Game.Find("Settings"));
        Game.Do("click SettingsClose");
        Assert.Null(Game.Find("Settings"));
    }

    [Fact]
    public void QuitShowsTheExitPopupWhereNoHidesItAndYesQuits()
    {
        Game.Start();
        Game.Do("click Quit");
        Assert.NotNull(Game.Find("PopupExit"));
        Game.Do("click No");
        Assert.Null(Game.Find("PopupExit"));
        Assert.False(Engine.QuitRequested);
        // A second Quit is needed because No closed the popup.
        Game.Do("click Quit", "click Yes");
        Assert.True(Engine.QuitRequested);
    }
}
