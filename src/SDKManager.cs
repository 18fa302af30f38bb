/*
 * Lazily creates one shared SDKManager that sends purchases to Unibiller and rewarded-ad requests
 * to AdNetwork. BillItem stores the buying component. The purchase-complete event is subscribed
 * once, when the instance is created. That event raises a saved purchase counter and reports
 * success back to the stored component.
 */
using UnityEngine;

/// <summary>
/// The game's glue to billing and ads. A purchase goes to Unibiller; only a completed one counts
/// and calls the buying component's BuySucceeded.
/// </summary>
public class SDKManager
{
    static SDKManager instance;

    SDKComponent pendingComponent;

    public static SDKManager Instance()
    {
        if (instance == null)
        {
            instance = new SDKManager();
            Unibiller.onPurchaseCompleteEvent += instance.OnPurchaseComplete;
        }
        return instance;
    }

    public void BillItem(SDKComponent component, string id)
    {
        // Only one purchase is tracked: a second BillItem before the first completes replaces the
        // stored component, so the first caller never gets BuySucceeded.
        pendingComponent = component;
        Unibiller.initiatePurchase(id);
    }

    void OnPurchaseComplete(PurchaseEvent e)
    {
        PlayerPrefs.SetInt("TotalPurchaseCount", TotalPurchaseCount() + 1);
        SDKComponent component = pendingComponent;
        // Cleared before the callback runs, so BuySucceeded can start another purchase without
        // losing its own pending component.
        pendingComponent = null;
        if (component != null)
        {
            component.BuySucceeded();
        }
    }

    public int TotalPurchaseCount()
    {
        return PlayerPrefs.GetInt("TotalPurchaseCount", 0);
    }

    public void CloseAdMobeInterstitialAllTheTime()
    {
        PlayerPrefs.SetInt("InterstitialAdsOff", 1);
    }

    public bool IsRewardAdReady()
    {
        return AdNetwork.IsRewardedAdReady();
    }

    public void WatchRewardAd(SDKComponent component)
    {
        AdNetwork.ShowRewardedAd(() => component.OnRewardAdCompleted());
    }
}
