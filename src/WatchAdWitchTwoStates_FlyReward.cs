/*
 * A rewarded-ad button that switches between two child objects according to SDKManager's ad
 * readiness. Readiness is polled every frame, and the display is updated only when it changes. A
 * click starts the ad with this component as the callback target, or raises onNoAvailable if no ad
 * is ready. OnRewardAdCompleted polls again and then raises OnReward.
 */
using UnityEngine;
using System;

public class WatchAdWitchTwoStates_FlyReward : SDKComponent
{
    /// <summary>
    /// 广告状态
    /// </summary>
    public bool adStateFlag;
    public GameObject availableObject;
    public GameObject noAvailableObject;
    /// <summary>
    /// Holds the last state that was displayed; a mismatch with adStateFlag triggers SetAdState.
    /// </summary>
    public bool preAdStateFalg = true;


    [Serializable]
    public class WatchAdButton : UnityEngine.Events.UnityEvent
    {
    }

    public WatchAdButton onNoAvailable = new WatchAdButton();
    public WatchAdButton OnReward =new WatchAdButton();

    void Awake()
    {
        // Shows the default not-ready state before the first poll, which happens in Update.
        SetAdState();
    }
    // Update is called once per frame
    void Update()
    {
        CheckVidwoAdPreloadState();
    }

    [ContextMenu("CheckVidwoAdPreloadState")]
    public void CheckVidwoAdPreloadState()
    {
        adStateFlag = SDKManager.Instance().IsRewardAdReady();
        if (preAdStateFalg != adStateFlag)
        {
            SetAdState();
        }
    }

    [ContextMenu("SetAdState")]
    public void SetAdState()
    {
        if (availableObject != null)
        {
            // The two objects are always set to opposite states, so only one of them is visible.
            availableObject.gameObject.SetActive(adStateFlag);
        }

        if (noAvailableObject != null)
        {
            noAvailableObject.gameObject.SetActive(!adStateFlag);
        }
        preAdStateFalg = adStateFlag;
    }

    public void OnClickWatchVideo()
    {
        if (adStateFlag)
        {
            SDKManager.Instance().WatchRewardAd(this);
        }
        else
        {
            if (onNoAvailable != null)
            {
                onNoAvailable.Invoke();
            }
        }
    }

    public override void OnRewardAdCompleted()
    {
        // Polls again first, since finishing an ad can change whether another one is ready.
        CheckVidwoAdPreloadState();

        if (OnReward != null)
        {
            OnReward.Invoke();
        }
    }
}
