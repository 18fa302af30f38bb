/*
 * A purchase panel that unlocks free mode with real money and shows the player's star progress
 * toward the unlock. Awake writes ModeInfo's first-launch defaults before Start reads them.
 * OnRealMoneyBuy passes this component to SDKManager.BillItem with the product key. When the
 * purchase succeeds, the BuySucceeded override hides the panel and raises UnlockMode for its
 * listeners.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class FreeModePopPanel : SDKComponent
{
    public bool isuseAnalytics;
    public string analyticsKey;

	public UnityEngine.UI.Text destStar;
	public UnityEngine.UI.Text nowStar;

	public UnityEngine.UI.Text destStar2;
	public UnityEngine.UI.Text nowStar2;
	public UnityEngine.UI.Image ProsessSliderImage;

	public UnityEngine.UI.Text destStar3;

    public UnityEngine.UI.Text freeModeFriceText;
    public GameObject LockFreemodeImage;
    public GameObject nomalFreemodeImage;
    public UnityEngine.UI.Text priceText;
    public string freeModePrice = "$3.99";
    public string freeModeKey = "FreeModeKey_6";


    public UnityEvent UnlockMode = new UnityEvent();

    void Awake()
    {
		// Ensures the mode keys have their first-launch values before FreshStarNumber and any
		// listener read them.
		ModeInfo.GetSington().GameStartSet();
	}
	// Use this for initialization
	void Start ()
    {
        FreshStarNumber();
    }
	
    public void HideFreePanel()
    { 
        gameObject.SetActive(false);
    }

    public void FreshStarNumber()
    {
        int desstarNumber = Main.Sington().GetUserData().FreeModeUnockStarNumber;
        int nowStarsNumber = ModeInfo.GetSington().NowStarNumber();
        destStar.text = desstarNumber.ToString();
        nowStar.text = nowStarsNumber.ToString();
        destStar2.text = desstarNumber.ToString();
        nowStar2.text = nowStarsNumber.ToString();
        destStar3.text = desstarNumber.ToString();
        // For example, 12 of 30 stars gives a fill of 0.4; Image keeps fillAmount within 0 to 1,
        // so a count past the target shows as full.
        ProsessSliderImage.fillAmount = (float)nowStarsNumber / desstarNumber;
        priceText.text = freeModePrice;
        freeModeFriceText.text = freeModePrice;
        bool unlock = ModeInfo.GetSington().UnlockFreeMode();
        // The lock and normal images are always opposite, so exactly one of them is visible.
        LockFreemodeImage.SetActive(!unlock);
        nomalFreemodeImage.SetActive(unlock);
    }

    public void OnRealMoneyBuy()
    {
        SDKManager.Instance().BillItem(this, freeModeKey);
        AnalyticsEvent.CheckLogEvent(isuseAnalytics, () => AnalyticsEvent.LogUnlockItemClickEvent(analyticsKey, "ByDollar"));
    }

    public override void BuySucceeded()
    {
        // The panel is hidden before listeners run, so a listener that refreshes the screen does
        // not see it open.
        HideFreePanel();
        UnlockMode.Invoke();
        AnalyticsEvent.CheckLogEvent(isuseAnalytics, () => AnalyticsEvent.LogUnlockItemSuccessEvent(analyticsKey, "ByDollar"));
    }
}
