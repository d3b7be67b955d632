/*
 * Pairs an enemy GameObject reference with an integer id, set in the inspector.
 */
using UnityEngine;

public class RandomPath : MonoBehaviour
{
    public GameObject enemy;
    public int IdEnemy; 
}
