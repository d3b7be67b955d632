using UnityEngine;

/// <summary>
/// Relies entirely on Bullet_Player; its own Start and Update do nothing.
/// </summary>
public class BullPlay3Cs : Bullet_Player
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
