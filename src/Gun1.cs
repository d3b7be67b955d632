/*
 * Gun_PlayerCs holds the bullet level that indexes Bullet, kept between 0 and 2. Gun1 fires a
 * three-way spread of that bullet on a repeating timer while it is enabled, and every level change
 * restarts the timer so the new bullet is used at once.
 */
using System.Collections.Generic;
using UnityEngine;

public class Gun_PlayerCs : MonoBehaviour
{
    public List<GameObject> Bullet;
    /// <summary>
    /// Index into Bullet; LeverUp and LeverDown keep it in 0..2, so Bullet needs three entries.
    /// </summary>
    public int LvBull;
    public float frequency;
    public float fireRate = 0.5f;

    void Awake()
    {

    }
    public virtual void LeverDown()
    {
        if (LvBull > 0)
        {
            LvBull--;
        }
    }
    public virtual void LeverUp()
    {
        if (LvBull < 2)
        {
            LvBull++;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
public class Gun1 : Gun_PlayerCs
{
    void OnEnable()
    {
        // The first volley fires immediately, then one every frequency seconds.
        InvokeRepeating("SpawnBullet", 0, frequency);
    }

    void SpawnBullet()
    {
        // The side shots sit 0.2 units out and are turned -20 and +20 degrees about z; the middle
        // shot keeps the gun's rotation.
        Bullet[LvBull].Spawn(transform.position + new Vector3(0.2f, 0, 0), Quaternion.Euler(new Vector3(0, 0, -20)));

        Bullet[LvBull].Spawn(transform.position, transform.rotation);

        Bullet[LvBull].Spawn(transform.position - new Vector3(0.2f, 0, 0), Quaternion.Euler(new Vector3(0, 0, 20)));

    }

    public override void LeverUp()
    {
        base.LeverUp();
        // CancelInvoke stops every pending invoke on this component, and the restart fires at once
        // even when the level was already at its limit.
        CancelInvoke();
        InvokeRepeating("SpawnBullet", 0, frequency);
    }

    public override void LeverDown()
    {
        base.LeverDown();
        CancelInvoke();
        InvokeRepeating("SpawnBullet", 0, frequency);
    }

    void OnDisable()
    {
        CancelInvoke();
    }



}
