using UnityEngine;

/// <summary>
/// Has no behaviour of its own, since Start is empty.
/// </summary>
public class ShieldCs : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
}
