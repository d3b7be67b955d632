/*
 * Names each child of this transform as a level button numbered from 1 in sibling order and
 * chooses its sprite from the highest unlocked level saved under "MaxLevel" (default 1). Levels
 * above it get the lock sprite. Unlocked levels get the boss sprite at 5 and 10 and the open
 * sprite otherwise, except the level equal to "levelgame", which keeps its sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelControler : MonoBehaviour
{
    /// <summary>
    /// Static so levelitem can read it; when SetNameLevel ends it holds the child count plus one.
    /// </summary>
    public static int index = 1;

    public Sprite lvOn;
    public Sprite lvPlay;
    public Sprite lvLock;
    public Sprite lvBoss;

    void Awake()
    {
    }

    void Start()
    {
        SetNameLevel();
    }

    void SetNameLevel()
    {
        index = 1;
        foreach (Transform tfChild in transform)
        {

            tfChild.name = index.ToString();
            // Each child must have at least five children, the fifth of which carries the Text
            // label.
            tfChild.GetChild(4).GetComponent<Text>().text = index.ToString();
            // Example: with MaxLevel 3 and six children, buttons 1 to 3 are unlocked and buttons 4
            // to 6 are locked.
            if (index > PlayerPrefs.GetInt("MaxLevel", 1))
            {
                tfChild.GetComponent<Image>().sprite = lvLock;
                tfChild.GetComponent<Image>().SetNativeSize();
            }
            else if (index <= PlayerPrefs.GetInt("MaxLevel", 1))
            {
                if (index == PlayerPrefs.GetInt("levelgame"))
                {
                }
                else
                {
                    if (index == 5 || index == 10)
                    {
                        tfChild.GetComponent<Image>().sprite = lvBoss;
                    }
                    else
                    {
                        tfChild.GetComponent<Image>().sprite = lvOn;
                    }
                    tfChild.GetComponent<Image>().SetNativeSize();
                }

            }

            index++;

        }
    }
}
