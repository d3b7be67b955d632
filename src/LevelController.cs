/*
 * Builds the level-select list from a saved binary file. Awake loads the saved LevelInfor list,
 * then walks the level buttons under Container, either one level deep or, with HaveGroup, two
 * levels deep through group objects. AddLstItemLv registers each ItemLevelCs and shows its stars.
 * With no save, every level starts locked and the new list is written at once. Start restyles the
 * direct children by "MaxLevel", and UpdateLevel or UpdateOneLevel refresh stars from LevelsInfor
 * and save it; both lists share indices in traversal order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelController : MonoBehaviour
{
    public static LevelController Instance;
    public Sprite StarOn;
    public Sprite StarOff;
    public List<ItemLevelCs> Levels;
    public List<LevelInfor> LevelsInfor;
    public Transform Container;

    public Sprite lvlock, Lvopen, lvboss, lvcurrent;

    public bool HaveGroup;
    public int index;
    // Use this for initialization
    void Awake()
    {
        Instance = this;
        if (Container == null)
        {
            Container = transform;
        }

        // ReadFromSaved leaves LevelsInfor null when no save file exists, and the null checks
        // below then take the rebuild path.
        ReadFromSaved();

        if (HaveGroup)
        {
            index = 0;
            if (LevelsInfor == null)
            {
                LevelsInfor = new List<LevelInfor>();

                foreach (Transform container in Container)
                {
                    foreach (Transform level in container)
                    {
                        LevelsInfor.Add(new LevelInfor());
                        // The post-increment passes the current value and then advances it, so
                        // levels across all groups get consecutive indices 0, 1, 2 and so on.
                        AddLstItemLv(index++, level);
                    }
                }
                //reset file
                SaveLevelInfor();
            }
            else
            {
                foreach (Transform container in Container)
                {
                    foreach (Transform level in container)
                    {
                        AddLstItemLv(index++, level);
                    }
                }
            }
        }
        else
        {
            var numLv = Container.childCount;
            if (LevelsInfor == null)
            {
                LevelsInfor = new List<LevelInfor>();

                for (int i = 0; i < numLv; i++)
                {
                    var level = Container.GetChild(i);

                    LevelsInfor.Add(new LevelInfor());
                    AddLstItemLv(i, level);
                }
                //reset file
                SaveLevelInfor();
            }
            else
            {
                for (int i = 0; i < numLv; i++)
                {
                    AddLstItemLv(i, Container.GetChild(i));
                }
            }
        }
    }

    private void Start()
    {
        SetLevelView();
    }

    void SetLevelView()
    {
        // Numbering starts at 1 to match the 1-based "MaxLevel"; this loop walks the direct
        // children of this transform.
        index = 1;
        foreach (Transform tfChild in transform)
        {
            tfChild.name = index.ToString();

            // Example with MaxLevel 7: levels 1 to 6 get the open or boss sprite, level 7 gets the
            // current or boss sprite, and 8 onward gets the lock sprite; the boss sprite goes to
            // multiples of 5 up to 40.
            if (index > PlayerPrefs.GetInt("MaxLevel", 1))
            {
                tfChild.GetComponent<Image>().sprite = lvlock;
                tfChild.GetComponent<Image>().SetNativeSize();
            }
            else if (index < PlayerPrefs.GetInt("MaxLevel", 1))
            {
                if (index == 5 || index == 10 || index == 15 || index == 20 || index == 25 || index == 30 || index == 35 || index == 40)
                {
                    tfChild.GetComponent<Image>().sprite = lvboss;
                    tfChild.GetComponent<Image>().SetNativeSize();
                }
                else
                {
                    tfChild.GetComponent<Image>().sprite = Lvopen;
                    tfChild.GetComponent<Image>().SetNativeSize();
                }
                
            }
            else if (index <= PlayerPrefs.GetInt("MaxLevel", 1))
            {
                if (index == 5 || index == 10 || index == 15 || index == 20 || index == 25 || index == 30 || index == 35 || index == 40)
                {
                    tfChild.GetComponent<Image>().sprite = lvboss;
                    tfChild.GetComponent<Image>().SetNativeSize();
                }
                else
                {
                    tfChild.GetComponent<Image>().sprite = lvcurrent;
                    tfChild.GetComponent<Image>().SetNativeSize();
                }
                
            }

            index++;

        }
    }
    // Update is called once per frame
    void Update()
    {
        //test
        if (Input.GetKeyDown(KeyCode.S))
        {
            // Pressing S writes the current list to disk.
            SaveLevelInfor();
        }
    }

    public void UpdateLevel()
    {
        var numLv = Levels.Count;
        for (int i = 0; i < numLv; i++)
        {
            // LevelsInfor must have at least as many entries as Levels, which AddLstItemLv ensures
            // while registering each item.
            Levels[i].SetStar(LevelsInfor[i].NumStar);
        }
        //save 
        SaveLevelInfor();
    }

    public void UpdateOneLevel(int index)
    {
        Levels[index].SetStar(LevelsInfor[index].NumStar);
        //save 
        SaveLevelInfor();
    }

    /// <summary>
    /// Registers one level button. It makes sure LevelsInfor has an entry at index, shows stars or
    /// the locked state, then names the button with its 1-based number. Calls must come in
    /// ascending order from 0, so at most one entry is ever missing and each item's place in Levels
    /// matches its index when Levels starts empty.
    /// </summary>
    void AddLstItemLv(int index, Transform trans)
    {
        var item = trans.GetComponent<ItemLevelCs>();
        // A saved list shorter than the map gets locked entries for the levels it lacks.
        if (index == LevelsInfor.Count)
        {
            LevelsInfor.Add(new LevelInfor());
            SaveLevelInfor();
        }

        // A NumStar of -1 (the LevelInfor default) means locked; 0 or more is passed to SetStar.
        if (LevelsInfor[index].NumStar >= 0)
        {
            item.SetStar(LevelsInfor[index].NumStar);

        }
        else
        {
            item.LockAll();
        }
        // Only the local copy is incremented, to get the display number; for example, index 0
        // becomes "Level 1".
        index++;
        item.name = "Level " + index;
        item.Content.text = index.ToString();

        Levels.Add(item);
    }

    public void ReadFromSaved()
    {
        // Reads "score.sk" from persistentDataPath; the result is null when the file is missing.
        LevelsInfor = ReadWriteFile.ReadList<List<LevelInfor>>("score");
    }

    public void SaveLevelInfor()
    {
        ReadWriteFile.SaveList(LevelsInfor, "score");
    }
}

[Serializable]
public class LevelInfor
{
    public int NumStar;
    public int BestScore;

    /// <summary>
    /// A new entry has NumStar -1, which AddLstItemLv treats as locked, and a best score of 0.
    /// </summary>
    public LevelInfor()
    {
        NumStar = -1;
        BestScore = 0;
    }

    public LevelInfor(int numStar, int bestScore)
    {
        NumStar = numStar;
        BestScore = bestScore;
    }
}
