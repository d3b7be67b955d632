/*
 * Shows the one of three laser objects that matches the bullet level, instead of spawning bullets.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Gun3 : Gun_PlayerCs
{
    public List<GameObject> Laser;
    public override void LeverUp()
    {
        base.LeverUp();
        for (int i = 0; i < 3; i++)
        {
            // Only the laser at LvBull stays active; Laser needs three entries, and nothing here
            // runs on enable, so the lasers keep their scene state until the first level change.
            if (i == LvBull)
            {
                Laser[i].SetActive(true);
            }
            else
            {
                Laser[i].SetActive(false);
            }
        }
    }
    public override void LeverDown()
    {
        base.LeverDown();
        for (int i = 0; i < 3; i++)
        {
            if (i == LvBull)
            {
                Laser[i].SetActive(true);
            }
            else
            {
                Laser[i].SetActive(false);
            }
        }
    }


}
