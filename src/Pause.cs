/*
 * Pause menu for gameplay. Escape or a button calls PauseScreen, which acts only while neither the
 * win nor the game-over popup is showing. It stops the camera shake and player input, shows the
 * "levelgame" number, freezes time and shows a full-screen ad. btnResume undoes this under the
 * same condition.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pause : MonoBehaviour
{
    public GameObject popUpPause;
    public Text ShowLevel;

    /// <summary>
    /// True while the pause popup is open.
    /// </summary>
    public bool checktrue;

    // Start is called before the first frame update
    void Start()
    {
        popUpPause.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PauseScreen();
        }
    }

    public void PauseScreen()
    {
        if (GamePlayController.Instance.isShowGameOver == false && GamePlayController.Instance.isShowWin == false)
        {
            CameraShake.Ins.shake = 0;
            checktrue = true;
            ShowLevel.text = "Level: " + PlayerPrefs.GetInt("levelgame").ToString();
            PlayerCs.Ins.isPlay = false;
            popUpPause.SetActive(true);
            Time.timeScale = 0;

            AdManager.Ins.ShowFull();
        }

    }

    public void btnResume()
    {
        if (GamePlayController.Instance.isShowGameOver == false && GamePlayController.Instance.isShowWin == false)
        {
            SoundController.Instance.PlaySoundEffect(Sounds.button);
            checktrue = false;

            Time.timeScale = 1;
            PlayerCs.Ins.isPlay = true;
            popUpPause.SetActive(false);
        }
    }
}
