/*
 * Opens the level map with a chosen MaxLevel pref and checks the map against it. The checks cover
 * the 40 level buttons, the saved "score" list, navigation, background scrolling, the shop and the
 * ad banner. OpenMap must run before the map is read, because the map takes its lock state from
 * the pref when Play opens it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MapTests
{
    static void OpenMap(int maxLevel)
    {
        Game.Start();
        // The pref is set after Game.Start but before Play, so the map sees it when it opens.
        PlayerPrefs.SetInt("MaxLevel", maxLevel);
        Game.Do("click Play");
    }

    [Fact]
    public void TheMapShowsFortyLevelsWithLocksStarsMedalsAndTheMarker()
    {
        OpenMap(3);
        List<LevelInfor> saved = ReadWriteFile.ReadList<List<LevelInfor>>("score");
        Assert.Equal(40, saved.Count);
        // Level 1 gets three stars and level 2 gets one.
        saved[0].NumStar = 3;
        saved[1].NumStar = 1;
        // Only two entries are saved, yet the list reads 40 again after the map reopens, so the
        // map refills the list to 40.
        ReadWriteFile.SaveList(saved.GetRange(0, 2), "score");
        Game.Do("click Back", "click Play");
        Assert.Equal(40, ReadWriteFile.ReadList<List<LevelInfor>>("score").Count);

        LevelController map = LevelController.Instance;
        Assert.Equal(Enumerable.Range(1, 40).Select(i => i.ToString()), map.Levels.Select(level => level.name));
        // With MaxLevel 3, level 4 shows the lock sprite and hides its text.
        Assert.Same(map.lvlock, Game.Get<Image>("4").sprite);
        Assert.False(map.Levels[3].text.activeSelf);
        Assert.Same(map.Lvopen, Game.Get<Image>("2").sprite);
        Assert.All(map.Levels[0].Stars, star => Assert.Same(map.StarOn, star.sprite));
        // Three stars give the box the vang sprite, while one star gives it dong.
        Assert.Same(map.Levels[0].vang, map.Levels[0].box.GetComponent<Image>().sprite);
        Assert.Equal(new[] { map.StarOn, map.StarOff, map.StarOff }, map.Levels[1].Stars.Select(star => star.sprite));
        Assert.Same(map.Levels[1].dong, map.Levels[1].box.GetComponent<Image>().sprite);
        // Level 3 is open but has no stars saved, so its stars stay hidden both before and after
        // UpdateLevel.
        Assert.False(map.Levels[2].Stars[0].gameObject.activeSelf);
        // The planelv marker sits under the button named after MaxLevel.
        Assert.Equal("3", Game.Find("planelv").transform.parent.name);
        map.UpdateLevel();
        Assert.False(map.Levels[2].Stars[0].gameObject.activeSelf);
    }

    [Fact]
    public void AnOpenLevelStartsAndALockedOneDoesNothing()
    {
        OpenMap(3);
        // The locked level 4 leaves the map scene unchanged.
        Game.Do("click 4");
        Assert.Equal("MapLevel", Engine.SceneName);
        Game.Do("click 2");
        Assert.Equal("Lever1", Engine.SceneName);
        // Level 2 is stored as levelgame and shown in the Level text.
        Assert.Equal(2, PlayerPrefs.GetInt("levelgame"));
        Assert.Equal("2", Game.Get<Text>("Level").text);
    }

    [Fact]
    public void BackOrEscapeReturnsToMainMenu()
    {
        OpenMap(1);
        Game.Do("click Back");
        Assert.Equal("Main Menu", Engine.SceneName);
        // Escape on the map acts like Back.
        Game.Do("click Play", "key Escape");
        Assert.Equal("Main Menu", Engine.SceneName);
    }

    [Fact]
    public void ScrollingTheListScrollsTheBackground()
    {
        OpenMap(1);
        Material background = Game.Get<ScrollLevel>("ScrollLevel").IMG.material;
        Game.Do("scroll 0.5");
        // The offset tracks the scroll value to 3 decimals in both directions, and x stays 0.
        Assert.Equal(0.5f, background.mainTextureOffset.y, 3);
        Game.Do("scroll 0.2");
        Assert.Equal(0.2f, background.mainTextureOffset.y, 3);
        Assert.Equal(0, background.mainTextureOffset.x);
    }

    [Fact]
    public void TheShopSellsForAThousandAndNotWithLess()
    {
        OpenMap(1);
        PlayerPrefs.SetInt("Money", 2500);
        Game.Do("click BuyUlti", "click BuyProtect");
        // Money goes 2500 - 1000 - 1000 = 500, with one of each item bought, and the texts show
        // the same numbers.
        Assert.Equal((500, 1, 1), (PlayerPrefs.GetInt("Money"), PlayerPrefs.GetInt("Itemulti"), PlayerPrefs.GetInt("Itemprotect")));
        Assert.Equal(("500", "1", "1"), (Game.Get<Text>("money").text, Game.Get<Text>("UltiCount").text, Game.Get<Text>("ProtectCount").text));
        Game.Do("click BuyProtect");
        // 500 is below the 1000 price, so neither money nor stock changes.
        Assert.Equal((500, 1), (PlayerPrefs.GetInt("Money"), PlayerPrefs.GetInt("Itemprotect")));
    }

    [Fact]
    public void TheBannerHidesDuringALevelAndShowsOnTheMap()
    {
        OpenMap(1);
        Assert.True(AdManager.Ins.bannerView.IsShown);
        Game.Do("click 1");
        Assert.False(AdManager.Ins.bannerView.IsShown);
        Game.Do("click Pause", "click PauseMap");
        // Leaving a level through the pause popup shows the banner again.
        Assert.True(AdManager.Ins.bannerView.IsShown);
    }
}
