/*
 * Runs one level of the shooter scene. At startup it copies waypoint arrays out of the DOTweenPath
 * children of three scene objects into VGroup, LstPathsAuto and LstPathsBoss, reads the saved
 * level number and parses that level's text resource into listInt. Other scripts reach it through
 * the static Instance: they ask GetPath for enemy routes, call SpawnItem to drop items at a
 * transform, and read or write cur_Health and the two popup flags. ShowWin unlocks the next level,
 * and after a delay popUpWin writes stars, high score and coins to PlayerPrefs and the "score"
 * list, unless a game over came first. The button handlers return children of Trans with
 * DeleteAllChild before loading another scene.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GamePlayController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the last GamePlayController to wake owns it; other scripts read level state
    /// and health through it.
    /// </summary>
    public static GamePlayController Instance;

    public List<DOTweenPath> Paths;
    /// <summary>
    /// Scratch list reused while Awake builds VGroup; afterwards it still refers to the last
    /// group's path list.
    /// </summary>
    public List<Vector3[]> VPath;
    /// <summary>
    /// Enemy routes indexed [group][path] in child order under "PathsEnemy", read through GetPath.
    /// </summary>
    public List<List<Vector3[]>> VGroup;
    public List<GameObject> LstVPath;
    public List<List<GameObject>> LstVgroup;
    public List<Vector3[]> LstPathsAuto;
    public List<Vector3[]> LstPathsBoss;
    public bool isShowWin, isShowGameOver;
    public List<GameObject> ListEnemyPrefab;
    public GameObject popUpWIn;
    public GameObject thanhmauBoss;
    public GameObject ExplosionDan;
    /// <summary>
    /// Player health shared with healthBar, which resets it to max in Start and lowers it by 35 per
    /// hit; Update caps it at 100.
    /// </summary>
    public float cur_Health;

    public Text ScorePlayer;
    public Text HightScore;
    public Text Coin;
    

    public int maxLevel;
    public int coin;
    /// <summary>
    /// Level being played; Awake overwrites it from the "levelgame" pref, and it names the resource
    /// that ReadDataList loads.
    /// </summary>
    public int levelgame = 1;
    /// <summary>
    /// Level number used by ReadDataListEL instead of levelgame when the "EL" pref is nonzero.
    /// </summary>
    public int levelel = 1;

    public List<GameObject> ItemDan;
    public GameObject StarDiem, TangMau;
    public GameObject star1, star2, star3;
    public Transform Trans;
    public GameObject PathsEnemy;
    public bool FlyAuto;
    /// <summary>
    /// Parsed rows of the current level file, replaced whole by each ReadData call.
    /// </summary>
    public List<List<int>> listInt;
    public List<List<int>> listTurn;
    public bool EL;

    public void SpawnItem(Transform _transform)
    {

        // Rolls 0..199 (max exclusive) and picks a band: 0–10 ItemDan[0], 11–20 [1], 21–30 [2],
        // 31–39 [3], 40–99 one StarDiem, 100–149 two, 150–189 three, 190–199 TangMau. For example,
        // a = 35 gives ItemDan[3]; every roll lands in exactly one band, and ItemDan needs at
        // least four entries.
        int a = Random.Range(0, 200);
        // A null transform spawns nothing, though a roll is still drawn.
        if (_transform != null)
        {

            if (a <= 10)
            {
                ItemDan[0].Spawn(_transform.position, _transform.rotation);
            }
            else if (a > 10 && a <= 20)
            {
                ItemDan[1].Spawn(_transform.position, _transform.rotation);

            }
            else if (a > 20 && a <= 30)
            {
                ItemDan[2].Spawn(_transform.position, _transform.rotation);

            }
            else if (a > 30 && a < 40)
            {
                ItemDan[3].Spawn(_transform.position, _transform.rotation);

            }
            else if (a < 100 && a >= 40)
            {
                StarDiem.Spawn(_transform.position, _transform.rotation);

            }
            else if (a >= 100 && a < 150)
            {
                // The pair sits 0.2 units either side of the centre so the two stars don't
                // overlap.
                StarDiem.Spawn(_transform.position + new Vector3(-.2f, 0), _transform.rotation);
                StarDiem.Spawn(_transform.position + new Vector3(0.2f, 0), _transform.rotation);

            }
            else if (a >= 150 && a < 190)
            {
                StarDiem.Spawn(_transform.position + new Vector3(-.2f, 0), _transform.rotation);
                StarDiem.Spawn(_transform.position + new Vector3(0.2f, 0), _transform.rotation);
                // The middle star of the triple uses no rotation, unlike the two side ones.
                StarDiem.Spawn(_transform.position, Quaternion.identity);

            }
            else if (a >= 190 && a < 200)
            {
                TangMau.Spawn(_transform.position, _transform.rotation);

            }
        }

    }
    private void Awake()
    {

        Instance = this;
        // Cached so DeleteAllChild and JewellCs work against the same parent transform.
        Trans = transform;
        #region get data
        VGroup = new List<List<Vector3[]>>();
        // Child order sets indices: each child of PathsEnemy is a group, and each grandchild is a
        // path read by GetPath(group, path). Every grandchild needs a DOTweenPath, or GetComponent
        // returns null and this throws.
        Transform Parent = GameObject.Find("PathsEnemy").transform;

        // Each child becomes one group, in hierarchy order.
        foreach (Transform group in Parent)
        {

            VPath = new List<Vector3[]>();

            foreach (Transform path in group)
            {
                DOTweenPath v3Path = path.GetComponent<DOTweenPath>();
                // Copies wps into a plain array of the same length; Vector3 is a struct, so later
                // edits to wps don't reach the stored path.
                Vector3[] vPath = new Vector3[v3Path.wps.Count];
                for (int i = 0; i < v3Path.wps.Count; i++)
                {
                    vPath[i] = v3Path.wps[i];
                }
                VPath.Add(vPath);
            }
            VGroup.Add(VPath);
        }

        //autopath
        Transform parentAuto = GameObject.Find("PathsEnemyAuto").transform;
        // Auto paths are the children of "PathsEnemyAuto", kept as a flat list and read the same
        // way; if that scene object is missing, Find returns null and the line above throws.
        LstPathsAuto = new List<Vector3[]>();

        foreach (Transform path in parentAuto)
        {
            DOTweenPath v3Path = path.GetComponent<DOTweenPath>();
            Vector3[] vPath = new Vector3[v3Path.wps.Count];
            for (int i = 0; i < v3Path.wps.Count; i++)
            {
                vPath[i] = v3Path.wps[i];
            }
            LstPathsAuto.Add(vPath);
        }

        //path boss
        Transform parenBoss = GameObject.Find("PathBoss").transform;
        // Boss paths are read the same way from the children of "PathBoss".
        LstPathsBoss = new List<Vector3[]>();

        foreach (Transform path in parenBoss)
        {
            DOTweenPath v3Path = path.GetComponent<DOTweenPath>();
            Vector3[] vPath = new Vector3[v3Path.wps.Count];
            for (int i = 0; i < v3Path.wps.Count; i++)
            {
                vPath[i] = v3Path.wps[i];
            }
            LstPathsBoss.Add(vPath);
        }

        #endregion

        // MaxLevel reads 0 when it has never been saved.
        maxLevel = PlayerPrefs.GetInt("MaxLevel");
        levelgame = PlayerPrefs.GetInt("levelgame");
        // A missing or zero pref means level 1; this must come before ReadDataList, which builds
        // the resource name from levelgame.
        levelgame = levelgame > 0 ? levelgame : 1;

        // AdManager.Ins must already exist when this scene wakes.
        AdManager.Ins.bannerView.Hide();
        // An "EL" pref of 0 or absent picks the levelgame file; any other value picks the levelel
        // one.
        if (PlayerPrefs.GetInt("EL", 0) == 0)
        {
            ReadDataList();
        }
        else
        {
            ReadDataListEL();
        }
    }

    public Vector3[] GetPath(int group, int path)
    {
        // No bounds check: an index past the groups or paths built in Awake throws
        // ArgumentOutOfRangeException.
        return VGroup[group][path];
    }

    private void Start()
    {
        isShowWin = false;
        isShowGameOver = false;
    }

    private void Update()
    {

        // Clamps every frame, so any heal past 100 lasts at most until the next Update.
        if (cur_Health >= 100)
        {
            cur_Health = 100;
        }

    }

    public void btnNextLevel()
    {
        // Compares the stored pref, not the field, and from level 40 on it goes back to the map.
        // Example: with the pref at 7, levelgame becomes 8, is saved, and "Lever1" reloads.
        if (PlayerPrefs.GetInt("levelgame") < 40)
        {
            // Clears this object's children before the scene is replaced.
            DeleteAllChild();
            SoundController.Instance.PlaySoundEffect(Sounds.button);
            // levelgame += 1 updates the field and also passes the new value to SetInt.
            PlayerPrefs.SetInt("levelgame", levelgame += 1);
            // timeScale is global and survives a scene load, so it is reset to normal speed here.
            Time.timeScale = 1;
            SceneManager.LoadScene("Lever1");

        }
        else
        {
            DeleteAllChild();
            SceneManager.LoadScene("MapLevel");

        }
        // LoadScene takes effect at the end of the frame, so this ad check still runs in the same
        // call.
        if (AdManager.Ins.InterIsLoaded())
        {
            AdManager.Ins.ShowFull();
        }
    }

    public void btnRestartLevel()
    {
        DeleteAllChild();
        SoundController.Instance.PlaySoundEffect(Sounds.button);
        SceneManager.LoadScene("Lever1");
        Time.timeScale = 1;
        if (AdManager.Ins.InterIsLoaded())
        {
            AdManager.Ins.ShowFull();
        }
    }

    public void btnLoadMapLever()
    {
        DeleteAllChild();
        SoundController.Instance.PlaySoundEffect(Sounds.button);
        SceneManager.LoadScene("MapLevel");
        if (AdManager.Ins.InterIsLoaded())
        {
            AdManager.Ins.ShowFull();
        }
    }

    public void ShowWin()
    {
        // Raises MaxLevel only when the next level is higher than it; replaying an earlier level
        // leaves it alone.
        if (PlayerPrefs.GetInt("MaxLevel") < levelgame + 1)
        {
            PlayerPrefs.SetInt("MaxLevel", levelgame + 1);
        }
        // Invoke finds popUpWin by name, so renaming that method silently stops the popup; the 1.5
        // s delay runs on scaled time.
        Invoke("popUpWin", 1.5f);
    }

    private void popUpWin()
    {
        // A game over raised during the delay cancels the win popup.
        if (!isShowGameOver)
        {
            isShowWin = true;
            ScorePlayer.text = PlayerCs.Ins.ScorePlayer.ToString();
            PlayerPrefs.SetInt("ScoreLevel" + levelgame, PlayerCs.Ins.ScorePlayer);
            // The "score" list is indexed by levelgame - 1, so it needs an entry for every level.
            List<LevelInfor> lstLevelInfor = ReadWriteFile.ReadList<List<LevelInfor>>("score");
            // 500–699 gives 1 star, 700–1800 gives 2 and above 1800 gives 3; below 500 no star is
            // lit and NumStar keeps its stored value. Example: a score of 1200 lights two stars.
            if (PlayerCs.Ins.ScorePlayer >= 500 && PlayerCs.Ins.ScorePlayer < 700)
            {
                lstLevelInfor[levelgame - 1].NumStar = 1;
                star1.SetActive(true);
            }
            else if (PlayerCs.Ins.ScorePlayer >= 700 && PlayerCs.Ins.ScorePlayer <= 1800)
            {
                lstLevelInfor[levelgame - 1].NumStar = 2;
                star1.SetActive(true);
                star2.SetActive(true);

            }
            else if (PlayerCs.Ins.ScorePlayer > 1800)
            {
                lstLevelInfor[levelgame - 1].NumStar = 3;
                star1.SetActive(true);
                star2.SetActive(true);
                star3.SetActive(true);
                print("abcdef");

            }
            // The list is written back even when no star branch ran.
            ReadWriteFile.SaveList(lstLevelInfor, "score");

            if (PlayerCs.Ins.ScorePlayer > PlayerPrefs.GetInt("HighScore"))
            {
                PlayerPrefs.SetInt("HighScore", PlayerCs.Ins.ScorePlayer);
            }

            HightScore.text = PlayerPrefs.GetInt("HighScore").ToString();
            // Integer division, so a score of 1235 gives 617 coins, which are added to the saved
            // "Money".
            coin = PlayerCs.Ins.ScorePlayer / 2;
            Coin.text = coin.ToString();
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + coin);


            popUpWIn.SetActive(true);
        }

    }

    public void ReadDataList()
    {
        listInt = new List<List<int>>();
        // Loads "level" + levelgame from Resources; if the asset is missing, file is null and the
        // next line throws.
        TextAsset file = Resources.Load("level" + levelgame) as TextAsset;
        // Rows are split on '-' and values on ','; for example "1,2-3" becomes [[1,2],[3]]. An
        // empty token, as after a trailing separator, makes Convert.ToInt32 throw.
        string[] allData = file.text.Split('-');

        //List item
        foreach (string data in allData)
        {
            string[] ints = data.Split(',');
            List<int> a = new List<int>();

            //item
            foreach (string Int in ints)
            {
                a.Add(System.Convert.ToInt32(Int));

            }
            listInt.Add(a);

        }
    }
    public void ReadDataListEL()
    {
        listInt = new List<List<int>>();
        // Same parsing as ReadDataList, but the resource name comes from levelel.
        TextAsset file = Resources.Load("level" + levelel) as TextAsset;
        string[] allData = file.text.Split('-');

        //List item
        foreach (string data in allData)
        {
            string[] ints = data.Split(',');
            List<int> a = new List<int>();

            //item
            foreach (string Int in ints)
            {
                a.Add(System.Convert.ToInt32(Int));

            }
            listInt.Add(a);

        }
    }


    public void DeleteAllChild()
    {
        // The count is taken first because each pass detaches one child.
        int total = Trans.childCount;

        for (int i = 0; i < total; i++)
        {
            // Always index 0: SetParent(null) removes the child from Trans, so the next child
            // moves into slot 0.
            Transform child = Trans.GetChild(0);
            child.SetParent(null);
            child.Recycle();
        }
    }

    
}
