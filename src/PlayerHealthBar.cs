using UnityEngine;

public class PlayerHealthBar : MonoBehaviour {

    public float cur_health;
    public float max_health = 100f;
    public GameObject healthaBar;
    // Use this for initialization
    void Start () {
        cur_health = max_health;
        // Drains 10 health each second from one second after start, with no floor: 100 reaches 0
        // after 10 seconds.
        InvokeRepeating("PlayHealth", 1, 1);
    }
    void PlayHealth()
    {
        cur_health -= 10;
    }
	// Update is called once per frame
	void Update () {

    }
}
