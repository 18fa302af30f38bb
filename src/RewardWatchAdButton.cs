using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A rewarded-ad button: a click with an ad ready hands the button to availableActionButton, which
/// plays the ad; a completed ad runs finishWatchAdAction.
/// </summary>
public class RewardWatchAdButton : SDKComponent
{
    public System.Action finishWatchAdAction;
    public System.Action<RewardWatchAdButton> availableActionButton;

    void Start()
    {
        GetComponent<Button>().onClick.AddListener(OnClick);
    }

    public void OnClick()
    {
        if (SDKManager.Instance().IsRewardAdReady())
        {
            if (availableActionButton != null)
            {
                availableActionButton(this);
            }
        }
        else
        {
            Debug.Log("No Ad Available!");
        }
    }

    public override void OnRewardAdCompleted()
    {
        if (finishWatchAdAction != null)
        {
            finishWatchAdAction();
        }
    }
}
