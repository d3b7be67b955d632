/*
 * Drives one button on the level map whose label holds its level number. Start hooks up the click
 * handler and sets the locked and milestone visuals from the saved "MaxLevel". Update moves the
 * "planelv" marker onto the button of the highest unlocked level, and SetStar and LockAll draw the
 * star row. A click on an unlocked level saves it as "levelgame" and loads the play scene, where
 * GamePlayController.Awake reads it back.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class ItemLevelCs : MonoBehaviour
{
    public Text Content;
    public GameObject text;
    public List<Image> Stars;
    public GameObject box;
    public Sprite dong, bac, vang;
    int index;
    int MaxLevel;
    void Awake()
    {

    }
    // Start is called before the first frame update
    void Start()
    {
        // The listener is added in Start, so each button gets one.
        GetComponent<Button>().onClick.AddListener(itemlevelclick);
        List<LevelInfor> lstLevelInfor = ReadWriteFile.ReadList<List<LevelInfor>>("score");

        SetTextLevel();
    }
    void SetTextLevel()
    {
        // The label must be a plain integer, or Convert.ToInt32 throws. Example with MaxLevel 12:
        // label 13 hides the text, label 10 (a multiple of 5 up to 40) hides both text and box,
        // and label 7 changes nothing.
        index = Convert.ToInt32(Content.text);
        // "MaxLevel" defaults to 1, so level 1 is open on a fresh save.
        if (index > PlayerPrefs.GetInt("MaxLevel", 1))
        {
            text.SetActive(false);
        }
        else if (index <= PlayerPrefs.GetInt("MaxLevel", 1))
        {
            if (index == 5 || index == 10 || index == 15 || index == 20 || index == 25 || index == 30 || index == 35 || index == 40)
            {
                text.SetActive(false);
                box.SetActive(false);
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Each frame re-parses the label and searches for "planelv"; the button that matches
        // MaxLevel takes the marker and places it 80 units above its anchor.
        index = Convert.ToInt32(Content.text);
        if (index == PlayerPrefs.GetInt("MaxLevel", 1))
        {
            GameObject Rocket = GameObject.Find("planelv");
            Rocket.transform.SetParent(this.transform);
            Rocket.GetComponent<RectTransform>().anchoredPosition = Vector2.up * 80;
        }

    }

    /// <summary>
    /// numStar is expected to be -1..3. -1 (locked) hides the stars as LockAll does. The first
    /// numStar are lit and the rest unlit. 0 leaves the box unchanged, and above 3 throws.
    /// </summary>
    public void SetStar(int numStar)
    {
        if (numStar < 0)
        {
            LockAll();
            return;
        }
        // Sprites come from LevelController.Instance, which must exist before a star is set.
        for (int i = 0; i < numStar; i++)
        {
            Stars[i].sprite = LevelController.Instance.StarOn;
            Stars[i].gameObject.SetActive(true);
        }
        for (int i = numStar; i < 3; i++)
        {
            Stars[i].sprite = LevelController.Instance.StarOff;
            Stars[i].gameObject.SetActive(true);
        }

        switch (numStar)
        {
            // The box sprite is dong for 1 star, bac for 2 and vang for 3.
            case 1:
                box.SetActive(true);
                box.GetComponent<Image>().sprite = dong;
                break;
            case 2:
                box.SetActive(true);
                box.GetComponent<Image>().sprite = bac;
                break;
            case 3:
                box.SetActive(true);
                box.GetComponent<Image>().sprite = vang;
                break;
        }

    }
    public void LockAll()
    {
        for (int i = 0; i < 3; i++)
        {
            Stars[i].gameObject.SetActive(false);
        }
    }
    void itemlevelclick()
    {
        print("click");
        MaxLevel = PlayerPrefs.GetInt("MaxLevel", 1);
        int a = Convert.ToInt32(Content.text);
        // Clicks on locked levels do nothing.
        if (a <= MaxLevel)
        {
            // timeScale carries across scenes, so it is reset before loading.
            Time.timeScale = 1;
            ManagerSound.Ins.PlaySoundButton();
            // "statusDan" is set to 1 on every level start.
            PlayerPrefs.SetInt("statusDan", 1);
            PlayerPrefs.SetInt("levelgame", a);
            SceneManager.LoadScene("Lever1");
        }
    }
}
