/*
 * Wraps Unity Ads: it initializes on Start, shows either a rewarded video or a normal ad, and
 * sends each show result to one callback. The type of the last requested ad is kept in a field so
 * the callback can tell the two apart. Only a finished rewarded video raises the static
 * AdFinishEvent that listeners subscribe to.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System;

public class AdManager : MonoBehaviour
{
    private VideoAdType videoAdType;

    public static event Action AdFinishEvent;

    void Awake()
    {
    }

    void Start()
    {
        InitialiseAd();
    }

    void InitialiseAd()
    {
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
    }

    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = AdCallBackHandler };
            // Set before Show so AdCallBackHandler sees this request's type; when the ad is not
            // ready, nothing changes.
            videoAdType = VideoAdType.Rewarded;
            Advertisement.Show("rewardedVideo", options);
        }
    }

    public void ShowAd()
    {
        if (Advertisement.IsReady())
        {
            var options = new ShowOptions { resultCallback = AdCallBackHandler };
            videoAdType = VideoAdType.Normal;
            Advertisement.Show(null, options);
        }
    }

    private void AdCallBackHandler(ShowResult result)
    {
        if (videoAdType == VideoAdType.Rewarded)
        {
            switch (result)
            {
                case ShowResult.Finished:
                    if (AdFinishEvent != null)
                    {
                        AdFinishEvent();
                    }
                    break;
                // Skipped and failed rewarded videos grant nothing, and normal ads never reach
                // this switch.
                case ShowResult.Skipped:
                    break;
                case ShowResult.Failed:
                    break;
            }
        }
    }
}
