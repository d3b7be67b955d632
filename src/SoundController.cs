/*
 * Central sound-effect player, reached through the static Instance. PlaySoundEffect maps a Sounds
 * value to its clip and passes it to Play. Play reuses the first idle AudioSource in Sources;
 * otherwise it adds a new AudioSource to this GameObject and keeps it in the pool, so the pool
 * grows to the largest number of overlapping effects. Values not listed in the switch play
 * nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundController : MonoBehaviour
{
    public static SoundController Instance;

    public List<AudioSource> Sources;

    public AudioSource Backgound;


    public AudioClip Danplayer;
    public AudioClip Danenemy;
    public AudioClip enemydie;
    public AudioClip Ready;
    public AudioClip star;
    public AudioClip button;
    public AudioClip ulti;
    public AudioClip eat;
    public AudioClip playerdie;

    // Use this for initialization
    void Awake()
    {
        Instance = this;


    }

    public void PlaySoundEffect(Sounds sound)
    {
        switch (sound)
        {

            case Sounds.Danplayer:
                Play(Danplayer);
                break;
            case Sounds.Danenemy:
                Play(Danenemy);
                break;
            case Sounds.enemydie:
                Play(enemydie);
                break;
            case Sounds.playerdie:
                Play(playerdie);
                break;
            case Sounds.star:
                Play(star);
                break;
            case Sounds.Ready:
                Play(Ready);
                break;
            case Sounds.button:
                Play(button);
                break;
            case Sounds.ulti:
                Play(ulti);
                break;
            case Sounds.eat:
                Play(eat);
                break;
        }
    }

    void Play(AudioClip clip)
    {
        //check nguồn có sẵn ko
        foreach (var source in Sources)
        {
            //kiểm tra xem nguồn rảnh?
            if (source.isPlaying == false)
            {
                source.clip = clip;
                //phát
                source.Play();
                // Returning after the first idle source means each call starts exactly one sound.
                return;
            }
        }

        var newSource = this.gameObject.AddComponent<AudioSource>();
                newSource.clip = clip;
                //phát
               newSource.Play();
        // The new source joins the pool so later calls can reuse it once it finishes playing.
        Sources.Add(newSource);


    }
}
