using UnityEngine;

public class laserGreenShot : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Returns to the pool 0.3 s after Start.
        Invoke("Destroyobj", 0.3f);

    }

    void Destroyobj()
    {
        gameObject.Recycle();
    }
}
