using UnityEngine;
using UnityEngine.UI;

public class PopUpCs : MonoBehaviour {

    public bool paused = false;   
    // Use this for initialization
    void Start () {
        paused = false;
    }

    // Update is called once per frame
    void Update () {
		
	}

    public void PauseScreen()
    {
        // Each call flips the state. Pausing sets timeScale 0, and unpausing restores 1.
        paused = !paused;
        if (paused)
        {
            Time.timeScale = 0;
        }
        else if (!paused)
        {
            Time.timeScale = 1;
        }
    }
}
