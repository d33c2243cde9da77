/*
 * Shows a result text object and plays a matching sound for each result state. Objects are only
 * switched on here, never off.
 */
using UnityEngine;
using System.Collections.Generic;

public class TextManager : MonoBehaviour {

    public GameAudio gameAudio;
    public List<GameObject> textureList = new List<GameObject>();

    public void PlayTextAnimation(TextureState t)
    {
        // textureList must follow this index order, and states not listed do nothing. Excellent
        // and Perfect share GlassHit, Good and GreatShot share Great, and BallLost and Missed
        // share the BallLost sound.
        switch (t)
        {
            case TextureState.BallLost:
                textureList[0].SetActive(true);
                gameAudio.PlaySound(SoundType.BallLost);
                break;
            case TextureState.Excellent:
                textureList[1].SetActive(true);
                gameAudio.PlaySound(SoundType.GlassHit);
                break;
            case TextureState.Good:
                textureList[2].SetActive(true);
                gameAudio.PlaySound(SoundType.Great);
                break;
            case TextureState.GreatShot:
                textureList[3].SetActive(true);
                gameAudio.PlaySound(SoundType.Great);
                break;
            case TextureState.NotBad:
                textureList[4].SetActive(true);
                gameAudio.PlaySound(SoundType.NotBad);
                break;
            case TextureState.Perfect:
                textureList[5].SetActive(true);
                gameAudio.PlaySound(SoundType.GlassHit);
                break;
            case TextureState.Missed:
                textureList[6].SetActive(true);
                gameAudio.PlaySound(SoundType.BallLost);
                break;
        }
    }
}
