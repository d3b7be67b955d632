/*
 * Each time the object is enabled, it is parented under GamePlayController's transform and pushed
 * upward, so DeleteAllChild clears it before a scene change.
 */
using System;
using UnityEngine;

public class JewellCs : MonoBehaviour
{
    public float speed;
    Rigidbody2D _rigd;
    public Vector3 _Starroi;
    public bool duoi;

    void Awake()
    {
        _rigd = GetComponent<Rigidbody2D>();
    }
    // Start is called before the first frame update
    void Start()
    {
        // Start runs once per instance, so a respawned object keeps its first speed.
        speed = UnityEngine.Random.Range(2f, 3f);
        duoi = false;
    }
    void OnEnable()
    {
        transform.SetParent(GamePlayController.Instance.Trans);
        // The integer Range gives an upward force of 80..99; GamePlayController.Instance must
        // already exist.
        _rigd.AddForce(new Vector2(0, UnityEngine.Random.Range(80, 100)));
    }


}
