using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The unlock question: shows what is asked and its price; Buy sends the buy method to the asking
/// object, Watch plays a rewarded ad and sends the ad method when the ad completes.
/// </summary>
public class WatchAdToUnlockItem : SDKComponent
{
    private static WatchAdToUnlockItem instance;

    public GameObject unlockPanel;

    public Text infoText;

    public Text priceText;

    private GameObject target;

    private string buyMethod;

    private string watchAdMethod;

    private void Awake()
    {
        instance = this;
    }

    public static void AddInfo(GameObject target, string info, string price, string buyMethod, string watchAdMethod)
    {
        instance.target = target;
        instance.buyMethod = buyMethod;
        instance.watchAdMethod = watchAdMethod;
        instance.infoText.text = info;
        instance.priceText.text = price;
        instance.unlockPanel.SetActive(true);
    }

    public static void CloseInfo()
    {
        instance.unlockPanel.SetActive(false);
    }

    /// <summary>
    /// Hides first, so the answer may ask again.
    /// </summary>
    public void OnBuy()
    {
        CloseInfo();
        target.SendMessage(buyMethod);
    }

    public void OnWatch()
    {
        CloseInfo();
        SDKManager.Instance().WatchRewardAd(this);
    }

    public void OnClose()
    {
        CloseInfo();
    }

    public override void OnRewardAdCompleted()
    {
        target.SendMessage(watchAdMethod);
    }
}
