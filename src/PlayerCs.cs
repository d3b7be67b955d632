/*
 * Moves the player ship by relative drag. On press it records the pointer's world position and the
 * ship's position; while held, it adds each frame's pointer movement to a running target and eases
 * the ship toward it, skipping frames where the target is outside the camera view. Mouse input and
 * the first touch follow the same steps. It also tracks the active gun id and passes gun changes
 * to GunController, turns power-up pickups into gun switches or upgrades, and adds score for star
 * pickups.
 */
using UnityEngine;
using DG.Tweening;


[System.Serializable]
public class Boundary
{
    
    public float xMin;
    public float xMax;
    public float yMin;
    public float yMax;
}

public class PlayerCs : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so other scripts, such as Pause, can reach this player and toggle isPlay.
    /// </summary>
    public static PlayerCs Ins;
    public int ScorePlayer;
    public Transform top, bottom, left, right;
    public bool isPlay;

    public int id;
    public float speed;
    public Boundary boundary;
    
    public GameObject Explosion;
    
    public int status = 1;
    
    public int petSelect;
    public float speedPlayer = 30;

    /// <summary>
    /// Half the visible width and half the visible height of the orthographic camera in world
    /// units, computed in Start.
    /// </summary>
    private float _maxX, _maxY;

    public Vector2 oldPos, newPos;
    public Vector2 distance;
    public Vector2 PlayerPos;
    public Vector3 playerPos;
  public   GameObject bullet;
    public int IdGun;
    public int HeartNum;
    Vector3 targetPos;
    void Awake()
    {
        Ins = this;
        HeartNum = 3;
    }

    void Start()
    {
        // Gun 0 is equipped at start so that IdGun and GunController agree.
        ChangeGun0();
        // orthographicSize is half the view height; for example, with size 5 and aspect 16/9,
        // _maxX is about 8.9.
        _maxY = Camera.main.orthographicSize;
        _maxX = _maxY * Camera.main.aspect;
        isPlay = true;
    }

    void Update()
    {

        if (Input.GetMouseButtonDown(0))
        {

            // Anchoring the drag here makes the movement relative, so the ship does not jump to
            // the pointer.
            oldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            PlayerPos = this.transform.position;

        }
        if (Input.GetMouseButton(0))
        {

            Vector2 curpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Vector2 distance = curpos - oldPos;
            // PlayerPos keeps accumulating even when the bounds check fails, so the pointer must
            // come back by the same amount before the ship moves again.
            PlayerPos += distance;
            // The target must lie strictly inside the view with a vertical trim; for example, with
            // _maxY 5, y must be between -4.7 and 4.5.
            if (
                (PlayerPos.x < _maxX && PlayerPos.x > -_maxX) && (PlayerPos.y < _maxY - 0.5f && PlayerPos.y > -_maxY + 0.3f) )
            {
                targetPos = PlayerPos;
                // Each frame covers a fraction deltaTime*speed of the remaining gap; for example,
                // speed 10 at 60 fps covers about 17%. Lerp clamps values above 1, so the ship
                // snaps to the target.
                this.transform.position = Vector2.Lerp(transform.position, targetPos, Time.deltaTime * speed);
            }
            // Resetting the anchor makes the next frame's delta hold only new movement.
            oldPos = curpos;

        }

        // Same anchoring and drag steps as the mouse path, using only the first touch.
        if (Input.touchCount > 0)
       {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                oldPos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                PlayerPos = this.transform.position;
            }
        }
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                Vector2 curpos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                Vector2 distance = curpos - oldPos;
                PlayerPos += distance;
                if (
                    (PlayerPos.x < _maxX && PlayerPos.x > -_maxX) && (PlayerPos.y < _maxY - 0.5f && PlayerPos.y > -_maxY + 0.3f))
                {
                    targetPos = PlayerPos;
                    this.transform.position = Vector2.Lerp(transform.position, targetPos, Time.deltaTime * speed);
                }
                oldPos = curpos;
              
            }
        }




        // Debug keys: B upgrades the current gun, and Q and W switch to gun 0 or gun 1.
        if (Input.GetKeyDown(KeyCode.B))
        {
            GunController.Ins.ChangeLeverGun();
        }

        if (Input.GetKeyDown(KeyCode.Q))
        {
            ChangeGun0();
        }
        if (Input.GetKeyDown(KeyCode.W))
        {
            ChangeGun1();
        }

        
    }

    public void ChangeGun0()
    {
        GunController.Ins.ChangeGun(0);
        IdGun = 0;
    }
    public void ChangeGun1()
    {
        GunController.Ins.ChangeGun(1);
        IdGun = 1;
    }

    public void ChangeGun2()
    {
        GunController.Ins.ChangeGun(2);
        IdGun = 2;
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        // Every trigger goes through both handlers, and each one filters by tag or name on its
        // own.
        EatItemBull(coll);
        EatItemSupport(coll);
    }


    public void EatItemBull(Collider2D coll)
    {
        if (coll.gameObject.tag == "ItemBullet")
        {
            EffectController.Ins.EatItem.Spawn(transform.position, transform.rotation);
            // Item IDs 0 to 2 upgrade the gun if it is already held and otherwise switch to it; ID
            // 3 always upgrades. For example, holding gun 1 and picking up ID 2 switches to gun 2.
            if (coll.GetComponent<ItemBullet>().ID == 0)
            {
                if (IdGun == 0)
                {
                    GunController.Ins.ChangeLeverGun();
                }
                else
                {
                    ChangeGun0();
                }
            }
            else if (coll.GetComponent<ItemBullet>().ID == 1)
            {
                if (IdGun == 1)
                {
                    GunController.Ins.ChangeLeverGun();
                }
                else
                {
                    ChangeGun1();
                }
            }
            else if (coll.GetComponent<ItemBullet>().ID == 2)
            {
                if (IdGun == 2)
                {
                    GunController.Ins.ChangeLeverGun();
                }
                else
                {
                    ChangeGun2();
                }

            }
            else if (coll.GetComponent<ItemBullet>().ID == 3)
            {
                GunController.Ins.ChangeLeverGun();
            }
            // The item is destroyed whatever its ID, including IDs that match no branch.
            Destroy(coll.gameObject);
        }
    }
    public void EatItemSupport(Collider2D coll)
    {
        // Pickups are ignored once the win popup is showing, and they are left in place.
        if (GamePlayController.Instance.isShowWin == false)
        {
            if (coll.gameObject.name.Contains("TangRocket"))
            {
                coll.gameObject.Recycle();
            }
            if (coll.gameObject.tag == "MangBaove")
            {
                coll.gameObject.Recycle();
            }

            if (coll.gameObject.tag == "StarDiem")
            {
                SoundController.Instance.PlaySoundEffect(Sounds.star);
                // Each star adds 20 to ScorePlayer before the score display is refreshed and the
                // star is recycled.
                ScorePlayer += 20;
                healthBar.Instance.ShowDiem();
                coll.gameObject.Recycle();
            }
        }
    }

    public void Die()
    {
       
    }
    

}
