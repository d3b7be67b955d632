using UnityEngine;

public class laserGreenShot : MonoBehaviour
{
    // OnEnable runs again each time the pool spawns the shot
    void OnEnable()
    {
        // Returns to the pool 0.3 s after each spawn.
        Invoke("Destroyobj", 0.3f);

    }

    void Destroyobj()
    {
        gameObject.Recycle();
    }
}
