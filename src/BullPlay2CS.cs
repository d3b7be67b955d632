/*
 * A spinning player bullet that rises at a fixed 5 units per second, keeps any sideways speed,
 * spins faster with Lv, and on contact switches off enemy bullets tagged DanEnemy, leaving an
 * effect.
 */
using UnityEngine;

public class BullPlay2CS : Bullet_Player
{
    public int Lv;
    private Rigidbody2D rigd;
    private float _maxY;
    void OnEnable()
    {
        _trans = transform;
        rigd = GetComponent<Rigidbody2D>();
        _maxY = Camera.main.orthographicSize;
    }
    void Update()
    {
        if (transform.position.y > _maxY)
        {
            ObjectPoolExtensions.Recycle(gameObject);
        }
    rigd.velocity = new Vector2(rigd.velocity.x ,5);
        // Lv 0 spins at 600 degrees per second and Lv 1 at 800; every other value, negatives
        // included, gets 1000.
        if (Lv == 0)
        {
            rigd.angularVelocity = 600;
        }
        else if (Lv == 1)
        {
            rigd.angularVelocity = 800;
        }
        else
        {
            rigd.angularVelocity =1000;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "DanEnemy")
        {
            ObjectPoolExtensions.Spawn(EffectController.Ins.Triettieudan, other.transform.position, other.transform.rotation);
            other.gameObject.SetActive(false);
        }
    }
}
