/*
 * A pooled player bullet that moves along its own up axis each frame and is recycled once its y
 * exceeds the main camera's orthographicSize.
 */
using UnityEngine;

public class BullPlay1Cs : Bullet_Player
{
    private float _maxY;
    void OnEnable()
    {
        _trans = transform;
        _maxY = Camera.main.orthographicSize;
    }
    void Update()
    {
     _trans.Translate(Vector2.up * speed *Time.deltaTime);
     if (transform.position.y > _maxY && gameObject.activeSelf)
        {
            ObjectPoolExtensions.Recycle(gameObject);
        }
    }
   
}
