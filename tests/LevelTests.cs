/*
 * Drives level play through the Game helper and checks engine state directly. The first test
 * follows the first wave to the ends of its paths and then the wave that replaces it. The second
 * test checks that dragging moves the ship and that a large drag stops at the edge of the screen.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    [Fact]
    public void TheLevelFileGivesTheWavesThatFlyInAlongThePathsOneAfterAnother()
    {
        EnemyCs[] wave = Game.FirstWave();
        // The first wave holds four enemies, with indices in spawn order.
        Assert.Equal(new[] { 5, 2, 6, 10 }, wave.Select(enemy => enemy.index));
        // Each enemy flies its path to its place; one of them may have left it on a sortie.
        int inPlace = Enumerable.Range(0, wave.Length).Count(i =>
            (GamePlayController.Instance.GetPath(SpawnEnemyPath.Ins.grouppath, i).Last() - wave[i].transform.position).magnitude < 0.01f);
        // The lower bound of the range lets exactly one enemy be away from the last point of its
        // path.
        Assert.InRange(inPlace, wave.Length - 1, wave.Length);
        Game.Do("wait 2");
        Assert.Equal(4, Game.Enemies().Length);
        foreach (EnemyCs enemy in wave) enemy.EnemyDie();
        Game.Do("wait 0.1");
        // Once all four are dead, a second wave of five follows within 0.1 s; the indices are
        // sorted, so spawn order does not matter here.
        Assert.Equal(new[] { 0, 1, 1, 5, 8 }, Game.Enemies().Select(enemy => enemy.index).Order());
        Assert.Equal(8, SpawnEnemyPath.Ins.tong);
    }

    [Fact]
    public void DraggingMovesTheShipWhichStaysOnTheScreen()
    {
        Game.Level(1);
        Transform ship = PlayerCs.Ins.transform;
        Game.Do("drag 100 50");
        Assert.InRange(ship.position.x, 0.7f, 1.05f);
        Assert.InRange(ship.position.y, -3.2f, -2.98f);
        Game.Do("drag 1000 -1000");
        // A drag of 1000 by -1000 would leave the screen, so the ship ends up pinned inside these
        // bounds.
        Assert.InRange(ship.position.x, 1, 2.81f);
        Assert.InRange(ship.position.y, -4.7f, -3);
    }
}
