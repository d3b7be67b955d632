/*
 * Holds the player's three gun objects and is reached through the static Ins. ChangeGun activates
 * one gun by index, and the two level methods pass LeverUp or LeverDown to whichever guns are
 * active; each gun keeps its own bullet level.
 */
using System.Collections.Generic;
using UnityEngine;

public class GunController : MonoBehaviour
{
    public static GunController Ins;
    public List<GameObject> Gun_player;
    public int LvBull1, LvBull2, LvBull3;
    void Awake()
    {
        Ins = this;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ChangeLeverGun()
    {
        for (int i = 0; i < 3; i++)
        {
            if (Gun_player[i].activeSelf)
            {
                // GetComponent finds the Gun1, Gun2 or Gun3 script through its base type, so that
                // gun's override runs.
                Gun_player[i].GetComponent<Gun_PlayerCs>().LeverUp();
            }
            else
            {
                // A gun that is already inactive is set inactive again, which changes nothing.
                Gun_player[i].SetActive(false);
                
            }
        }
    }

    public void ChangeLeverGunDown()
    {
        for (int i = 0; i < 3; i++)
        {
            if (Gun_player[i].activeSelf)
            {
                Gun_player[i].GetComponent<Gun_PlayerCs>().LeverDown();
            }
            else
            {
                Gun_player[i].SetActive(false);
            }
        }
    }

    public void ChangeGun(int GunID)
    {
        for (int i = 0; i < 3; i++)
        {
            // A GunID outside 0..2 turns all three guns off; Gun_player needs three entries.
            if(i==GunID)
            {
                Gun_player[i].SetActive(true);
            }
            else
            {
                Gun_player[i].SetActive(false);
            }
        }
    }

   
}
