/*
 * Plays level 1 through the Game helpers and checks combat by its visible results: health, score,
 * gun level, animator state, UI text and which objects are active. Most tests start from
 * FirstWave, where the guns are off and the ship sits aside, so contact happens only when a test
 * spawns a bullet, pickup or enemy onto something. A short wait after each spawn lets the overlap
 * register before the asserts.
 */
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CombatTests
{
    /// <summary>
    /// Takes a first-wave enemy whose flydone is set; First throws when none is, so the test fails
    /// at setup.
    /// </summary>
    static EnemyCs FirstWave() => Game.FirstWave().First(enemy => enemy.flydone);

    static GameObject Spawn(GameObject prefab, Vector3 position) => prefab.Spawn(position, Quaternion.identity);

    static int Drops() => Game.Tagged("StarDiem").Length + Game.Tagged("ItemBullet").Length + (Game.Find("TangMau(Clone)") != null ? 1 : 0);

    [Fact]
    public void PlayerBulletsHurtAndKillEnemiesThatScoreDropAndCountTowardTheWave()
    {
        EnemyCs enemy = FirstWave();
        GameObject bullet = GunController.Ins.Gun_player[0].GetComponent<Gun1>().Bullet[0];
        Spawn(bullet, enemy.transform.position);
        Game.Do("wait 0.02");
        Assert.Equal(70 - 20, enemy.healthEnemy);
        Assert.Equal(enemy.vaChamColor, enemy.GetComponent<SpriteRenderer>().color);
        Assert.NotNull(Game.Find("ExplosionDan(Clone)"));
        Game.Do("wait 0.2");
        Assert.Equal(Color.white, enemy.GetComponent<SpriteRenderer>().color);
        int dropped = Drops();
        // Four more 20-point hits are fired at the 50 health left; three of them already take it
        // below zero, and the 0.05 s between them lets each hit register on its own.
        for (int hit = 0; hit < 4; hit++)
        {
            Spawn(bullet, enemy.transform.position);
            Game.Do("wait 0.05");
        }
        Assert.False(enemy.gameObject.activeSelf);
        Assert.Equal(150, PlayerCs.Ins.ScorePlayer);
        Assert.Equal("150", Game.Get<Text>("Score").text);
        Assert.Equal((3, 11), (SpawnEnemyPath.Ins.dem, SpawnEnemyPath.Ins.tong));
        Assert.True(Drops() > dropped);
        Game.Do("wait 0.3");
        Assert.Null(Game.Find("ExplosionDan(Clone)"));
    }

    [Fact]
    public void PickupsSwitchOrLevelTheGunsAndAddScoreAndHealth()
    {
        FirstWave();
        GamePlayController game = GamePlayController.Instance;
        // FirstWave left the ship at (2.5, -4.5), so each pickup spawned here overlaps it at once.
        Vector3 ship = PlayerCs.Ins.transform.position;
        PlayerCs.Ins.ChangeGun0();
        Spawn(game.ItemDan[1], ship);
        Game.Do("wait 0.02");
        Assert.Equal(1, PlayerCs.Ins.IdGun);
        Spawn(game.ItemDan[1], ship);
        Game.Do("wait 0.02");
        Spawn(game.ItemDan[3], ship);
        Game.Do("wait 0.02");
        Assert.Equal(2, GunController.Ins.Gun_player[1].GetComponent<Gun_PlayerCs>().LvBull);
        Assert.Empty(Game.Tagged("ItemBullet"));

        Spawn(game.StarDiem, ship);
        Game.Do("wait 0.02");
        Assert.Equal(20, PlayerCs.Ins.ScorePlayer);
        Assert.Empty(Game.Tagged("StarDiem"));

        game.cur_Health = 50;
        Spawn(game.TangMau, ship);
        Game.Do("wait 0.02");
        Assert.Equal(70, game.cur_Health);
        // A health of 70 shown as a fill of 0.7 matches 100 health per full bar; the fill is
        // compared to three decimals.
        Assert.Equal(0.7f, Game.Get<Image>("Health").fillAmount, 3);

        // The star is spawned five units left of the ship, so it never touches it, yet it must
        // still be inactive within five seconds.
        GameObject falling = Spawn(game.StarDiem, new Vector3(-2.5f, -4.8f));
        Game.Do("wait 5");
        Assert.False(falling.activeSelf);
    }

    [Fact]
    public void EnemyBulletsCostHealthAndAGunLevelThenFiveSecondsUntouchable()
    {
        EnemyCs enemy = FirstWave();
        PlayerCs.Ins.ChangeGun0();
        Game.Do("key B");
        GameObject enemyBullet = enemy.DanEnemy[0];
        Spawn(enemyBullet, PlayerCs.Ins.transform.position);
        Game.Do("wait 0.02");
        // Each enemy bullet costs 35 here, giving 65 after the first hit and 30 after the third.
        Assert.Equal(65, GamePlayController.Instance.cur_Health);
        Assert.Equal(0, GunController.Ins.Gun_player[0].GetComponent<Gun_PlayerCs>().LvBull);
        Assert.Equal("player1", PlayerCs.Ins.GetComponent<Animator>().state);
        Spawn(enemyBullet, PlayerCs.Ins.transform.position);
        // Within 4.5 s of the first hit the ship is untouchable, so this bullet takes nothing; by
        // 5.1 s the animator is back to player and hits count again.
        Game.Do("wait 4.5");
        Assert.Equal(65, GamePlayController.Instance.cur_Health);
        Game.Do("wait 0.6");
        Assert.Equal("player", PlayerCs.Ins.GetComponent<Animator>().state);
        Spawn(enemyBullet, PlayerCs.Ins.transform.position);
        Game.Do("wait 0.02");
        Assert.Equal(30, GamePlayController.Instance.cur_Health);
        Assert.Equal(0, GunController.Ins.Gun_player[0].GetComponent<Gun_PlayerCs>().LvBull);
    }

    [Fact]
    public void TouchingAnEnemyShipCostsHealthAndKillsIt()
    {
        EnemyCs enemy = FirstWave();
        // Without DOKill, the enemy's running tween would carry it away from the spot set on the
        // next line.
        enemy.transform.DOKill();
        enemy.transform.position = PlayerCs.Ins.transform.position;
        Game.Do("wait 0.02");
        Assert.Equal(65, GamePlayController.Instance.cur_Health);
        Assert.False(enemy.gameObject.activeSelf);
    }

    [Fact]
    public void AtNoHealthTheLostPopupShowsTheScoreAndHighScore()
    {
        EnemyCs enemy = FirstWave();
        PlayerPrefs.SetInt("HighScore", 900);
        PlayerCs.Ins.ScorePlayer = 120;
        GamePlayController.Instance.cur_Health = 30;
        Spawn(enemy.DanEnemy[0], PlayerCs.Ins.transform.position);
        Game.Do("wait 0.02");
        Assert.True(GamePlayController.Instance.isShowGameOver);
        // The game-over flag is set at once, but the popup appears only after a delay of between
        // 0.02 s and 0.52 s.
        Assert.Null(Game.Find("PopupLost"));
        Game.Do("wait 0.5");
        Assert.NotNull(Game.Find("PopupLost"));
        Assert.Null(Game.Find("Player"));
        Assert.Equal(("120", "900"), (Game.Get<Text>("LostScore").text, Game.Get<Text>("LostHighScore").text));
    }

    [Fact]
    public void OneEnemyAtATimeDivesAlongTheAutoPathAndComesBack()
    {
        FirstWave();
        EnemyCs[] wave = Game.Enemies();
        // Enemies are paired with paths by their order in Game.Enemies, and each enemy's home is
        // the last point of its path.
        Vector3[] places = wave.Select((enemy, i) => GamePlayController.Instance.GetPath(SpawnEnemyPath.Ins.grouppath, i).Last()).ToArray();
        EnemyCs diver = null;
        // Runs up to 600 steps of 0.0166 s, about 10 s in all; at no step may more than one enemy
        // be over 0.5 from home, and the one that drops below y = -2 is taken as the diver.
        for (int frame = 0; frame < 600 && diver == null; frame++)
        {
            Game.Do("wait 0.0166");
            EnemyCs[] away = wave.Where((enemy, i) => (enemy.transform.position - places[i]).magnitude > 0.5f).ToArray();
            Assert.InRange(away.Length, 0, 1);
            if (away.Length == 1 && away[0].transform.position.y < -2) diver = away[0];
        }
        Assert.NotNull(diver);
        Assert.False(GamePlayController.Instance.FlyAuto);
        Vector3 home = places[System.Array.IndexOf(wave, diver)];
        // Waits up to 480 more steps, about 8 s, for FlyAuto to turn back on, by which time the
        // diver must be within 0.01 of home.
        for (int frame = 0; frame < 480 && !GamePlayController.Instance.FlyAuto; frame++) Game.Do("wait 0.0166");
        Assert.True((home - diver.transform.position).magnitude < 0.01f);
        Game.Do("wait 2.1");
        Assert.True((home - diver.transform.position).magnitude < 0.01f);
        Assert.False(GamePlayController.Instance.FlyAuto);
    }
}
