/*
 * Plays background music on Start and game sounds on demand through two AudioSources: one for
 * music and one shared by all effects. Each PlaySound call swaps the effect clip and restarts it,
 * so a new sound cuts off any effect still playing.
 */
using UnityEngine;

public class GameAudio : MonoBehaviour
{
    public AudioSource gameBgMusicAudioSource;
    public AudioSource gameAudioSource;

    public AudioClip gameBgMusicAudioClip;
    public AudioClip kickAudio;
    public AudioClip glassHitAudio;
    public AudioClip greatAudio;
    public AudioClip notBadAudio;
    public AudioClip ballLostAudio;
    public AudioClip targetCompleteAudio;

    void Start()
    {
        PlayBgMusic();
    }

    void PlayBgMusic()
    {
        // If no clip is assigned, the music source stays silent.
        if (gameBgMusicAudioClip)
        {
            gameBgMusicAudioSource.clip = gameBgMusicAudioClip;
            gameBgMusicAudioSource.Play();
        }
    }

    public void PlaySound(SoundType soundType)
    {
        switch (soundType)
        {
            case SoundType.Kick:
                gameAudioSource.clip = kickAudio;
                break;
            case SoundType.GlassHit:
                gameAudioSource.clip = glassHitAudio;
                break;
            case SoundType.Great:
                gameAudioSource.clip = greatAudio;
                break;
            // NotBad shares its body with default, so any unlisted SoundType plays notBadAudio.
            case SoundType.NotBad:
            default:
                gameAudioSource.clip = notBadAudio;
                break;
            case SoundType.BallLost:
                gameAudioSource.clip = ballLostAudio;
                break;
            case SoundType.TargetComplete:
                gameAudioSource.clip = targetCompleteAudio;
                break;
        }

        gameAudioSource.Play();
    }

    public void Stop()
    {
        // Pauses only the effects source; the music keeps playing.
        gameAudioSource.Pause();
    }
}
