/*
 * Refuel dialog, opened by OiShowlPanel from Resources, with three ways to add oil: a rewarded ad,
 * coins, or a real-money purchase that grants permanent oil. Start connects the ad button
 * callbacks, sets the button masks, subscribes to "CheckBuyState" notifications, fills the labels
 * and logs the opening. A successful route adds oil through OilAdder.WatchADsdPlayerLife, gives
 * car control back if a CarParkGameRule exists, and closes through OnClose. OnClose sets
 * postOnBuyOil again, destroys the dialog and sets TimeManager.scale back to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class OilAddCanvas : SDKComponent
{
	/// <summary>
	/// Static so that OiShowlPanel can check permanent oil through isForEverOil without an
	/// instance.
	/// </summary>
	public static string isForEverOilKey="isForEverOil";
	//看广告
	public RewardWatchAdButton WatchReward;
    public GameObject watchADsMask;
    //买油
    public GameObject buyButtonMask;
    public GameObject buyButton;
    public GameObject waitBuyButton;
	
    public Text remainTime_24Hour ;
    public Text remainTime_OneLife;
    public Text watchAdAwardPesentText;
	public GameObject garageButton;
    

    //watch ad
    public float watchAdAwardPesent = 50f;

    //coin buy
    public float coinAddOilPersent =60f;
    public int coinPrice;
    public Text coinPriceText;
    public Text coinAddPesentText;
    //real money
    public Text realMoneyText;
    public string oilPrice = "$1.99";
    public string oilKey = "OilKey_2.99";


    void Start () 
    {
        if (WatchReward!=null)
        {
            // Ad completion goes to SuccessWatchADs, and a click on an available button goes to
            // OnClickWatchVideo.
            WatchReward.finishWatchAdAction = SuccessWatchADs;
            WatchReward.availableActionButton = OnClickWatchVideo;
        }
		CheckBuyState ();
        //不取消注册的话出现异常错误-UI
        NotificationCenter.DefaultCenter.AddObserver (this, "CheckBuyState");

        StartFreshData();


        GoogleAnalyticsV4.instance.LogEvent("Show OilAdd Canvas",Application.loadedLevelName, "", 0);
    }

    public void StartFreshData()
    {
        if (watchAdAwardPesentText!=null)
        {
            watchAdAwardPesentText.text = "+"+watchAdAwardPesent.ToString()+"%";
        }

        if (coinAddPesentText != null)
        {
            coinAddPesentText.text = coinAddOilPersent.ToString()+"%";
        }

        if (realMoneyText != null)
        {
            realMoneyText.text = oilPrice.ToString();
        }

        if (coinPriceText != null)
        {
            coinPriceText.text = coinPrice.ToString();
        }
    }
	//判断隐藏逻辑
	//判断时间
	public void CheckBuyState()
	{
		// Purchased: the wait button is shown and ads are masked. Tank full: ads and the coin buy
		// are masked. Otherwise nothing is masked.
		if (PlayerPrefs.GetInt (OilAdder.GetSington ().realMoneyBuy_Oil) == 1)
        {
            waitBuyButton.SetActive(true);
            watchADsMask.SetActive(true);
            buyButtonMask.SetActive(false);
        }
        else if(OilAdder.GetSington().OilIsFull())
        {
            waitBuyButton.SetActive(false);
            watchADsMask.SetActive(true);
            buyButtonMask.SetActive(true);
        
        }
        else
        {
            waitBuyButton.SetActive(false);
            watchADsMask.SetActive(false);
            buyButtonMask.SetActive(false);
        }


		// The garage button is shown only in scenes whose name contains "ingame".
		if (Application.loadedLevelName.Contains ("ingame")) 
		{
			garageButton.SetActive (true);
		}
        else
        {
            garageButton.SetActive(false);
        }
         

	}

	public void Update()
	{
		FreshTime();
	}
    /// <summary>
    /// 刷新时间
    /// </summary>
    public void FreshTime()
    {
        // Once the tank is full, the refill timer shows 0 instead of the remaining time.
        if(!OilAdder.GetSington().OilIsFull())
        OilAdder.GetSington().SetTime(remainTime_OneLife, OilAdder.GetSington().remainAddoilTime);
        else
            OilAdder.GetSington().SetTime(remainTime_OneLife, 0);

        OilAdder.GetSington().SetTime(remainTime_24Hour, OilAdder.GetSington().RemainTime_24Hour);
    }
    //isForever
    public void OnRealMoneyBuy()
    {
        SDKManager.Instance().BillItem(this, oilKey);
    }

    public override void BuySucceeded()
    {
        DarkTonic.MasterAudio.MasterAudio.PlaySound("Buy");

        PlayerPrefs.SetInt(isForEverOilKey, 1);

        PlayerPrefs.SetInt(OilAdder.GetSington().realMoneyBuy_Oil, 1);
        // Stores day-of-year × 86400 plus today's seconds plus 86400; for example, day 10 at 3600
        // s gives 864000 + 3600 + 86400 = 954000.
        PlayerPrefs.SetString(OilAdder.GetSington().futureTime_24Hour_Oil, ((System.DateTime.Now.DayOfYear * 86400)
           + (System.DateTime.Now.TimeOfDay.TotalSeconds + 86400)).ToString());
        // Passes MaxOil to the same method that the ad and coin routes give a percent to.
        OilAdder.GetSington().WatchADsdPlayerLife (Main.Sington().GetUserData().MaxOil);

        if (CarParkGameRule.single)
            CarParkGameRule.single.userCar.canControl = true;

        OnClose();

        GoogleAnalyticsV4.instance.LogEvent("Oil Add by dollar", Application.loadedLevelName, "", 0);
        
    }

    void SuccessWatchADs()
    {
        AddOilPersent(watchAdAwardPesent);
        GoogleAnalyticsV4.instance.LogEvent("Oil Add by watchad", Application.loadedLevelName, "", 0);

    }

    public void OnCoinBuyOil()
    {
		// If there are too few coins, nothing changes and the dialog stays open.
		if (Main.Sington().GetUserData().money >= coinPrice)
        {
			Main.Sington().GetUserData().money -= coinPrice;
            AddOilPersent(coinAddOilPersent);
            GoogleAnalyticsV4.instance.LogEvent("Oil Add by coins", Application.loadedLevelName, "", 0);
        }
    }

    void AddOilPersent(float persent)
    {
        DarkTonic.MasterAudio.MasterAudio.PlaySound("Buy");

        OilAdder.GetSington().WatchADsdPlayerLife(persent);
        if (CarParkGameRule.single)
            CarParkGameRule.single.userCar.canControl = true;
        OnClose();
    }

	public static bool isForEverOil()
    {
		// Defaults to 0, so permanent oil reads as false until BuySucceeded stores 1.
		return PlayerPrefs.GetInt (isForEverOilKey, 0) == 1;
	}

    void OnClickWatchVideo(RewardWatchAdButton target)
    {
        SDKManager.Instance().WatchRewardAd(target);
    }
	//调用来返回0 是因为oilsidebutton里有调用处理置0
	public void OnClose()
    {
        // Unity destroys the object at the end of the frame, so setting TimeManager.scale after
        // Destroy still runs.
        OilAdder.GetSington().postOnBuyOil = true;
        Destroy (gameObject);
        TimeManager.scale = 1f;
    }

	public void OnGarage()
	{
        Loading.LoadScene("Garage", "Loading");
    }
}
