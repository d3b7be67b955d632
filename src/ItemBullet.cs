using UnityEngine;

/// <summary>
/// A gun pickup. ID 0 to 2 is the gun it switches to or levels up; 3 levels up the active gun.
/// </summary>
public class ItemBullet : MonoBehaviour
{
    public int ID;
}
