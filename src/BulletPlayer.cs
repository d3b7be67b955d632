/*
 * Fires the player's shots on a fixed 0.2 s timer that exists only while this component is
 * enabled. Each tick uses PlayerCs.Ins.id to pick the prefab from bullet_player and
 * PlayerCs.Ins.status to choose how many bullets to fire and how they spread, then spawns them
 * through the object pool. Firing pauses whenever GamePlayController reports the win screen.
 */
using System.Collections.Generic;
using UnityEngine;

public class BulletPlayer : MonoBehaviour
{
    /// <summary>
    /// Indexed by PlayerCs.Ins.id, so it needs an entry for every id the player can have; an id
    /// past the end of the list throws in SpawnDan.
    /// </summary>
    public List<GameObject> bullet_player;
    private int IDBull;
    public float fireRate = 0.5f;

  void OnEnable()
  {
    // Fires at once and then every 0.2 s; OnDisable cancels the timer, so enabling again does not
    // stack a second one.
    InvokeRepeating("SpawnDan",0,0.2f);
  }
  void OnDisable()
  {
    CancelInvoke("SpawnDan");
  }

    void SpawnDan()
    {
      // While isShowWin is true, each tick returns without spawning, but the timer keeps running.
      if(!GamePlayController.Instance.isShowWin){
          IDBull = PlayerCs.Ins.id;
        // Status 1 or below, including 0 and negatives, gives one bullet straight from the muzzle.
        if (PlayerCs.Ins.status <= 1)
            {               
                ObjectPoolExtensions.Spawn(bullet_player[IDBull], transform.position, transform.rotation);
            }
            else if(PlayerCs.Ins.status == 2)
            {
            // Subtracting (0.2,0,0) places a bullet 0.2 to the left and subtracting (-0.2,0,0)
            // places one 0.2 to the right. All three ids get the same pair here, and from status 2
            // up an id other than 0, 1 or 2 spawns nothing.
            if (IDBull == 1)
            {
                    ObjectPoolExtensions.Spawn(bullet_player[IDBull], transform.position - new Vector3(0.2f,0,0), transform.rotation);

                    ObjectPoolExtensions.Spawn(bullet_player[IDBull], transform.position - new Vector3(-0.2f, 0, 0), transform.rotation);
                   
            }
            else if (IDBull == 2)
            {
                    ObjectPoolExtensions.Spawn(bullet_player[IDBull], transform.position - new Vector3(0.2f,0,0), transform.rotation);
                    ObjectPoolExtensions.Spawn(bullet_player[IDBull], transform.position - new Vector3(-0.2f,0,0), transform.rotation);
            }
            else if (IDBull == 0)
            {
                    ObjectPoolExtensions.Spawn(bullet_player[IDBull], transform.position - new Vector3(0.2f,0,0), transform.rotation);
                    ObjectPoolExtensions.Spawn(bullet_player[IDBull], transform.position - new Vector3(-0.2f,0,0), transform.rotation);
            }
            }
            else if(PlayerCs.Ins.status== 3)
            {
            if (IDBull == 1)
            {
                    // The side bullets turn the shooter's position vector up to 3 radians toward
                    // (0.2,1,1) or (-0.2,1,1); that limit nearly always reaches the target, so the
                    // heading comes from the target and not from where the player is. The middle
                    // bullet keeps the muzzle rotation.
                    ObjectPoolExtensions.Spawn(bullet_player[IDBull], transform.position - new Vector3(0.2f,0,0), Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(0.2f, 1, 1), 3, 0)));
                    ObjectPoolExtensions.Spawn(bullet_player[IDBull], transform.position, transform.rotation);
                    ObjectPoolExtensions.Spawn(bullet_player[IDBull], transform.position - new Vector3(-0.2f,0,0), Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(-0.2f, 1, 1), 3, 0)));
            }
            else if (IDBull == 2)
            {
                    ObjectPoolExtensions.Spawn(bullet_player[IDBull], transform.position - new Vector3(0.2f,0,0), transform.rotation);
                    // Subtracting (0,-0.3,0) raises the middle bullet 0.3 above the side pair.
                    ObjectPoolExtensions.Spawn(bullet_player[IDBull], transform.position - new Vector3(0,-0.3f,0), transform.rotation);
                    ObjectPoolExtensions.Spawn(bullet_player[IDBull], transform.position - new Vector3(-0.2f,0,0), transform.rotation);
            }
            else if (IDBull == 0)
            {
                    // Id 0 allows only 1.5 radians of turn, so when the player's position vector
                    // points far from (±0.4,1,1) the heading stops partway and depends on where
                    // the player is.
                    ObjectPoolExtensions.Spawn(bullet_player[IDBull], transform.position - new Vector3(0.2f,0,0), Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(0.4f, 1, 1), 1.5f, 0)));
                    ObjectPoolExtensions.Spawn(bullet_player[IDBull], transform.position, transform.rotation);
                    ObjectPoolExtensions.Spawn(bullet_player[IDBull], transform.position - new Vector3(-0.2f,0,0), Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(-0.4f, 1, 1), 1.5f, 0)));
            }
            }
                else if(PlayerCs.Ins.status >= 4)
            {
            if (IDBull == 1)
            {
                    // Four bullets: the inner two at ±0.1 keep the muzzle rotation, and the outer
                    // two at ±0.2 are angled toward (±0.3,1,1).
                    ObjectPoolExtensions.Spawn(bullet_player[IDBull], transform.position - new Vector3(0.2f,0,0), Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(0.3f, 1, 1), 3, 0)));
                    ObjectPoolExtensions.Spawn(bullet_player[IDBull], transform.position - new Vector3(0.1f,0,0), transform.rotation);

                    ObjectPoolExtensions.Spawn(bullet_player[IDBull], transform.position - new Vector3(-0.1f, 0, 0), transform.rotation);
                    ObjectPoolExtensions.Spawn(bullet_player[IDBull], transform.position - new Vector3(-0.2f,0,0), Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(-0.3f, 1, 1), 3, 0)));
            }
            else if (IDBull == 2)
            {
                    // The outer pair sits at ±0.3, level with the muzzle; the inner pair sits at
                    // ±0.08 and 0.3 higher. None of the four is rotated.
                    ObjectPoolExtensions.Spawn(bullet_player[IDBull], transform.position - new Vector3(0.3f,0,0), transform.rotation);
                    ObjectPoolExtensions.Spawn(bullet_player[IDBull], transform.position - new Vector3(0.08f,-0.3f,0), transform.rotation);
                    ObjectPoolExtensions.Spawn(bullet_player[IDBull], transform.position - new Vector3(-0.08f,-0.3f,0), transform.rotation);
                    ObjectPoolExtensions.Spawn(bullet_player[IDBull], transform.position - new Vector3(-0.3f,0,0), transform.rotation);
            }
            else if (IDBull == 0)
            {
                    // The outer pair turns up to 1.5 radians toward (±0.4,1,1) and the inner pair
                    // up to 2 radians toward (±0.2,1,1).
                    ObjectPoolExtensions.Spawn(bullet_player[IDBull], transform.position - new Vector3(0.2f,0,0), Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(0.4f,1,1), 1.5f, 0)));
                    ObjectPoolExtensions.Spawn(bullet_player[IDBull], transform.position - new Vector3(0.1f,0,0), Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(0.2f,1,1), 2f, 0)));

                    ObjectPoolExtensions.Spawn(bullet_player[IDBull], transform.position - new Vector3(-0.1f,0,0), Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(-0.2f,1,1), 2f, 0)));
                    ObjectPoolExtensions.Spawn(bullet_player[IDBull], transform.position - new Vector3(-0.2f,0,0), Quaternion.LookRotation(Vector3.RotateTowards(transform.position, new Vector3(-0.4f,1,1), 1.5f, 0)));
            }
            }
      }
    }
}
