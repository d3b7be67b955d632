/*
 * Shield trigger: anything tagged "DanEnemy" that touches it spawns explosion_Dan at the shield's
 * position and is recycled.
 */
using UnityEngine;

public class Protect : MonoBehaviour
{
    public GameObject explosion_Dan;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "DanEnemy")
        {
            Instantiate(explosion_Dan, transform.position, Quaternion.identity);
            other.gameObject.Recycle();
        }
    }
}
