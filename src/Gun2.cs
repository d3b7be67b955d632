/*
 * Fires one bullet of the current level from the gun's position on a repeating timer while it is
 * enabled.
 */
using UnityEngine;

public class Gun2 : Gun_PlayerCs
{
    void OnEnable()
    {
        InvokeRepeating("SpawnBullet", 0, frequency);
    }

    void SpawnBullet()
    {
        Bullet[LvBull].Spawn(transform.position, transform.rotation);
    }
    public override void LeverUp()
    {
        base.LeverUp();
        CancelInvoke();
        // After a level change the next shot waits 0.5 s, unlike the immediate first shot on
        // enable.
        InvokeRepeating("SpawnBullet", 0.5f, frequency);
    }

    public override void LeverDown()
    {
        base.LeverDown();
        CancelInvoke();
        InvokeRepeating("SpawnBullet", 0.5f, frequency);
    }

    void OnDisable()
    {
        CancelInvoke();
    }
}
