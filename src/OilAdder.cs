using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fuel as a refilling resource: while the tank isn't full a step of fuel comes back every
/// interval. A real-money purchase also starts a paid period of 24 hours.
/// </summary>
public class OilAdder : MonoBehaviour
{
    static OilAdder sington;
    public static OilAdder GetSington()
    {
        if (sington == null)
        {
            GameObject adderObject = new GameObject("OilAdderSington");
            DontDestroyOnLoad(adderObject);
            sington = adderObject.AddComponent<OilAdder>();
        }
        return sington;
    }

    public string realMoneyBuy_Oil = "realMoneyBuy_Oil";
    public string futureTime_24Hour_Oil = "futureTime_24Hour_Oil";
    public float addOilInterval = 120f;
    public float addOilPercent = 10f;
    public float remainAddoilTime = 120f;
    public bool postOnBuyOil = true;

    // Counts in real time, so the refill goes on while a popup pauses the game.
    void Update()
    {
        if (OilIsFull())
        {
            remainAddoilTime = addOilInterval;
            return;
        }
        remainAddoilTime -= Time.unscaledDeltaTime;
        if (remainAddoilTime <= 0)
        {
            remainAddoilTime = addOilInterval;
            WatchADsdPlayerLife(addOilPercent);
        }
    }

    public bool CanUpdateOil()
    {
        return RemainTime_24Hour > 0;
    }

    /// <summary>
    /// Seconds left of the paid period, on the clock OilAddCanvas.BuySucceeded stores (day of the
    /// year * 86400 + seconds of the day). When it runs out the purchase flag is cleared.
    /// </summary>
    public float RemainTime_24Hour
    {
        get
        {
            float remain = (float)(double.Parse(PlayerPrefs.GetString(futureTime_24Hour_Oil, "0"))
                - (System.DateTime.Now.DayOfYear * 86400 + System.DateTime.Now.TimeOfDay.TotalSeconds));
            if (remain <= 0 && PlayerPrefs.GetInt(realMoneyBuy_Oil) == 1)
            {
                PlayerPrefs.SetInt(realMoneyBuy_Oil, 0);
                NotificationCenter.DefaultCenter.PostNotification(this, "CheckBuyState");
            }
            return Mathf.Max(remain, 0);
        }
    }

    /// <summary>
    /// Writes the seconds as mm:ss, or hh:mm:ss from an hour up.
    /// </summary>
    public void SetTime(Text text, float seconds)
    {
        int s = Mathf.CeilToInt(seconds);
        text.text = s >= 3600 ? string.Format("{0:00}:{1:00}:{2:00}", s / 3600, s / 60 % 60, s % 60)
            : string.Format("{0:00}:{1:00}", s / 60, s % 60);
    }

    public float OilPesent()
    {
        return Main.Sington().GetUserData().gameOil / Main.Sington().GetUserData().MaxOil * 100;
    }

    public bool OilIsFull()
    {
        return Main.Sington().GetUserData().gameOil >= Main.Sington().GetUserData().MaxOil;
    }

    /// <summary>
    /// Adds percent of the tank, capped at full.
    /// </summary>
    public void WatchADsdPlayerLife(float percent)
    {
        float maxOil = Main.Sington().GetUserData().MaxOil;
        Main.Sington().GetUserData().gameOil = Mathf.Min(Main.Sington().GetUserData().gameOil + maxOil * percent / 100, maxOil);
    }
}
