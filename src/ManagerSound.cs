/*
 * Static access point for the button click: PlaySoundButton plays the AudioSource found on
 * SoundBtn.
 */
using UnityEngine;

public class ManagerSound : MonoBehaviour
{
    public GameObject SoundBtn;
    public static ManagerSound Ins;
    private void Awake()
    {
        Ins = this;
    }

    public void PlaySoundButton()
    {
        SoundBtn.GetComponent<AudioSource>().Play();
    }
}
