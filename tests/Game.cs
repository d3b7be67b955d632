using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps static state: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game at Main Menu with a save folder of its own, and finds what a test reads.</summary>
static class Game
{
    public static void Start(int seed = 1)
    {
        Environment.SetEnvironmentVariable("SHOOTER_DATA", Directory.CreateTempSubdirectory("shooter").FullName);
        Commands.Start(seed);
    }

    /// <summary>Starts the level from the map, with the levels up to it open.</summary>
    public static void Level(int level, int seed = 1)
    {
        Start(seed);
        PlayerPrefs.SetInt("MaxLevel", level);
        Do("click Play", "click " + level);
    }

    /// <summary>Level 1 with the guns off and the ship aside, until its first wave is in place.</summary>
    public static EnemyCs[] FirstWave()
    {
        Level(1);
        GunController.Ins.ChangeGun(-1);
        PlayerCs.Ins.transform.position = new Vector3(2.5f, -4.5f);
        Do("wait 4.1");
        return Enemies();
    }

    public static void Do(params string[] lines)
    {
        foreach (string line in lines) Assert.Equal("", Commands.Run(line));
        Assert.Equal(0, Engine.Errors);
    }

    public static GameObject Find(string name) => GameObject.Find(name);
    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    public static EnemyCs[] Enemies() =>
        Engine.Objects.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<EnemyCs>()).Where(e => e != null).ToArray();

    /// <summary>Kills every enemy of each wave as it arrives, until the level's enemies are all gone.</summary>
    public static void ClearWaves()
    {
        while (SpawnEnemyPath.Ins.tong > 0)
        {
            Do("wait 0.1");
            foreach (EnemyCs enemy in Enemies()) enemy.EnemyDie();
        }
    }

    public static GameObject[] Tagged(string tag) => Engine.Objects.Where(go => go.activeInHierarchy && go.tag == tag).ToArray();
}
