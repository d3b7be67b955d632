/*
 * Main menu controller. Start sets the sound button sprite from the global AudioListener volume
 * and attaches the rate and sound listeners; the other Action methods are public for wiring in the
 * scene. Play and the second mode each store an "EL" flag (0 or 1) in PlayerPrefs before loading
 * their scene, recording which button was used. Every frame it spins RotateStart and sends Escape
 * to ActionBtnQuitClick, which only plays the click sound.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class HomeButton : MonoBehaviour
{
    public Button BtnRate;
    public Button BtnSound;

    public GameObject PopupExit;
    /// <summary>
    /// True while sound is muted; it mirrors AudioListener.volume being 0 and is flipped by
    /// ActionBtnSoundClick.
    /// </summary>
    private bool isVolum;
    public Sprite soundOn;
    public Sprite soundOff;

    public GameObject Amthanh;
    public GameObject RotateStart;
    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 1;
        // Only volumes of exactly 1 and 0 are matched; any other value keeps the default sprite
        // and leaves isVolum false, so the first toggle mutes.
        if (AudioListener.volume == 1)
        {
            BtnSound.GetComponent<Image>().sprite = soundOn;
        }
        else if (AudioListener.volume == 0)
        {
            isVolum = true;
            BtnSound.GetComponent<Image>().sprite = soundOff;
        }
        BtnRate.onClick.AddListener(ActionBtnRateClick);

        BtnSound.onClick.AddListener(ActionBtnSoundClick);
    }
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ActionBtnQuitClick();
        }
        // Turns -100 degrees per second around Z, independent of frame rate through deltaTime.
        RotateStart.transform.Rotate(0, 0, -Time.deltaTime * 100);
    }
    public void ActionBtnPlayClick()
    {
        PlayerPrefs.SetInt("EL", 0);
        ManagerSound.Ins.PlaySoundButton();
        SceneManager.LoadScene("MapLevel");
    }

    public void ActionBtnELClick()
    {
        PlayerPrefs.SetInt("EL", 1);
        ManagerSound.Ins.PlaySoundButton();
        SceneManager.LoadScene("Lever1");
    }

    public void ActionBtnRateClick()
    {
        ManagerSound.Ins.PlaySoundButton();
        // Opens the store page for this app's own package identifier through the market URI
        // scheme.
        Application.OpenURL("market://details?id=" + Application.identifier);
    }
    public void ActionBtnSoundClick()
    {
        ManagerSound.Ins.PlaySoundButton();
        if (isVolum == false)
        {
            isVolum = true;
            // AudioListener pause and volume are static, so the muted state carries across scenes
            // and Start can read it back from volume.
            AudioListener.pause = true;
            AudioListener.volume = 0;
            BtnSound.GetComponent<Image>().sprite = soundOff;

        }
        else
        {
            isVolum = false;
            AudioListener.pause = false;
            AudioListener.volume = 1;
            BtnSound.GetComponent<Image>().sprite = soundOn;


        }
    }
    public void ActionBtnQuitClick()
    {
        ManagerSound.Ins.PlaySoundButton();
    }

    public void ActionBtnSettingClick()
    {
        Amthanh.SetActive(true);
    }

    public void ActionBtnExitClick()
    {
        Amthanh.SetActive(false);
    }
}
