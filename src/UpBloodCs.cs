/*
 * A pooled pickup that, on touching an object tagged "Eat", plays a heal effect, adds 20 health,
 * refreshes the bar as a fraction of max health and recycles itself. It also recycles once it
 * falls below the camera's lower edge.
 */
using UnityEngine;

public class UpBloodCs : MonoBehaviour
{
    private float _maxY;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Eat")
        {
            EffectController.Ins.Hoimau.Spawn(other.transform.position, other.transform.rotation);
            GamePlayController.Instance.cur_Health += 20f;
            healthBar.Instance.calhealth = GamePlayController.Instance.cur_Health / healthBar.Instance.max_Health;
            healthBar.Instance.setHealthBar(healthBar.Instance.calhealth);
            gameObject.Recycle();
        }
    }

    private void OnEnable()
    {
        _maxY = Camera.main.orthographicSize;
        transform.SetParent(GamePlayController.Instance.Trans);
    }

    void Update()
    {
        if (transform.position.y < -_maxY && gameObject.activeSelf)
        {
            gameObject.Recycle();
        }
    }
}
