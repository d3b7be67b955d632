using UnityEngine;

public class DanControler : MonoBehaviour
{
    public static DanControler Instance;
    // The damage of a player bullet that hits the boss.
    public int scoreDan;

    void Awake()
    {
        Instance = this;
    }
}
