/*
 * Returns StarDiem objects to the pool when they leave this trigger area.
 */
using UnityEngine;

public class CleanOverScreen : MonoBehaviour
{
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "StarDiem")
        {
            ObjectPoolExtensions.Recycle(other);
        }
    }
}
