using UnityEngine;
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
        Assert.Equal(0, PlayerPrefs.GetInt("EL", -1));
        Assert.True(sound.isPlaying);
    }
}
