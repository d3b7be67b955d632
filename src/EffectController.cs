/*
 * Holds effect prefabs behind a static Ins set in Awake, which other scripts spawn from.
 */
using UnityEngine;

public class EffectController : MonoBehaviour
{
    public static EffectController Ins;
    public GameObject Triettieudan;
    public GameObject EatItem;
    public GameObject Hoimau;
    void Awake()
    {
        Ins = this;
    }
   
}
