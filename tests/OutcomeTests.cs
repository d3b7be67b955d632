/*
 * Plays whole levels to their outcomes: the boss fight and a loss, a win with its score, coins and
 * stars, pausing, moving on from popups, the shield item, endless mode and the sound source pool.
 * Game.Level starts a level and Game.ClearWaves ends its waves, and timing is checked by stepping
 * game time with "wait" commands.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OutcomeTests
{
    [Fact]
    public void TheBossFliesInLoopsFiresShowsItsBarAndTouchingItLoses()
    {
        Game.Level(5);
        GunController.Ins.ChangeGun(-1);
        PlayerCs.Ins.transform.position = new Vector3(2.5f, -4.5f);
        // Every 0.1 s, each enemy with an index below 13 is killed until one with 13 or higher
        // appears, so Single finds the boss alone.
        while (!Game.Enemies().Any(enemy => enemy.index >= 13))
        {
            Game.Do("wait 0.1");
            foreach (EnemyCs enemy in Game.Enemies().Where(enemy => enemy.index < 13)) enemy.EnemyDie();
        }
        EnemyCs boss = Game.Enemies().Single();
        Assert.Equal((13, "Boss_1"), (boss.index, boss.tag));
        Assert.False(boss.GetComponent<PolygonCollider2D>().enabled);
        // The collider is off on arrival and on again after 2.1 s.
        Game.Do("wait 2.1");
        Assert.True(boss.GetComponent<PolygonCollider2D>().enabled);
        Assert.NotNull(Game.Find("BossBar"));
        Assert.True(PlayerCs.Ins.bullet.activeSelf);
        PlayerCs.Ins.bullet.SetActive(false);
        int bullets = Game.Tagged("DanEnemy").Length;
        var heights = new List<float>();
        // Forty samples, 0.25 s apart, cover 10 s of boss flight.
        for (int i = 0; i < 40; i++)
        {
            Game.Do("wait 0.25");
            heights.Add(boss.transform.position.y);
        }
        Assert.True(Game.Tagged("DanEnemy").Length > bullets);
        Assert.InRange(heights.Min(), 1.5f, 4.5f);
        // The lowest point falls between 1.5 and 4.5 and the spread exceeds 0.5, so the boss moves
        // up and down.
        Assert.True(heights.Max() - heights.Min() > 0.5f);
        GunController.Ins.Gun_player[0].GetComponent<Gun1>().Bullet[0].Spawn(boss.transform.position, Quaternion.identity);
        Game.Do("wait 0.02");
        // The bar fill must equal (max - 20) / max after one hand-spawned Gun1 bullet; with a max
        // of 1000 that is 0.98.
        Assert.Equal((boss.max_healthEnemy - 20) / boss.max_healthEnemy, Game.Get<Image>("healthBarBoss").fillAmount, 4);
        PlayerCs.Ins.transform.position = boss.transform.position;
        // Touchable again, whether or not a boss bullet hit the ship before.
        PlayerCs.Ins.GetComponent<CircleCollider2D>().enabled = true;
        Game.Do("wait 0.02");
        // Touching the boss sets isShowGameOver within 0.02 s, and PopupLost follows within 0.5 s.
        Assert.True(GamePlayController.Instance.isShowGameOver);
        Game.Do("wait 0.5");
        Assert.NotNull(Game.Find("PopupLost"));
    }

    [Fact]
    public void TheLastDeathRaisesMaxLevelAndTheWinPopupGivesScoreCoinsAndStars()
    {
        Game.Level(1);
        PlayerPrefs.SetInt("Money", 100);
        Game.ClearWaves();
        // MaxLevel rises to 2 at the moment the waves clear, before any popup.
        Assert.Equal(2, PlayerPrefs.GetInt("MaxLevel"));
        Game.Do("wait 1.4");
        // The win popup appears between 1.4 s and 1.6 s after the last death.
        Assert.Null(Game.Find("PopupWin"));
        Game.Do("wait 0.2");
        Assert.NotNull(Game.Find("PopupWin"));
        Assert.Equal(("1800", "1800", "900"), (Game.Get<Text>("WinScore").text, Game.Get<Text>("WinHighScore").text, Game.Get<Text>("Coin").text));
        // A score of 1800 pays 900 coins, so the 100 already held becomes 1000.
        Assert.Equal(1000, PlayerPrefs.GetInt("Money"));
        Assert.Equal(2, ReadWriteFile.ReadList<List<LevelInfor>>("score")[0].NumStar);
        Assert.Equal(new[] { true, true, false }, new[] { "star1", "star2", "star3" }.Select(star => Game.Find(star) != null));
    }

    [Theory]
    [InlineData(499, -1, 249)]
    [InlineData(500, 1, 250)]
    [InlineData(1800, 2, 900)]
    [InlineData(1801, 3, 900)]
    public void TheWinsStarsAndCoinsFollowTheScore(int score, int stars, int coins)
    {
        Game.Level(1);
        Game.ClearWaves();
        PlayerCs.Ins.ScorePlayer = score;
        Game.Do("wait 1.6");
        Assert.Equal(stars, ReadWriteFile.ReadList<List<LevelInfor>>("score")[0].NumStar);
        Assert.Equal(coins, PlayerPrefs.GetInt("Money"));
    }

    [Fact]
    public void PauseStopsTimeAndResumeGoesOnButNotAfterALoss()
    {
        Game.Level(3);
        Game.Do("click Pause");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("Level: 3", Game.Get<Text>("ShowLevel").text);
        float time = Time.time;
        Game.Do("wait 1");
        // Time.time stands still during the wait because timeScale is 0.
        Assert.Equal(time, Time.time);
        Game.Do("click Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Game.Find("PopupPause"));
        Game.Do("key Escape");
        Assert.NotNull(Game.Find("PopupPause"));
        Game.Do("click Resume");
        // Once isShowGameOver is set, neither Pause nor Escape stops time or opens the popup.
        GamePlayController.Instance.isShowGameOver = true;
        Game.Do("click Pause", "key Escape");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Game.Find("PopupPause"));
    }

    [Fact]
    public void NextRestartAndMapLeadOnFromThePopups()
    {
        Game.Level(1);
        Game.ClearWaves();
        Game.Do("wait 1.6", "click Next");
        // Next after winning level 1 loads Lever1 with levelgame 2.
        Assert.Equal(("Lever1", 2), (Engine.SceneName, PlayerPrefs.GetInt("levelgame")));
        Game.Do("click Pause", "click PauseRestart");
        // Restart keeps level 2 and sets timeScale back to 1.
        Assert.Equal(("Lever1", 2, 1f), (Engine.SceneName, GamePlayController.Instance.levelgame, Time.timeScale));
        Game.Do("click Pause", "click PauseMap");
        Assert.Equal("MapLevel", Engine.SceneName);
        Assert.False(AdManager.Ins.InterIsLoaded());
        Game.Level(40);
        Game.ClearWaves();
        Game.Do("wait 1.6", "click Next");
        // Next after level 40 returns to the map and keeps levelgame at 40.
        Assert.Equal(("MapLevel", 40), (Engine.SceneName, PlayerPrefs.GetInt("levelgame")));
    }

    [Fact]
    public void ProtectUsesAStoredShieldThatClearsEnemyBulletsForFiveSeconds()
    {
        Game.Start();
        PlayerPrefs.SetInt("Itemprotect", 2);
        PlayerPrefs.SetInt("MaxLevel", 1);
        // Two stored shields go in, and Protect uses one of them.
        Game.Do("click Play", "click 1", "click Protect");
        Assert.NotNull(Game.Find("Shield"));
        Assert.Equal("1", Game.Get<Text>("ProtectCount").text);
        GameObject bullet = GamePlayController.Instance.ListEnemyPrefab[0].GetComponent<EnemyCs>().DanEnemy[0]
            .Spawn(PlayerCs.Ins.transform.position + new Vector3(0, 0.7f), Quaternion.identity);
        Game.Do("wait 0.1");
        // An enemy bullet spawned 0.7 above the ship is switched off within 0.1 s and leaves
        // health at 100.
        Assert.False(bullet.activeSelf);
        Assert.Equal(100, GamePlayController.Instance.cur_Health);
        Game.Do("wait 5");
        // The shield is gone after 5 s and the button works again; using the last shield drops the
        // count to 0 and disables the button.
        Assert.Null(Game.Find("Shield"));
        Assert.True(Game.Get<Button>("Protect").enabled);
        Game.Do("click Protect");
        Assert.False(Game.Get<Button>("Protect").enabled);
        Assert.Equal(0, PlayerPrefs.GetInt("Itemprotect"));

        Game.Do("wait 3");
        healthBar.Instance.Showprotected();
        Game.Do("wait 3");
        // A shield from Showprotected is still there after 3 s and gone by 5.1 s.
        Assert.NotNull(Game.Find("Shield"));
        Game.Do("wait 2.1");
        Assert.Null(Game.Find("Shield"));
        bullet.Spawn(PlayerCs.Ins.transform.position, Quaternion.identity);
        Game.Do("wait 1");
        healthBar.Instance.Showprotected();
        Game.Do("wait 4.5");
        // After the ship is hit and Showprotected runs, the collider is off at 4.5 s and back on
        // by 5.1 s.
        Assert.False(PlayerCs.Ins.GetComponent<CircleCollider2D>().enabled);
        Game.Do("wait 0.6");
        Assert.True(PlayerCs.Ins.GetComponent<CircleCollider2D>().enabled);
    }

    [Fact]
    public void EndlessModeDrawsAnotherLevelWithoutAWin()
    {
        Game.Start();
        Game.Do("click Endless");
        Game.ClearWaves();
        Game.Do("wait 0.2");
        Assert.True(SpawnEnemyPath.Ins.tong > 0);
        Assert.Equal(1, SpawnEnemyPath.Ins.ELChek);
        Assert.NotEmpty(Game.Enemies());
        Game.Do("wait 2");
        Assert.Null(Game.Find("PopupWin"));
        // Clearing waves in endless mode spawns more enemies, shows no win popup and leaves
        // MaxLevel at 0.
        Assert.Equal(0, PlayerPrefs.GetInt("MaxLevel"));
        SpawnEnemyPath.Ins.ELChek = 0;
        var draws = new List<bool>();
        for (int i = 0; i < 8; i++)
        {
            SpawnEnemyPath.Ins.RandomM();
            draws.Add(GamePlayController.Instance.levelel % 5 == 0);
        }
        // With ELChek reset to 0, the fourth and eighth of eight RandomM calls give a levelel
        // divisible by 5.
        Assert.Equal(new[] { false, false, false, true, false, false, false, true }, draws);
    }

    [Fact]
    public void EachSoundPlaysOnAFreeSourceAndANewOneIsAddedWhenAllAreBusy()
    {
        Game.Level(1);
        SoundController sound = SoundController.Instance;
        Game.Do("wait 1");
        sound.PlaySoundEffect(Sounds.star);
        sound.PlaySoundEffect(Sounds.eat);
        // Two sounds at once fill two sources, and a third adds a third source that takes the ulti
        // clip.
        Assert.Equal(2, sound.Sources.Count);
        sound.PlaySoundEffect(Sounds.ulti);
        Assert.Equal(3, sound.Sources.Count);
        Assert.Same(sound.ulti, sound.Sources[2].clip);
        Game.Do("wait 1");
        sound.PlaySoundEffect(Sounds.button);
        Assert.Equal(3, sound.Sources.Count);
        // After 1 s the button sound reuses the first source, and the list stays at three.
        Assert.Same(sound.button, sound.Sources[0].clip);
    }
}
