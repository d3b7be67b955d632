/*
 * Spawns enemies in waves taken from GamePlayController.Instance.listInt, where each inner list
 * holds prefab indices for one row. A self-restarting coroutine spawns a whole wave, then waits
 * until dem is 0 before running again. Once tong is spent it either stops or, when the "EL"
 * preference is nonzero, picks a new level with RandomM, reloads the lists and continues. Each
 * enemy gets a grid target from its row and column, plus a path group chosen by wave size.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class SpawnEnemyPath : MonoBehaviour
{
    public static SpawnEnemyPath Ins;
    public GameObject enemy;
    public List<GameObject> listobj;
    private float width;
    private float height;
    private int tocdoenemy;
    public int _indexTurnEnemy;
    public int _indexValue;
    public int dem;
    public int NumMaxIndex;
    public int tong;
    public int _value;
    public int grouppath;
    public int soTurn;
    public int ELChek;
    public static int Level = 1;

    private void Awake()
    {
        Ins = this;
    }

    /// <summary>
    /// tong totals the enemies across all waves; width and height give the grid cell, with 0.2 of
    /// spacing between rows.
    /// </summary>
    void Start()
    {
        ELChek = 0;
        foreach (var wave in GamePlayController.Instance.listInt)
        {
            tong += wave.Count;
        }

        width = enemy.GetComponent<SpriteRenderer>().sprite.bounds.size.x;
        height = enemy.GetComponent<SpriteRenderer>().sprite.bounds.size.y + 0.2f;
        StartCoroutine(SinhEnemy());
    }

    IEnumerator SinhEnemy()
    {
        if (dem == 0 && _indexTurnEnemy < GamePlayController.Instance.listInt.Count && tong > 0)
        {
            NumMaxIndex = GamePlayController.Instance.listInt[_indexTurnEnemy].Count;
            dem = NumMaxIndex;
            tocdoenemy = 3;
            // Random.Range with ints excludes its maximum, so 3 enemies pick group 0 or 1, 4 pick
            // 2 or 3, and any other count picks 4 or 5.
            if (NumMaxIndex == 3)
            {
                grouppath = Random.Range(0, 2);
            }
            else if (NumMaxIndex == 4)
            {
                grouppath = Random.Range(2, 4);
            }
            else if (NumMaxIndex == 5)
            {
                grouppath = Random.Range(4, 6);
            }
            else
            {
                grouppath = Random.Range(4, 6);
            }

            for (int i = 0; i < NumMaxIndex; i++)
            {
                SpawnEnemy(grouppath, i);
                _indexValue++;
            }

            _indexValue = 0;
            _indexTurnEnemy++;
        }else if (tong <= 0)
        {
            if (PlayerPrefs.GetInt("EL",0) == 0)
            {
                StopAllCoroutines();
            }
            else
            {
                _indexTurnEnemy = 0;
                _indexValue = 0;
                dem = 0;
                RandomM();
                GamePlayController.Instance.listInt.Clear();
                GamePlayController.Instance.ReadDataListEL();
                foreach (var wave in GamePlayController.Instance.listInt)
                {
                    tong += wave.Count;
                }
            }
        }

        yield return new WaitUntil((() => dem == 0));
        StartCoroutine(SinhEnemy());
    }

    public void RandomM()
    {
        // Picks a level from 1 to 40. Three non-multiples of 5 are accepted in turn, then it
        // rerolls until it gets a multiple of 5 and resets the count, e.g. 7, 12, 33, then 15.
        GamePlayController.Instance.levelel = Random.Range(1, 41);
        if (ELChek <3)
        {
            if (GamePlayController.Instance.levelel %5 == 0)
            {
                RandomM();
            }
            else
            {
                ELChek++;
            }
        }
        else if(GamePlayController.Instance.levelel %5 != 0)
        {
            RandomM();
        }
        else
        {
            ELChek = 0;
        }
    }

    public void SpawnEnemy(int group, int path)
    {
        print(group + "," + path);
        _value = GamePlayController.Instance.listInt[_indexTurnEnemy][_indexValue];
        var ob = GamePlayController.Instance.ListEnemyPrefab[_value].Spawn();
        EnemyPath(ob, new Vector3(-1.5f, 2.75f, 0), group, path, tocdoenemy);
    }

    void EnemyPath(GameObject obj, Vector3 vitri, int group, int pathIndex, float duration)
    {
        // The column sets x and the row sets y, stepping down from the offset: row 1, column 2
        // lands at (-1.5 + 2*width, 2.75 - height).
        obj.GetComponent<EnemyCs>().EnemyMove(new Vector3(_indexValue * width , -_indexTurnEnemy * height) + vitri,
            group, pathIndex, duration);
        listobj.Add(obj);
    }
}
