/*
 * Drives one pooled enemy or boss. On enable it reads its kind from the spawner and scales its
 * health by the saved level. EnemyMove then flies it in along a path and schedules its firing, and
 * damage from trigger hits or giveDamage runs it down to EnemyDie, which updates the shared
 * counters, score and win state before recycling it. Ordinary enemies fire the shot groups in
 * LstGroupBull and, once parked, take turns on a sortie guarded by
 * GamePlayController.Instance.FlyAuto. Bosses (index 13 to 20) loop a random boss path and fire
 * scripted patterns, each reading the prefab in _danSpawn and the origin in _pos that
 * SpawnBulletEnemy sets just before starting it.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnemyCs : MonoBehaviour {
    /// <summary>
    /// Tint shown for 0.15 s after each player-bullet hit; OnEnable resets the sprite to white.
    /// </summary>
    public Color vaChamColor;
    /// <summary>
    /// Boss bullet prefabs; SpawnBulletEnemy indexes this list with danrandom, which can be 0, 1 or
    /// 2, so it needs at least three entries.
    /// </summary>
    public List<GameObject> DanEnemy;
    public GameObject StarDiem;
    public GameObject ExplosionEnemy;
    /// <summary>
    /// Added to PlayerCs.Ins.ScorePlayer once per EnemyDie call.
    /// </summary>
    public int ScoreValue;
    public bool checkDie;
    private Transform _trans;
    /// <summary>
    /// Bullet origin shared by the pattern coroutines; SoleBullB, WaveLeft and WaveRight read it
    /// without refreshing it, so they fire from wherever SpawnBulletEnemy last recorded the enemy.
    /// </summary>
    private Vector3 _pos;
    /// <summary>
    /// Copied from SpawnEnemyPath.Ins._value on every enable, so the spawner must set that value
    /// before activating the pooled object; 13 to 20 select boss behaviour in the health, movement
    /// and disable code.
    /// </summary>
    public int index;
    // the maximum health that shows up on the health bar
    public float max_healthEnemy = 100;
    /// <summary>
    /// Index into DanEnemy chosen per volley: 2 with 30% odds, otherwise 0 or 1 with 35% each.
    /// </summary>
    public int danrandom;
    public int scoreEnemy;
    private GameObject _danSpawn;
    private SpriteRenderer _render;
    /// <summary>
    /// Horizontal offsets, half a unit right or left, for the MoveSideways yoyo.
    /// </summary>
    float rand1 = 0.5f, rand2 = -0.5f;
    public float healthEnemy;
    /// <summary>
    /// Set when the entry path finishes and again by Reflydone; FlyRandom starts a sortie only
    /// while this is true, and clears it for the length of the sortie.
    /// </summary>
    public bool flydone;
    // True while this enemy holds the shared FlyAuto flag.
    bool flying;
    private Image Barboss;
    /// <summary>
    /// Parking spot recorded at the end of the entry path; each sortie ends with a 2 s move back to
    /// it.
    /// </summary>
    private Vector3 oldPos;
    public List<GameObject> LstGroupBull;
    float health_Bar;
    /// <summary>
    /// Sortie duration chosen by level in FlyRandom; it keeps its last value when the level is
    /// above 40, because no branch matches.
    /// </summary>
    float dura;

    private void Awake() {
        // Cached once per object, because OnEnable and the tweens use them again on every reuse
        // from the pool.
        _trans = transform;
        _render = GetComponent<SpriteRenderer>();
    }

    private void OnEnable() {
        _trans.SetParent(GamePlayController.Instance.Trans);
        _render.color = Color.white;
        index = SpawnEnemyPath.Ins._value;
        // At level 3 a boss gets 6000 + 3*500 = 7500 health and any other enemy 50 + 3*20 = 110;
        // PlayerPrefs.GetInt returns 0 for a missing key, giving 6000 and 50.
        if (index == 13 || index == 14 || index == 15 || index == 16 || index == 17 || index == 18 || index == 19 || index == 20) {
            max_healthEnemy = 6000+PlayerPrefs.GetInt("levelgame")*500;
        }
        else {
            max_healthEnemy = 50+PlayerPrefs.GetInt("levelgame")*20;
        }
        healthEnemy = max_healthEnemy;
        scoreEnemy =10+ (PlayerPrefs.GetInt("levelgame") ) ;
        // These flags are reset here because a pooled object keeps the field values from its
        // previous life.
        checkDie = false;
        flydone = false;
        flying = false;
    }
    public void EnemyMove(Vector3 enPost,int group, int pathindex,float duration) {
        // Kills tweens left from a previous life or call so the new path does not fight an old
        // one.
        _trans.DOKill();
        if ( index == 13 || index == 14 || index == 15 || index == 16 || index == 17 || index == 18 || index == 19 || index == 20) {
            // A boss starts at the spawner and flies 2 s to the first point of a random boss path.
            // Only then does it turn on its collider, loop a path, show the boss bar and start
            // firing. The looped path is drawn with its own Random.Range, so it can differ from
            // the one the boss flew to.
            _trans.position = SpawnEnemyPath.Ins.gameObject.transform.position;
            // Clears a firing schedule left from an earlier EnemyMove so that a second call does
            // not double the rate.
            CancelInvoke("SpawnBulletEnemy");
            _trans.DOMove(GamePlayController.Instance.LstPathsBoss[Random.Range(0,GamePlayController.Instance.LstPathsBoss.Count)][0], 2f).OnComplete(() => {
                GetComponent<PolygonCollider2D>().enabled = true;
                // A loop count of -1 repeats the path forever, and only DOKill in EnemyMove,
                // MoveDown or EnemyDie stops it.
                _trans.DOPath(GamePlayController.Instance.LstPathsBoss[Random.Range(0, GamePlayController.Instance.LstPathsBoss.Count)], 10, PathType.CatmullRom, PathMode.Full3D,-1).SetLoops(-1, LoopType.Restart);
                GamePlayController.Instance.thanhmauBoss.SetActive(true);
                PlayerCs.Ins.bullet.SetActive(true);
                // The firing interval is drawn once here and stays fixed for this life; at level
                // 12 it lies between 1 and 1.5 s. Levels above 40 match no branch, so no firing is
                // scheduled.
                if (PlayerPrefs.GetInt("levelgame") <= 5) {
                    InvokeRepeating("SpawnBulletEnemy", 1f, Random.Range(1.5f, 2f));
                }
                else if (PlayerPrefs.GetInt("levelgame") > 5 && PlayerPrefs.GetInt("levelgame") <= 10) {
                    InvokeRepeating("SpawnBulletEnemy", 1f, Random.Range(1f, 2f));
                }
                else if (PlayerPrefs.GetInt("levelgame") > 10 && PlayerPrefs.GetInt("levelgame") <= 20) {
                    InvokeRepeating("SpawnBulletEnemy", 1f, Random.Range(1f, 1.5f));
                }
                else if (PlayerPrefs.GetInt("levelgame") > 20 && PlayerPrefs.GetInt("levelgame") <= 25) {
                    InvokeRepeating("SpawnBulletEnemy", 1f, Random.Range(1f, 1.5f));
                }
                else if (PlayerPrefs.GetInt("levelgame") > 25 && PlayerPrefs.GetInt("levelgame") <= 40) {
                    InvokeRepeating("SpawnBulletEnemy", 1f, Random.Range(1f, 1.5f));
                }
                
            });
        }
        else {
            // Ordinary enemies start firing 1.5 to 3 s in, then repeat every 5 s up to level 5 and
            // every 2.8 s from level 26 to 40; above 40 nothing is scheduled.
            if (PlayerPrefs.GetInt("levelgame") <= 5) {
                InvokeRepeating("SpawnBullet", Random.Range(1.5f, 3f), 5);
            }
            else if (PlayerPrefs.GetInt("levelgame") > 5 && PlayerPrefs.GetInt("levelgame") <= 10) {
                InvokeRepeating("SpawnBullet", Random.Range(1.5f, 3f), 4);
            }
            else if (PlayerPrefs.GetInt("levelgame") > 10 && PlayerPrefs.GetInt("levelgame") <= 20) {
                InvokeRepeating("SpawnBullet", Random.Range(1.5f, 3f), 3.5f);
            }
            else if (PlayerPrefs.GetInt("levelgame") > 20 && PlayerPrefs.GetInt("levelgame") <= 25) {
                InvokeRepeating("SpawnBullet", Random.Range(1.5f, 3f), 3f);
            }
            else if (PlayerPrefs.GetInt("levelgame") > 25 && PlayerPrefs.GetInt("levelgame") <= 40) {
                InvokeRepeating("SpawnBullet", Random.Range(1.5f, 3f), 2.8f);
            }
            _trans.position = SpawnEnemyPath.Ins.gameObject.transform.position;
            // The path duration is random, between 1.6 and 4 s, so enemies sharing a group and
            // path index still arrive at different times.
            _trans.DOPath(GamePlayController.Instance.GetPath(group, pathindex), Random.Range(1.6f, 4f), PathType.CatmullRom,
               PathMode.Full3D, 1).OnComplete(() => {
                   // When the path ends the enemy parks and records its spot, then polls FlyRandom
                   // every 2 s after a random 0 to 3 s delay, which staggers the polls across
                   // enemies.
                   oldPos = transform.position;
                   flydone = true;
                   InvokeRepeating(nameof(FlyRandom), Random.Range(0f, 3f), 2f);
               });
        }
       
		
	}

    /// <summary>
    /// Polled by InvokeRepeating. Each call picks a sortie duration from the level, then starts a
    /// sortie only if this enemy is parked (flydone) and the shared FlyAuto flag is free. Because
    /// the flag is taken before flying, only one enemy that checks it is on a sortie at a time; the
    /// flag is released back at oldPos, or in EnemyDie if the enemy dies on the way.
    /// </summary>
    public void FlyRandom() {
        if(PlayerPrefs.GetInt("levelgame") <= 5) {
            dura = 5f;
        }
        else if(PlayerPrefs.GetInt("levelgame") >5 && PlayerPrefs.GetInt("levelgame") <= 10) {
            dura = 4.5f;
        }
        else if(PlayerPrefs.GetInt("levelgame") > 10 && PlayerPrefs.GetInt("levelgame") <= 20) {
            dura = 4f;
        }
        else if(PlayerPrefs.GetInt("levelgame") > 20 && PlayerPrefs.GetInt("levelgame") <= 25) {
            dura = 3.7f;
        }
        else if(PlayerPrefs.GetInt("levelgame") > 25 && PlayerPrefs.GetInt("levelgame") <= 40) {
            dura = 3.2f;
        }
        if(flydone) {
            if(GamePlayController.Instance.FlyAuto) {
                // Both are cleared before the tween starts, so later polls from this or any other
                // enemy cannot start a second sortie.
                flydone = false;
                GamePlayController.Instance.FlyAuto = false;
                flying = true;
                // Every sortie uses path 1 of LstPathsAuto; at level 15 the flight takes 4 s,
                // followed by 2 s back to oldPos.
                _trans.DOPath(GamePlayController.Instance.LstPathsAuto[1], dura, PathType.CatmullRom,
                                                   PathMode.Full3D, 1).OnComplete(() => {
                                                       _trans.DOMove(oldPos, 2f).OnComplete(() => {
                                                           GamePlayController.Instance.FlyAuto = true;
                                                           flying = false;
                                                           // The 3 s delay before flydone returns gives other
                                                           // parked enemies a chance at the freed flag first.
                                                           Invoke(nameof(Reflydone), 3f);
                                                       });

                                                   });
            }
        }
    }

    /// <summary>
    /// Invoked 3 s after a sortie ends, making the enemy eligible for the next one.
    /// </summary>
    public void Reflydone() {
        flydone = true;
    }
    /// <summary>
    /// Starts an endless 3 s yoyo half a unit left or right of the current position, then after 15
    /// s hands over to MoveDown, whose DOKill is what stops the yoyo.
    /// </summary>
    public void MoveSideways() {
        int randomV = Random.Range(0, 2);
        if (randomV == 0) {
            _trans.DOMove(transform.position + new Vector3(rand1, 0, 0), 3f).SetLoops(-1, LoopType.Yoyo);
        }
        else if (randomV == 1) {
            _trans.DOMove(transform.position + new Vector3(rand2, 0, 0), 3f).SetLoops(-1, LoopType.Yoyo);
        }
        Invoke(nameof(MoveDown), 15);
    }
    /// <summary>
    /// Drops the enemy 8 units over 5 s and then calls EnemyDie, so this exit grants score and an
    /// item and updates the counters, just like a kill.
    /// </summary>
    public void MoveDown() {
        _trans.DOKill();
        _trans.DOMove(transform.position + new Vector3(0f, -8f, 0), 5f).OnComplete(() => {
            EnemyDie();
        });

    }

    /// <summary>
    /// Activates one randomly chosen shot group and starts its routine while deactivating all the
    /// others; with three groups, each fires one volley in three. An empty list does nothing.
    /// </summary>
    public void SpawnBullet() {
        int rt = Random.Range(0, LstGroupBull.Count);
        for (int i = 0;i< LstGroupBull.Count; i++) {
            if(i == rt) {
                LstGroupBull[i].SetActive(true);
                LstGroupBull[i].GetComponent<UbhShotCtrl>().StartShotRoutine();
            }
            else {
                LstGroupBull[i].SetActive(false);
            }
        }
        
    }

    /// <summary>
    /// Fires one boss volley. It picks the prefab, records it in _danSpawn along with the origin in
    /// _pos, then starts one pattern chosen by index and a roll from 0 to 9. Both fields must be
    /// set before StartCoroutine, because the patterns read them. Nothing fires while the object is
    /// inactive in the hierarchy.
    /// </summary>
    public void SpawnBulletEnemy() {
        if (gameObject.activeInHierarchy) {
            SoundController.Instance.PlaySoundEffect(Sounds.Danenemy);
            // Rolls 0 to 2 of 0 to 9 pick prefab 2; otherwise Random.Range(0, 2) returns 0 or 1,
            // never 2.
            int ran = Random.Range(0, 10);
            if (ran <= 2) {
                danrandom = 2;
            }
            else {
                danrandom = Random.Range(0, 2);
            }
            _pos = _trans.position;
            _danSpawn = DanEnemy[danrandom];
            int randombull = Random.Range(0, 10);
            // For index 13 the roll splits into BulletToaB for 0-3 (40%), BulletCheo for 4-6 (30%)
            // and EChumBull for 7-9 (30%).
            if (index == 13) {
                if (randombull <= 3) {
                    StartCoroutine(BulletToaB());
                }
                else if (randombull > 3 && randombull <= 6) {
                    StartCoroutine(BulletCheo());
                }
                else {
                    StartCoroutine(EChumBull());
                }
            }
            else if (index == 14) {
                // Rolls 2 and 3 pass neither of the first two tests, so ThoiBullB takes 2, 3 and
                // 7-9, half of all rolls.
                if (randombull < 2) {
                    StartCoroutine(BulletCheo());
                }
                else if (randombull > 3 && randombull <= 6) {
                    StartCoroutine(BChumBull());
                }
                else {
                    StartCoroutine(ThoiBullB());
                }
            }
            else if (index == 15) {
                // A roll of 0 or 1 starts both waves together so their sweeps cross; rolls 2, 3
                // and 7-9 go to SoleBullB.
                if (randombull <= 1) {
                    StartCoroutine(WaveRight());
                    StartCoroutine(WaveLeft());
                }
                else if (randombull > 3 && randombull <= 6) {
                    StartCoroutine(BulletToaB());
                }
                else {
                    StartCoroutine(SoleBullB());
                }
            }
            else if (index == 16) {
                // Roll 3 fails both tests, so BulletXoanB takes 3 and 7-9, 40% in all.
                if (randombull <= 2) {
                    StartCoroutine(BulletComboToaB());
                }
                else if (randombull > 3 && randombull <= 6) {
                    StartCoroutine(BulletComboE());
                }
                else {
                    StartCoroutine(BulletXoanB());
                }
            }
            else if (index == 17) {
                // Only a roll of 1 gives BullHoThiB (10%); rolls 0 and 4-9 fall through to
                // BulletComboE (70%).
                if (randombull == 1) {
                    StartCoroutine(BullHoThiB());
                }
                else if (randombull >= 2 && randombull < 4) {
                    StartCoroutine(BulletToaB());
                }
                else {
                    StartCoroutine(BulletComboE());
                }
            }
            else if (index == 18) {
                // Indexes 18 and 19 share one split: BulletToaE 10%, BulletThangE 20%, EChumBull
                // 70%.
                if (randombull == 1) {
                    StartCoroutine(BulletToaE());
                }
                else if (randombull >= 2 && randombull < 4) {
                    StartCoroutine(BulletThangE());
                }
                else {
                    StartCoroutine(EChumBull());
                }
            }
            else if (index == 19) {
                if (randombull == 1) {
                    StartCoroutine(BulletToaE());
                }
                else if (randombull >= 2 && randombull < 4) {
                    StartCoroutine(BulletThangE());
                }
                else {
                    StartCoroutine(EChumBull());
                }
            }
            else if (index == 20) {
                // Index 20 swaps the last two patterns, giving BulletThangE 70%.
                if (randombull == 1) {
                    StartCoroutine(BulletToaE());
                }
                else if (randombull >= 2 && randombull < 4) {
                    StartCoroutine(EChumBull());
                }
                else {
                    StartCoroutine(BulletThangE());
                }
            }
            else if (index == 21) {
                // Index 21 widens the middle band to 2-4, giving EChumBull 30% and BulletThangE
                // 60%.
                if (randombull == 1) {
                    StartCoroutine(BulletToaE());
                }
                else if (randombull >= 2 && randombull <= 4) {
                    StartCoroutine(EChumBull());
                }
                else {
                    StartCoroutine(BulletThangE());
                }
            }
        }
    }

    // Vac cham bullets
    private IEnumerator OnTriggerEnter2D(Collider2D other) {
        // Unity runs this handler as a coroutine because it returns IEnumerator, which lets it
        // wait out the hit flash; the damage comes from scoreDan on the bullet.
        if (other.gameObject.tag == "BulletPlayer") {
            GamePlayController.Instance.ExplosionDan.Spawn(other.transform
                .position + new Vector3(0, 0.2f), other.transform.rotation);
            HieuHealth(other.gameObject.GetComponent<Bullet_Player>().scoreDan);
            // The bullet is recycled only when the gun id is not 1, so with gun 1 it stays in
            // play; bullets that are already inactive are skipped.
            if (PlayerCs.Ins.IdGun != 1&& other.gameObject.activeSelf) {
                other.gameObject.Recycle();
            }
            // If the object is deactivated during the wait, the coroutine stops with the tint
            // still on, and OnEnable restores white on reuse.
            _render.color = vaChamColor;
            yield return new WaitForSeconds(0.15f);
            _render.color = Color.white;
        }
    }

    // Shot bullet enemy

    IEnumerator BulletThangE() {
        // Five bullets in a V opening upward, all along the enemy rotation: one at the centre,
        // then pairs at x ±0.1 and ±0.2, raised by the same amounts.
        _pos = _trans.position;
        _danSpawn.Spawn(_pos, _trans.rotation);
        _danSpawn.Spawn(_pos + new Vector3(-0.1f, 0.1f), _trans.rotation);
        _danSpawn.Spawn(_pos + new Vector3(0.1f, 0.1f), _trans.rotation);
        _danSpawn.Spawn(_pos + new Vector3(-0.2f, 0.2f), _trans.rotation);
        _danSpawn.Spawn(_pos + new Vector3(0.2f, 0.2f), _trans.rotation);
        yield return new WaitForSeconds(0.1f);

    }
    /// <summary>
    /// Health drops only while it is above 0, so the hit that takes it to 0 or below only lowers
    /// it, and the next hit causes the explosion and EnemyDie. A boss with 7500 max health that
    /// takes a 150 hit from full is left with 7350, a bar fill of 0.98.
    /// </summary>
    void HieuHealth(int damage) {
        if (index == 13 || index == 14 || index == 15 || index == 16 || index == 17 || index == 18 || index == 19 || index == 20) {
            if (healthEnemy > 0) {
                healthEnemy -= damage;
                health_Bar = (healthEnemy / max_healthEnemy);
                setHealthBar(health_Bar);
            }
            else {
                Instantiate(ExplosionEnemy, _trans.position, transform.rotation);
                healthEnemy = 0;
                EnemyDie();
            }
        }
        else {
            // Ordinary enemies have no health bar, so only the number changes.
            if (healthEnemy > 0) {
                healthEnemy -= damage;
                
            }
            else {
                Instantiate(ExplosionEnemy, _trans.position, transform.rotation);
                healthEnemy = 0;
                EnemyDie();
            }
        }
     
    }
    
    /// <summary>
    /// Looks the bar up by name on every call; GameObject.Find returns only active objects, so the
    /// object named healthBarBoss must be active whenever a boss takes damage.
    /// </summary>
    public void setHealthBar(float myHealth) {
        Barboss = GameObject.Find("healthBarBoss").GetComponent<Image>();
        Barboss.fillAmount = myHealth;
       
    }
    /// <summary>
    /// Twelve bullets in two columns per side: three at x -0.3 to -0.5 and three at -0.8 to -1,
    /// each rising 0.2 per step and turned 20 degrees, mirrored on the right at -20 degrees.
    /// </summary>
    IEnumerator BulletCheo() {
        _pos = _trans.position;
        _danSpawn.Spawn(_pos + new Vector3(-0.5f, 0.6f), Quaternion.Euler(0, 0, 20));
        _danSpawn.Spawn(_pos + new Vector3(-0.4f, 0.4f), Quaternion.Euler(0, 0, 20));
        _danSpawn.Spawn(_pos + new Vector3(-0.3f, 0.2f), Quaternion.Euler(0, 0, 20));
        _danSpawn.Spawn(_pos + new Vector3(-1f, 0.6f), Quaternion.Euler(0, 0, 20));
        _danSpawn.Spawn(_pos + new Vector3(-0.9f, 0.4f), Quaternion.Euler(0, 0, 20));
        _danSpawn.Spawn(_pos + new Vector3(-0.8f, 0.2f), Quaternion.Euler(0, 0, 20));
        _danSpawn.Spawn(_pos + new Vector3(0.5f, 0.6f), Quaternion.Euler(0, 0, -20));
        _danSpawn.Spawn(_pos + new Vector3(0.4f, 0.4f), Quaternion.Euler(0, 0, -20));
        _danSpawn.Spawn(_pos + new Vector3(0.3f, 0.2f), Quaternion.Euler(0, 0, -20));
        _danSpawn.Spawn(_pos + new Vector3(1f, 0.6f), Quaternion.Euler(0, 0, -20));
        _danSpawn.Spawn(_pos + new Vector3(0.9f, 0.4f), Quaternion.Euler(0, 0, -20));
        _danSpawn.Spawn(_pos + new Vector3(0.8f, 0.2f), Quaternion.Euler(0, 0, -20));
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Scales damage by frame time: if called every frame with dmg 5 at 60 fps, each call removes 5
    /// * 10 / 60 ≈ 0.83, about 50 health per second. As in HieuHealth, death comes on the first
    /// call after health is no longer above 0.
    /// </summary>
    public void giveDamage(float dmg) {
        if (index == 13 || index == 14 || index == 15 || index == 16 || index == 17 || index == 18 || index == 19 || index == 20) {
            if (healthEnemy > 0) {
                healthEnemy -= Time.deltaTime * dmg*10;
                health_Bar = healthEnemy / max_healthEnemy;
                setHealthBar(health_Bar);
            }
            else {
                Instantiate(ExplosionEnemy, _trans.position, transform.rotation);
                healthEnemy = 0;
                EnemyDie();
            }
        }
        else {
            if (healthEnemy > 0) {
                healthEnemy -= Time.deltaTime * dmg*10;
            }
            else {
                Instantiate(ExplosionEnemy, _trans.position, transform.rotation);
                healthEnemy = 0;
                EnemyDie();
            }
        }
    }




    /// <summary>
    /// Seventeen bullets in one frame, 0.1 above the enemy, at 180, 160 and so on down to -140
    /// degrees.
    /// </summary>
    IEnumerator BulletToaE() {
        float zz = 180;
        _pos = transform.position;
        for (int i = 1; i < 18; i++) {
            _danSpawn.Spawn(_pos + new Vector3(0, 0.1f), Quaternion.Euler(0, 0, zz));
            zz -= 20;
        }
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Takes the enemy out of play: it stops the tweens, lowers both spawner counters, spawns an
    /// item, adds ScoreValue and calls ShowDiem. The win screen opens only when both counters are
    /// at or below 0 and the "EL" preference is 0 or unset.
    /// </summary>
    public void EnemyDie() {
        _trans.DOKill();
        SoundController.Instance.PlaySoundEffect(Sounds.enemydie);
        SpawnEnemyPath.Ins.dem--;
        SpawnEnemyPath.Ins.tong--;
        GamePlayController.Instance.SpawnItem(transform);
        PlayerCs.Ins.ScorePlayer += ScoreValue;
        healthBar.Instance.ShowDiem();
        if (SpawnEnemyPath.Ins.tong <= 0 && SpawnEnemyPath.Ins.dem <= 0 && PlayerPrefs.GetInt("EL", 0) == 0) {
            GamePlayController.Instance.ShowWin();
        }
        CancelInvoke("SpawnBulletEnemy");
        // An enemy that dies during its sortie never reaches the callback that would release the
        // shared sortie flag, so it is released here.
        if (flying) GamePlayController.Instance.FlyAuto = true;
        flydone = false;
        gameObject.Recycle();
    }

    private void OnDisable() {
        // Stops every shot group so that a reused enemy does not come back with one still firing.
        for(int i =0; i<LstGroupBull.Count; i++) {
            LstGroupBull[i].SetActive(false);
            LstGroupBull[i].GetComponent<UbhShotCtrl>().StopShotRoutine();
        }
        // This cancels all invokes, including FlyRandom, Reflydone and MoveDown, so none of
        // them run on a pooled object.
        CancelInvoke();
        if(index == 13 || index == 14 || index == 15 || index == 16 || index == 17 || index == 18 || index == 19 || index == 20) {
            GamePlayController.Instance.thanhmauBoss.SetActive(false);
        }
    }
    /// <summary>
    /// Thirteen bullets 0.05 s apart, turning from 60 down to -60 degrees in 10 degree steps, about
    /// 0.65 s in all.
    /// </summary>
    IEnumerator WaveLeft() {
        float rotation = 70f;
        for (int i = 1; i < 14; i++) {
            rotation -= 10;
            _danSpawn.Spawn(_pos + new Vector3(0, 0.1f), Quaternion.Euler(0, 0, rotation));
            yield return new WaitForSeconds(0.05f);
        }
    }
    /// <summary>
    /// Mirror of WaveLeft: the first bullet goes out at -60 degrees and the last at 60.
    /// </summary>
    IEnumerator WaveRight() {
        float rotation = -70f;
        for (int i = 1; i < 14; i++) {
          
            rotation += 10;
            _danSpawn.Spawn(_pos + new Vector3(0, 0.1f), Quaternion.Euler(0, 0, rotation));
            yield return new WaitForSeconds(0.05f);
        }
    }
    /// <summary>
    /// Two full rings 0.15 s apart, each 36 bullets from 180 down to -170 degrees; _pos is
    /// refreshed per ring, so the second ring follows the boss.
    /// </summary>
    IEnumerator BulletComboToaB() {
        for (int i = 0; i < 2; i++) {
            float zz = 180;
            _pos = _trans.position;
            for (int j = 1; j < 37; j++) {
                _danSpawn.Spawn(_pos, Quaternion.Euler(0, 0, zz));
                zz -= 10;
            }
            yield return new WaitForSeconds(0.15f);
        }
    }

    /// <summary>
    /// A spiral of 63 bullets, one per frame because so short a wait ends on the next frame,
    /// turning from 180 down to -440 degrees, about 1.75 turns. Each bullet spawns at the live
    /// position, so the spiral moves with the boss.
    /// </summary>
    IEnumerator BulletXoanB() {
        float zz = 180;
        _pos = _trans.position;
        for (int i = 1; i < 64; i++) {
            _danSpawn.Spawn(_trans.position, Quaternion.Euler(0, 0, zz));
            zz -= 10;
            yield return new WaitForSeconds(0.0000000000000001f);
        }
    }

    /// <summary>
    /// Five single bullets 0.2 s apart along the boss rotation, each from the boss's current
    /// position.
    /// </summary>
    IEnumerator BulletComboE() {
        for (int i = 0; i < 5; i++) {
            _danSpawn.Spawn(_trans.position, _trans.rotation);
            yield return new WaitForSeconds(0.2f);
        }
    }

    /// <summary>
    /// Three bullets from one point: along the boss rotation and at 40 and -40 degrees.
    /// </summary>
    IEnumerator EChumBull() {
        _pos = _trans.position;
        _danSpawn.Spawn(_pos, _trans.rotation);
        _danSpawn.Spawn(_pos, Quaternion.Euler(0, 0, 40));
        _danSpawn.Spawn(_pos, Quaternion.Euler(0, 0, -40));
        yield return new WaitForSeconds(0.1f);

    }
    /// <summary>
    /// Five-way fan: along the boss rotation, then at 20, 40, -20 and -40 degrees.
    /// </summary>
    IEnumerator BChumBull() {
        _pos = _trans.position;
        _danSpawn.Spawn(_pos, _trans.rotation);
        _danSpawn.Spawn(_pos, Quaternion.Euler(0, 0, 20));
        _danSpawn.Spawn(_pos, Quaternion.Euler(0, 0, 40));
        _danSpawn.Spawn(_pos, Quaternion.Euler(0, 0, -20));
        _danSpawn.Spawn(_pos, Quaternion.Euler(0, 0, -40));
        yield return new WaitForSeconds(0.1f);
    }
    /// <summary>
    /// Nine bullets in a block 0.5 to 1.5 units below _pos, with the left ones tilted -5 degrees,
    /// the right ones 5 and the centre one 0.
    /// </summary>
    IEnumerator SoleBullB() {
        _danSpawn.Spawn(_pos + new Vector3(-0.3f, -0.5f), Quaternion.Euler(0, 0, -5));
        _danSpawn.Spawn(_pos + new Vector3(0.3f, -0.5f), Quaternion.Euler(0, 0, 5));

        _danSpawn.Spawn(_pos + new Vector3(-0.9f, -0.5f), Quaternion.Euler(0, 0, -5));
        _danSpawn.Spawn(_pos + new Vector3(0.9f, -0.5f), Quaternion.Euler(0, 0, 5));

        _danSpawn.Spawn(_pos + new Vector3(0.6f, -1), Quaternion.Euler(0, 0, 5));
        _danSpawn.Spawn(_pos + new Vector3(-0.6f, -1), Quaternion.Euler(0, 0, -5));

        _danSpawn.Spawn(_pos + new Vector3(0.0f, -1), Quaternion.Euler(0, 0, 0));
        _danSpawn.Spawn(_pos + new Vector3(0.3f, -1.5f), Quaternion.Euler(0, 0, 5));
        _danSpawn.Spawn(_pos + new Vector3(-0.3f, -1.5f), Quaternion.Euler(0, 0, -5));
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// A 36-bullet ring from 180 down to -170 degrees. The 17 angles of 100 or more, or -100 or
    /// less, spawn from DanEnemy[danrandom] at the live position; the other 19 spawn from _danSpawn
    /// at _pos.
    /// </summary>
    IEnumerator BulletToaB() {
        float zz = 180;
        _pos = _trans.position;
        for (int i = 1; i < 37; i++) {
            if (zz >= 100 || zz <= -100) {
                DanEnemy[danrandom].Spawn(_trans.position, Quaternion.Euler(0, 0, zz));
            }
            else {
                _danSpawn.Spawn(_pos, Quaternion.Euler(0, 0, zz));
            }
            zz -= 10;
        }
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Twenty-four bullets, all along the boss rotation: eight in a centre cluster 0.5 to 1.3 units
    /// below the boss and eight in each side cluster between x ±0.54 and ±0.94.
    /// </summary>
    IEnumerator ThoiBullB() {
        _pos = _trans.position;
        _danSpawn.Spawn(_pos + new Vector3(0, -0.5f), _trans.rotation);

        _danSpawn.Spawn(_pos + new Vector3(0.1f, -0.7f), _trans.rotation);

        _danSpawn.Spawn(_pos + new Vector3(-0.2f, -0.9f), _trans.rotation);
        _danSpawn.Spawn(_pos + new Vector3(0.2f, -0.9f), _trans.rotation);

        _danSpawn.Spawn(_pos + new Vector3(0.1f, -1.1f), _trans.rotation);

        _danSpawn.Spawn(_pos + new Vector3(0f, -1.3f), _trans.rotation);

        _danSpawn.Spawn(_pos + new Vector3(-0.1f, -1.1f), _trans.rotation);

        _danSpawn.Spawn(_pos + new Vector3(-0.1f, -0.7f), _trans.rotation);

        _danSpawn.Spawn(_pos + new Vector3(-0.74f, -1.05f), _trans.rotation);

        _danSpawn.Spawn(_pos + new Vector3(-0.64f, -0.45f), _trans.rotation);

        _danSpawn.Spawn(_pos + new Vector3(-0.94f, -0.65f), _trans.rotation);

        _danSpawn.Spawn(_pos + new Vector3(-0.64f, -0.85f), _trans.rotation);

        _danSpawn.Spawn(_pos + new Vector3(-0.84f, -0.85f), _trans.rotation);

        _danSpawn.Spawn(_pos + new Vector3(-0.84f, -0.45f), _trans.rotation);

        _danSpawn.Spawn(_pos + new Vector3(-0.54f, -0.65f), _trans.rotation);

        _danSpawn.Spawn(_pos + new Vector3(-0.74f, -0.25f), _trans.rotation);

        _danSpawn.Spawn(_pos + new Vector3(0.74f, -1.05f), _trans.rotation);

        _danSpawn.Spawn(_pos + new Vector3(0.64f, -0.45f), _trans.rotation);

        _danSpawn.Spawn(_pos + new Vector3(0.94f, -0.65f), _trans.rotation);

        _danSpawn.Spawn(_pos + new Vector3(0.64f, -0.85f), _trans.rotation);

        _danSpawn.Spawn(_pos + new Vector3(0.84f, -0.85f), _trans.rotation);

        _danSpawn.Spawn(_pos + new Vector3(0.84f, -0.45f), _trans.rotation);

        _danSpawn.Spawn(_pos + new Vector3(0.54f, -0.65f), _trans.rotation);

        _danSpawn.Spawn(_pos + new Vector3(0.74f, -0.25f), _trans.rotation);
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Eight rings 0.1 s apart, each nine bullets 40 degrees apart covering a full turn. The first
    /// four rings start at 180, 170, 160 and 150 and the last four at 150, 160, 170 and 180, so the
    /// pattern turns one way and back; ring 2 fires at 160, 120 and so on down to -160.
    /// </summary>
    IEnumerator BullHoThiB() {
        float zz = 180;
        _pos = _trans.position;
        for (int i = 0; i < 8; i++) {
            if (i < 4) {
                zz = (180 - 10 * i);
                for (int j = 1; j < 10; j++) {
                    _danSpawn.Spawn(_pos, Quaternion.Euler(0, 0, zz));
                    zz -= 40;
                }
            }
            else {
                zz = 150 + 10 * (i - 4);
                for (int j = 1; j < 10; j++) {
                    _danSpawn.Spawn(_pos, Quaternion.Euler(0, 0, zz));
                    zz -= 40;
                }
            }
            yield return new WaitForSeconds(0.1f);
        }
    }
}
