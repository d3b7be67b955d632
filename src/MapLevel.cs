/*
 * Back loads the main menu scene, for example when called from a button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class MapLevel : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }
    public void Back()
    {
        SceneManager.LoadScene("Main Menu");
    }
}
