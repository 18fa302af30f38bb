// Stand-in for the ad network SDK: a rewarded ad is ready while hasAd is set (the host's "ads on/off"); showing one completes at once.
using System;
using UnityEngine;

public static class AdNetwork
{
    public static bool hasAd = true;

    public static bool IsRewardedAdReady()
    {
        return hasAd;
    }

    public static void ShowRewardedAd(Action onCompleted)
    {
        if (!IsRewardedAdReady())
        {
            Debug.Log("no ad available");
            return;
        }
        Debug.Log("ad shown");
        if (onCompleted != null)
            onCompleted();
    }
}
