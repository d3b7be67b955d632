/*
 * Fires bursts of six pooled rockets, first 0.5 s after enabling and then every 0.8 s, and stops
 * when disabled. Each rocket spawns at this object and is tweened with DOTween over 0.5 s to one
 * of six fixed offsets: three to the right and their mirror images to the left.
 */
using UnityEngine;
using DG.Tweening;
public class DanRocket : MonoBehaviour
{
    public GameObject rocket;
  private void InstanceRocket()
  {    
    // Each target is computed from this object's position at spawn time, so the tween does not
    // follow this object afterwards.
    ObjectPoolExtensions.Spawn(rocket, transform.position, transform.rotation).transform.DOMove(transform.position + new Vector3(0.2f, -0.4f), 0.5f, false);
    ObjectPoolExtensions.Spawn(rocket, transform.position, transform.rotation).transform.DOMove(transform.position + new Vector3(0.6f, -0.4f), 0.5f, false);
    ObjectPoolExtensions.Spawn(rocket, transform.position, transform.rotation).transform.DOMove(transform.position + new Vector3(0.4f, -0.1f), 0.5f, false);

    ObjectPoolExtensions.Spawn(rocket, transform.position, transform.rotation).transform.DOMove(transform.position + new Vector3(-0.2f, -0.4f), 0.5f, false);
    ObjectPoolExtensions.Spawn(rocket, transform.position, transform.rotation).transform.DOMove(transform.position + new Vector3(-0.6f, -0.4f), 0.5f, false);
    ObjectPoolExtensions.Spawn(rocket, transform.position, transform.rotation).transform.DOMove(transform.position + new Vector3(-0.4f, -0.1f), 0.5f, false);
  }

  void OnEnable()
  {
    InvokeRepeating("InstanceRocket",0.5f,0.8f);
  }
  void OnDisable()
  {
    CancelInvoke("InstanceRocket");
  }
   
}
