/*
 * Tracks the player's health on screen and reacts to the player's collisions. Unless a win is
 * showing or statusBaoVe is set, a hit from an enemy bullet or an enemy ship subtracts 35 from
 * GamePlayController.cur_Health and redraws the bar. Contact with the boss ends the game at once.
 * Reaching zero sets isShowGameOver and arms a 0.5 s timer, after which Update shows the lost
 * popup and destroys the player. A bullet hit, like the protect item's shield, switches the
 * collider off for 5 s.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


public class healthBar : MonoBehaviour
{
    public static healthBar Instance;
    public Animator animator;
    public GameObject Bar;
    public Text mangText;
    public Text level;
    public Text ScorePlayer;
    public Text ScorePlayerLost;
    public Text highScore;
    public float max_Health = 100.0f;
    public float calhealth;
    public GameObject ExplosionEnemy;
    public GameObject popUpLost;
    public GameObject ExplosionPlayer;
    private float speed = 3;
    public GameObject ExplosionStar, ExplosionItem;
    public GameObject ExplosionDinhDan, ExplosionLost;
    public GameObject player;
    public Text textProtect, textUlti;
    public int ScoreValueStar = 5;
    public int protect, ulti;
    public bool statusBaoVe;

    public GameObject Baoveobj;
    /// <summary>Shields still running; only the last to end hides the shield.</summary>
    int khien;
    /// <summary>
    /// -1 means no countdown is running; a death sets it to 0.5 and Update counts it down.
    /// </summary>
    float timeDelay = -1;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {

        protect = PlayerPrefs.GetInt("Itemprotect");
        ulti = PlayerPrefs.GetInt("Itemulti");
        textUlti.text = ulti.ToString();
        textProtect.text = protect.ToString();

        // The Ultimate button works only when at least one ulti item is saved; a scene object
        // named "Ultimate" must exist.
        if (ulti <= 0)
        {
            GameObject.Find("Ultimate").GetComponent<Button>().enabled = false;
        }
        else
        {
            GameObject.Find("Ultimate").GetComponent<Button>().enabled = true;
        }
        level.text = GamePlayController.Instance.levelgame.ToString();
        Baoveobj.SetActive(false);
        // Start runs after every Awake, so GamePlayController.Instance is set and health starts
        // full each level.
        GamePlayController.Instance.cur_Health = max_Health;

    }

    void Update()
    {

        // Example: at 60 fps the 0.5 s delay lasts about 30 frames before the popup shows and the
        // player is destroyed.
        if (timeDelay == -1) return;
        if (timeDelay > 0)
        {
            timeDelay -= Time.deltaTime;
        }
        else
        {
            timeDelay = -1;
            popUpLost.SetActive(true);
            Destroy(player);
        }

    }

    public void ShowDiem()
    {
        ScorePlayer.text = PlayerCs.Ins.ScorePlayer.ToString();

    }

    private void TruMauEnem(int scoreEnemy)
    {

        // Each enemy-ship contact costs 35, so health goes 100 → 65 → 30 → -5 and the third hit
        // ends the game.
        GamePlayController.Instance.cur_Health = GamePlayController.Instance.cur_Health - 35;
        // The ratio is the bar's fill (0.65 after one hit); Image clamps a negative fill to 0.
        calhealth = (GamePlayController.Instance.cur_Health / max_Health);
        setHealthBar(calhealth);

        if (GamePlayController.Instance.cur_Health <= 0)
        {
            ScorePlayerLost.text = PlayerCs.Ins.ScorePlayer.ToString();
            highScore.text = PlayerPrefs.GetInt("HighScore").ToString();

            GamePlayController.Instance.isShowGameOver = true;
            ExplosionLost.Spawn();

            timeDelay = 0.5f;

        }

    }

    public void setHealthBar(float myHealth)
    {
        Bar.GetComponent<Image>().fillAmount = myHealth;
    }
    public void setHealthBarDefault()
    {
        // fillAmount is clamped to 0..1, so 100 shows a full bar.
        Bar.GetComponent<Image>().fillAmount = 100;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // The three tags differ, so at most one handler acts on each contact.
        PlayerChamEnemy(other);
        PlayerChamBoss(other);
        PlayerChamDanEnemy(other);

    }
    IEnumerator Wait()
    {
        animator.Play("player1");
        // The collider stays off for 5 s, so no other hit registers meanwhile.
        this.GetComponent<CircleCollider2D>().enabled = false;
        yield return new WaitForSeconds(5f);
        animator.Play("player");
        // A shield raised meanwhile keeps the collider off until it ends.
        this.GetComponent<CircleCollider2D>().enabled = !Baoveobj.activeSelf;
    }

    void PlayerChamDanEnemy(Collider2D other)
    {
        if (!GamePlayController.Instance.isShowWin && other.gameObject.tag == "DanEnemy" && statusBaoVe == false)
        {
            // Besides health, a bullet hit drops the active gun one bullet level through
            // GunController.
            TruMau();
            ExplosionDinhDan.Spawn(transform.position, transform.rotation);
            // The bullet is recycled straight away so it leaves the player's area.
            other.gameObject.Recycle();
            CameraShake.Ins.shake = 0.05f;
            StartCoroutine(Wait());
        }
    }
    void TruMau()
    {
        GamePlayController.Instance.cur_Health = GamePlayController.Instance.cur_Health - 35;
        calhealth = (GamePlayController.Instance.cur_Health / max_Health);
        setHealthBar(calhealth);
        GunController.Ins.ChangeLeverGunDown();
        if (GamePlayController.Instance.cur_Health <= 0)
        {
            ScorePlayerLost.text = PlayerCs.Ins.ScorePlayer.ToString();
            highScore.text = PlayerPrefs.GetInt("HighScore").ToString();

            GamePlayController.Instance.isShowGameOver = true;
            ExplosionLost.Spawn(transform.position, transform.rotation);

            timeDelay = 0.5f;

        }
    }

    void PlayerChamBoss(Collider2D other)
    {
        // Boss contact ignores isShowWin and health: the bar is emptied, but cur_Health is left as
        // it is.
        if (other.gameObject.tag == "Boss_1" && statusBaoVe == false)
        {
            CameraShake.Ins.shake = 0.05f;
            setHealthBar(0);
            ScorePlayerLost.text = PlayerCs.Ins.ScorePlayer.ToString();
            highScore.text = PlayerPrefs.GetInt("HighScore").ToString();

            GamePlayController.Instance.isShowGameOver = true;
            ExplosionLost.Spawn();
            Instantiate(ExplosionPlayer, transform.position, transform.rotation);
            // Normal speed is restored because Update's countdown uses scaled deltaTime.
            Time.timeScale = 1;
            timeDelay = 0.5f;

        }
    }

    void PlayerChamEnemy(Collider2D other)
    {
        if (!GamePlayController.Instance.isShowWin && other.gameObject.tag == "enemyShip" && statusBaoVe == false)
        {
            CameraShake.Ins.shake = 0.05f;
            TruMauEnem(other.GetComponent<EnemyCs>().scoreEnemy);
            Instantiate(ExplosionPlayer, transform.position, transform.rotation);
            // The other collider needs an EnemyCs, which removes the ship through EnemyDie.
            other.GetComponent<EnemyCs>().EnemyDie();

        }
    }

    public void Showprotected()
    {
        // Checked before the decrement: with 1 left, this use spends it and the Protect button
        // turns off.
        if (protect <= 1)
        {
            GameObject.Find("Protect").GetComponent<Button>().enabled = false;
        }
        protect--;
        textProtect.text = protect.ToString();
        PlayerPrefs.SetInt("Itemprotect", protect);
        StartCoroutine(ShowKhien());
    }

    IEnumerator ShowKhien()
    {
        khien++;
        Baoveobj.SetActive(true);
        // The collider is off while the shield shows, so no contact registers.
        this.GetComponent<CircleCollider2D>().enabled = false;
        yield return new WaitForSeconds(5f);
        // A shield raised meanwhile runs on and ends it.
        if (--khien > 0) yield break;
        Baoveobj.SetActive(false);
        this.GetComponent<CircleCollider2D>().enabled = true;
    }

    void ActivePlayer()
    {
        gameObject.SetActive(true);
        // The player is placed at (0, -2, 0) after it is reactivated.
        gameObject.transform.position = new Vector3(0, -2, 0);
    }
}
