/*
 * One level button on the map. Start hooks up the click, then, if the button's 1-based sibling
 * position is unlocked, shows stars from the saved "ScoreLevel<n>" value: 1000 or more shows
 * star3, 300 to 999 star2, and 100 to 299 star1. A click reads the level number from the
 * GameObject's name and, if it is not above MaxLevel, saves it as "levelgame", sets "statusDan" to
 * 1 and loads the gameplay scene.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using System;

public class levelitem : MonoBehaviour
{
    public static GameObject Ins;
    public GameObject star1;
    public GameObject star2;
    public GameObject star3;
    public GameObject box;
    private int MaxLevel;

    public int num;

    void Awake()
    {
    }

    void Start()
    {
        this.GetComponent<Button>().onClick.AddListener(itemlevelclick);
        num = LevelControler.index;
        // With no saved key this gives 0, so no stars are shown.
        MaxLevel = PlayerPrefs.GetInt("MaxLevel");
        int level = transform.GetSiblingIndex() + 1;
        if (level <= MaxLevel)
        {
            int scoreLevel = PlayerPrefs.GetInt("ScoreLevel" + level.ToString());

            // For example, a score of 450 turns star2 on and star1 off; below 100 nothing changes.
            if (scoreLevel >= 1000)
            {
                star3.SetActive(true);
            }
            else if (scoreLevel >= 300 && scoreLevel < 1000)
            {
                star2.SetActive(true);
                star1.SetActive(false);
            }
            else if (scoreLevel >= 100 && scoreLevel < 300)
            {
                star1.SetActive(true);
                star2.SetActive(false);
            }
        }
    }

    private void itemlevelclick()
    {

        print("click");
        MaxLevel = PlayerPrefs.GetInt("MaxLevel", 1);
        // The name must be numeric, as LevelControler sets it; a non-numeric name makes
        // Convert.ToInt32 throw FormatException.
        if (Convert.ToInt32(name) <= MaxLevel)
        {
            Time.timeScale = 1;
            ManagerSound.Ins.PlaySoundButton();
            PlayerPrefs.SetInt("statusDan", 1);
            PlayerPrefs.SetInt("levelgame", Convert.ToInt32(name));
            SceneManager.LoadScene("Lever1");
        }


    }
}
