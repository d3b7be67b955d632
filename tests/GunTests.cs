/*
 * Checks the player guns and the boss gun in level 1 by counting active clones and reading gun
 * levels and enemy health after timed waits.
 */
using DG.Tweening;
using System.Linq;
using UnityEngine;
using Xunit;

public class GunTests
{
    /// <summary>
    /// Matches clones by exact name and skips inactive ones, so deactivated bullets drop out of the
    /// count.
    /// </summary>
    static GameObject[] Active(string name) => Engine.Objects.Where(go => go.name == name && go.activeInHierarchy).ToArray();

    [Fact]
    public void Gun1FiresThreeWayVolleysAndTheKeysLevelAndSwitchTheGuns()
    {
        Game.Level(1);
        // An Euler z of -20 reads as 340, and rounding absorbs float error before the sorted
        // angles are compared.
        Assert.Equal(new[] { 0f, 20f, 340f }, Active("Bullet1(Clone)").Select(b => (float)System.Math.Round(b.transform.rotation.eulerAngles.z)).Order());
        var gun1 = GunController.Ins.Gun_player[0].GetComponent<Gun1>();
        Game.Do("key B", "key B", "key B");
        Assert.Equal(2, gun1.LvBull);
        Game.Do("key W", "wait 0.5");
        Assert.Equal(1, PlayerCs.Ins.IdGun);
        Assert.False(gun1.gameObject.activeSelf);
        GameObject spinning = Active("Bullet2(Clone)").First();
        Assert.Equal(600, spinning.GetComponent<Rigidbody2D>().angularVelocity);
        // An enemy bullet placed on the spinning Bullet2 must be inactive within 0.05 s, with a
        // Triettieudan clone left active.
        GameObject enemyBullet = GamePlayController.Instance.ListEnemyPrefab[0].GetComponent<EnemyCs>().DanEnemy[0]
            .Spawn(spinning.transform.position, Quaternion.identity);
        Game.Do("wait 0.05");
        Assert.False(enemyBullet.activeSelf);
        Assert.NotEmpty(Active("Triettieudan(Clone)"));
        Game.Do("key Q");
        Assert.Equal(0, PlayerCs.Ins.IdGun);
        Assert.True(gun1.gameObject.activeSelf);
    }

    [Fact]
    public void Gun3sLaserHurtsAnEnemyEveryFrameItStaysInIt()
    {
        Game.Level(1);
        PlayerCs.Ins.ChangeGun2();
        Game.Do("wait 4.1");
        EnemyCs enemy = Game.Enemies().First();
        enemy.transform.DOKill();
        // Stopping the enemy's tween and its invoked calls keeps it in place 3 units above the
        // ship, in the laser's path.
        enemy.CancelInvoke();
        enemy.transform.position = PlayerCs.Ins.transform.position + new Vector3(0, 3);
        Game.Do("wait 0.1");
        float health = enemy.healthEnemy;
        Game.Do("wait 0.1");
        // The expected loss over the second 0.1 s scales with Engine.Step and is checked to two
        // decimals.
        Assert.Equal(health - 6 * Engine.Step * 5 * 10, enemy.healthEnemy, 2);
        Game.Do("wait 2");
        Assert.False(enemy.gameObject.activeSelf);
        var lasers = GunController.Ins.Gun_player[2].GetComponent<Gun3>().Laser;
        Assert.True(lasers[0].activeSelf);
        Game.Do("key B");
        Assert.Equal(new[] { false, true, false }, lasers.Select(laser => laser.activeSelf));
    }

    [Fact]
    public void TheBossGunFiresEveryFifthOfASecondWhileItIsOn()
    {
        Game.FirstWave();
        PlayerCs.Ins.bullet.SetActive(true);
        Game.Do("wait 1");
        // One shot every 0.2 s gives 5 or 6 clones in a second, depending on whether a shot falls
        // at the very start or the very end.
        Assert.InRange(Active("BossBullet(Clone)").Length, 5, 6);
        PlayerCs.Ins.bullet.SetActive(false);
        Game.Do("wait 2");
        Assert.Empty(Active("BossBullet(Clone)"));
    }
}
