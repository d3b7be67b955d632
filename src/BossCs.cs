/*
 * Start builds a bar instance from GamePlayController's prefab under the MauBoss object and starts
 * two repeating spawn timers, and Update keeps that bar pinned beside the boss. SpawnDanEnemy
 * picks its volley from the saved levelgame value, while SpawnDanEnemy2 fires one fixed fan on
 * every level. Player bullets arrive through OnTriggerEnter2D, which calls SubtractionHealthBoss,
 * and that method refreshes the bar through setHealthBar and handles the kill. Damage per hit
 * comes from DanControler.Instance.scoreDan, not from the bullet that struck, and the bar shows
 * health divided by max_HealthBoss.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Boss enemy: keeps its own health-bar instance, fires level-dependent bullet volleys on fixed
/// timers and loses health to each player bullet. At zero health it awards ScoreValue and destroys
/// itself and its bar.
/// </summary>
public class BossCs : MonoBehaviour
{
    /// <summary>
    /// Image whose fillAmount shows remaining health; it is looked up inside this boss's bar
    /// instance in Start.
    /// </summary>
    private Image Barboss;
    /// <summary>
    /// Transform of this boss's own bar instance, parented under the MauBoss object rather than
    /// under the boss.
    /// </summary>
    private Transform mauboss;
    public int ScoreValue ;
    /// <summary>
    /// Current health, starting at max_HealthBoss and lowered by DanControler.Instance.scoreDan on
    /// each accepted hit.
    /// </summary>
    private float health_Boss;
    private float health_Bar;
    public GameObject enemyboss;
    /// <summary>
    /// DanEnemy is fired on levels 8, 18 and 28, DanEnemy1 by SpawnDanEnemy2 on every level, and
    /// DanEnemy2 on levels 18 and 28.
    /// </summary>
    public GameObject DanEnemy;
    public GameObject DanEnemy1;
    public GameObject DanEnemy2;
    /// <summary>
    /// Both the starting health and the divisor for the bar fraction.
    /// </summary>
    public float max_HealthBoss = 100;
    private GameObject obj;
    public int countDanEnemyboss = 5;

    // Start is called before the first frame update
    void Start()
    {
        // With max_HealthBoss at 0 or below, health starts at or below zero, so the guard in
        // SubtractionHealthBoss returns on every hit and bullets never destroy the boss.
        health_Boss = max_HealthBoss;
        // Each boss instantiates a bar of its own, and SubtractionHealthBoss destroys that bar
        // together with the boss.
        mauboss = Instantiate(GamePlayController.Instance.thanhmauBoss).transform;
        // GameObject.Find returns null when no active object named MauBoss exists, and reading
        // .transform then throws, so that object must be in the scene before Start runs.
        mauboss.SetParent(GameObject.Find("MauBoss").transform);
        // The two-argument Vector3 leaves z at 0.
        mauboss.localScale = new Vector3(0.4f, 1);
        // Only an initial placement; Update overwrites it with a world position on the next frame.
        mauboss.localPosition = transform.position ;
        // The bar prefab must contain a child named healthBarBoss that carries an Image.
        Barboss = mauboss.Find("healthBarBoss").GetComponent<Image>();
        // Both timers name their method by string, so renaming a spawn method breaks its timer.
        // The first volley comes at 1 s and then every 3 s; the second timer starts at 1.1 s on
        // the same 3 s period, so the two volleys stay 0.1 s apart.
        InvokeRepeating("SpawnDanEnemy", 1, 3);
        InvokeRepeating("SpawnDanEnemy2", 1.1f, 3);
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so the bar follows a moving boss at 1 unit left and 0.7 up in world
        // space.
        mauboss.position = transform.position + new Vector3(-1, 0.7f, 0);
    }

    /// <summary>
    /// The level is read from PlayerPrefs on every call, and GetInt gives 0 for a missing key. Only
    /// levels 8, 18 and 28 have a volley here; on any other level this timer still fires but spawns
    /// nothing.
    /// </summary>
    public void SpawnDanEnemy()
    {
        if (PlayerPrefs.GetInt("levelgame") == 8)
        {
            // Level 8: seven DanEnemy bullets, one keeping the boss's rotation and six aimed at
            // targets with x of 1, -1, 2, -2, 4 and -4.
            ObjectPoolExtensions.Spawn(DanEnemy, transform.position, transform.rotation);
            // RotateTowards turns the boss's position vector up to 3 radians toward the target
            // while keeping its length (magnitude delta 0), and LookRotation points the bullet's
            // forward axis along the result. Two directions are never more than about 3.14 radians
            // apart, so the turn nearly always reaches the target and (1,1,1) gives the same
            // heading wherever the boss stands; only a position pointing almost opposite the
            // target stops short.
            ObjectPoolExtensions.Spawn(DanEnemy, transform.position, Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(1,1,1), 3, 0)));
            ObjectPoolExtensions.Spawn(DanEnemy, transform.position, Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(-1,1,1), 3, 0)));
            ObjectPoolExtensions.Spawn(DanEnemy, transform.position, Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(2,1,1), 3, 0)));
            ObjectPoolExtensions.Spawn(DanEnemy, transform.position, Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(-2,1,1), 3, 0)));
            ObjectPoolExtensions.Spawn(DanEnemy, transform.position, Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(4,1,1), 3, 0)));
            ObjectPoolExtensions.Spawn(DanEnemy, transform.position, Quaternion.LookRotation(Vector3.RotateTowards(transform.position,new Vector3(-4,1,1), 3, 0)));
        }
        if (PlayerPrefs.GetInt("levelgame") == 18)
        {
            // Integer Random.Range excludes its upper bound, so randomInt is 1 or 2, giving an
            // even split between the DanEnemy2 pattern and the DanEnemy fan.
            int randomInt = Random.Range(1, 3);
            if (randomInt == 1)
            {
                // Twelve DanEnemy2 bullets in three groups of four, aimed at x targets of -1, 0
                // and 1. Each group starts at x offsets 0.2, 0, -0.2 and 0 again; the angled
                // groups start 1 below the boss and the straight group 1.5 below.
                ObjectPoolExtensions.Spawn(DanEnemy2, transform.position + new Vector3(0.2f, -1), Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(-1, 1, 1), 3, 0)));
                ObjectPoolExtensions.Spawn(DanEnemy2, transform.position + new Vector3(0, -1), Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(-1, 1, 1), 3, 0)));
                ObjectPoolExtensions.Spawn(DanEnemy2, transform.position + new Vector3(-0.2f, -1), Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(-1, 1, 1), 3, 0)));
                ObjectPoolExtensions.Spawn(DanEnemy2, transform.position + new Vector3(0, -1), Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(-1, 1, 1), 3, 0)));
                ObjectPoolExtensions.Spawn(DanEnemy2, transform.position + new Vector3(0.2f, -1.5f), Quaternion.LookRotation(Vector3.RotateTowards(transform.position , new Vector3(0, 1, 1), 3, 0)));
                ObjectPoolExtensions.Spawn(DanEnemy2, transform.position + new Vector3(0, -1.5f), Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(0, 1, 1), 3, 0)));
                ObjectPoolExtensions.Spawn(DanEnemy2, transform.position + new Vector3(-0.2f, -1.5f), Quaternion.LookRotation(Vector3.RotateTowards(transform.position , new Vector3(0, 1, 1), 3, 0)));
                ObjectPoolExtensions.Spawn(DanEnemy2, transform.position + new Vector3(0, -1.5f), Quaternion.LookRotation(Vector3.RotateTowards(transform.position , new Vector3(0, 1, 1), 3, 0)));
                ObjectPoolExtensions.Spawn(DanEnemy2, transform.position + new Vector3(0.2f, -1), Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(1, 1, 1), 3, 0)));
                ObjectPoolExtensions.Spawn(DanEnemy2, transform.position + new Vector3(0, -1), Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(1, 1, 1), 3, 0)));
                ObjectPoolExtensions.Spawn(DanEnemy2, transform.position + new Vector3(-0.2f, -1), Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(1, 1, 1), 3, 0)));
                ObjectPoolExtensions.Spawn(DanEnemy2, transform.position + new Vector3(0, -1), Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(1, 1, 1), 3, 0)));
            }
            else 
            {
                // The same seven-bullet DanEnemy fan that level 8 fires.
                ObjectPoolExtensions.Spawn(DanEnemy, transform.position, transform.rotation);
                ObjectPoolExtensions.Spawn(DanEnemy, transform.position, Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(1, 1, 1), 3, 0)));
                ObjectPoolExtensions.Spawn(DanEnemy, transform.position, Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(-1, 1, 1), 3, 0)));
                ObjectPoolExtensions.Spawn(DanEnemy, transform.position, Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(2, 1, 1), 3, 0)));
                ObjectPoolExtensions.Spawn(DanEnemy, transform.position, Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(-2, 1, 1), 3, 0)));
                ObjectPoolExtensions.Spawn(DanEnemy, transform.position, Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(4, 1, 1), 3, 0)));
                ObjectPoolExtensions.Spawn(DanEnemy, transform.position, Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(-4, 1, 1), 3, 0)));
            }
        }
        if (PlayerPrefs.GetInt("levelgame") == 28)
        {
            // Level 28 fires both patterns: the seven-bullet DanEnemy fan, then six DanEnemy2.
            ObjectPoolExtensions.Spawn(DanEnemy, transform.position, transform.rotation);
            ObjectPoolExtensions.Spawn(DanEnemy, transform.position, Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(1, 1, 1), 3, 0)));
            ObjectPoolExtensions.Spawn(DanEnemy, transform.position, Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(-1, 1, 1), 3, 0)));
            ObjectPoolExtensions.Spawn(DanEnemy, transform.position, Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(2, 1, 1), 3, 0)));
            ObjectPoolExtensions.Spawn(DanEnemy, transform.position, Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(-2, 1, 1), 3, 0)));
            ObjectPoolExtensions.Spawn(DanEnemy, transform.position, Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(4, 1, 1), 3, 0)));
            ObjectPoolExtensions.Spawn(DanEnemy, transform.position, Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(-4, 1, 1), 3, 0)));

            // Two DanEnemy2 origins, one unit right and one unit left of the boss and one unit
            // below it, each firing toward (1,1,1), (0,1,1) and (-1,1,1).
            ObjectPoolExtensions.Spawn(DanEnemy2, transform.position + new Vector3(1, -1), Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(1, 1, 1), 3, 0)));
            ObjectPoolExtensions.Spawn(DanEnemy2, transform.position + new Vector3(1, -1), Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(0, 1, 1), 3, 0)));
            ObjectPoolExtensions.Spawn(DanEnemy2, transform.position + new Vector3(1, -1), Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(-1, 1, 1), 3, 0)));
            ObjectPoolExtensions.Spawn(DanEnemy2, transform.position + new Vector3(-1, -1), Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(1, 1, 1), 3, 0)));
            ObjectPoolExtensions.Spawn(DanEnemy2, transform.position + new Vector3(-1, -1), Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(0, 1, 1), 3, 0)));
            ObjectPoolExtensions.Spawn(DanEnemy2, transform.position + new Vector3(-1, -1), Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(-1, 1, 1), 3, 0)));
        }
    }

    /// <summary>
    /// Runs on every level, unlike SpawnDanEnemy, firing the seven-direction fan with DanEnemy1 on
    /// the timer that trails by 0.1 s.
    /// </summary>
    public void SpawnDanEnemy2()
    {
            ObjectPoolExtensions.Spawn(DanEnemy1, transform.position, transform.rotation);
            ObjectPoolExtensions.Spawn(DanEnemy1, transform.position, Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(1, 1, 1), 3, 0)));
            ObjectPoolExtensions.Spawn(DanEnemy1, transform.position, Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(-1, 1, 1), 3, 0)));
            ObjectPoolExtensions.Spawn(DanEnemy1, transform.position, Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(2, 1, 1), 3, 0)));
            ObjectPoolExtensions.Spawn(DanEnemy1, transform.position, Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(-2, 1, 1), 3, 0)));
            ObjectPoolExtensions.Spawn(DanEnemy1, transform.position, Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(4, 1, 1), 3, 0)));
            ObjectPoolExtensions.Spawn(DanEnemy1, transform.position, Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(-4, 1, 1), 3, 0)));
    }
    /// <summary>
    /// Random.Range(0,3) yields 0, 1 or 2, so a call has a one-in-three chance to go on; nothing
    /// happens while obj is null, and otherwise obj must carry an EnemyCs.
    /// </summary>
    void BulletEnemyBoss()
    {
        int randInt = Random.Range(0,3);
        if (randInt == 2)
        {
            if (obj != null)
            {
                obj.GetComponent<EnemyCs>().SpawnBulletEnemy();
            }                 
        }
    }

    /// <summary>
    /// Worked example: with max_HealthBoss 100 and scoreDan 30, hits leave 70, 40, 10 and then -20,
    /// and the bar reads 0.7, 0.4, 0.1 and then -0.2. The fourth hit adds ScoreValue once and
    /// removes both the bar and the boss.
    /// </summary>
    void SubtractionHealthBoss()
    {
        // Destroy waits for the end of the frame, so later hits in that frame find the boss dead.
        if (health_Boss <= 0) return;
        health_Boss -= DanControler.Instance.scoreDan;
        health_Bar = health_Boss / max_HealthBoss;
        setHealthBar(health_Bar);
        if (health_Boss <= 0)
        {
            PlayerCs.Ins.ScorePlayer += ScoreValue;
            healthBar.Instance.ShowDiem();
            // The bar is not a child of the boss, so it has to be destroyed here or it would stay
            // on screen.
            Destroy(mauboss.gameObject);
            Destroy(gameObject);
        }
    }

    public void setHealthBar(float myHealth)
    {
        // Receives the fraction from SubtractionHealthBoss: 1 at full health, falling to 0 or
        // below on the killing hit.
        Barboss.fillAmount = myHealth;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // The explosion spawn and the bullet's removal happen on every tagged hit, even once
        // health is at zero, because only the health change is guarded.
        if (other.gameObject.tag == "BulletPlayer")
        {
            ObjectPoolExtensions.Spawn(GamePlayController.Instance.ExplosionDan, transform.position, transform.rotation);
            SubtractionHealthBoss();
            Destroy(other.gameObject);
        }
    }
}
