/*
 * Lowers the z rotation by speed degrees every frame, not per second.
 */
using UnityEngine;

public class earthxoay : MonoBehaviour
{
  public float speed;
  void Update()
    {
          transform.localEulerAngles -= new Vector3(0,0,1)*speed;
    }
}
