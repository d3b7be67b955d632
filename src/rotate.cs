using UnityEngine;

public class rotate : MonoBehaviour
{
    private int speed = 10;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Turns counterclockwise at 10 degrees per second, independent of frame rate.
        transform.Rotate(0, 0, speed * Time.deltaTime);
    }
}
