using UnityEngine;

/// <summary>
/// Base of the player's bullets and lasers. scoreDan is the damage of a hit; while it touches an
/// enemy it also hurts it once a frame, which is how a laser does its damage.
/// </summary>
public class Bullet_Player : MonoBehaviour
{
    public int scoreDan;
    public float speed;
    protected Transform _trans;

    void OnTriggerStay2D(Collider2D other)
    {
        EnemyCs enemy = other.GetComponent<EnemyCs>();
        if (enemy != null)
        {
            enemy.giveDamage(scoreDan);
        }
    }
}
