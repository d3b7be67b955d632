/*
 * Loads a comma-separated list of integers from the "upgrade" text resource into listMoney during
 * Awake. Start then resets the time scale, reads the saved "index" preference and wires the back
 * button. Both the back button and the Escape key return to the main menu scene, and the button
 * also plays the click sound.
 */
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using System;
public class ControlMapLevelBtnCs : MonoBehaviour
{
    public Button BtnBack;
    private int MaxMoney;
    public int giatri, index;
    public float pow;
    public List<int> listMoney;
    public int scoredan;

    void Awake()
    {
        CreatLevelUp();
       
    }
    void Start()
    {
        // Time.timeScale is global and persists across scene loads, so it is reset here in case
        // Pause left it at 0.
        Time.timeScale = 1;
       
        index = PlayerPrefs.GetInt("index");
       
        BtnBack.onClick.AddListener(ActionBtnBackClick);
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Main Menu");
        }
    }
    public void ActionBtnBackClick()
    {
        ManagerSound.Ins.PlaySoundButton();
        SceneManager.LoadScene("Main Menu");
    }

    public void CreatLevelUp()
    {
        listMoney = new List<int>();
        TextAsset fFile = Resources.Load("upgrade") as TextAsset;

        string[] note = fFile.text.Split(',');

        foreach (var i in note)
        {
            // Each token must parse as an int, e.g. "100,250,500" gives [100, 250, 500]; an empty
            // or non-numeric token makes Convert.ToInt32 throw.
            listMoney.Add(Convert.ToInt32(i));
        }
    }
}
