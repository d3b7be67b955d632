// Stand-in for Uni Bullet Hell's UbhShotCtrl: StartShotRoutine fires its bullet prefab once, through the
// pool, at the controller's place; nothing is left running for StopShotRoutine to stop.
using UnityEngine;

public class UbhShotCtrl : MonoBehaviour
{
    public GameObject bulletPrefab;

    public void StartShotRoutine()
    {
        bulletPrefab.Spawn(transform.position, transform.rotation);
    }

    public void StopShotRoutine()
    {
    }
}
