/*
 * Plays the menu background clip on Start, but only when one is assigned.
 */
using UnityEngine;

public class MenuAudio : MonoBehaviour
{
    public AudioSource bgMusicAudioSource;
    public AudioClip bgMusicAudioClip;

	void Start ()
    {
        if (bgMusicAudioClip)
        {
            bgMusicAudioSource.clip = bgMusicAudioClip;
            bgMusicAudioSource.Play();
        }
    }	
}
