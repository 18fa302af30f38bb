/*
 * Fuel gauge and fuel drain for free and X mode. Outside those modes Start shrinks the panel to
 * nothing, and Update does no work. With permanent oil the gauge shows "∞" and isFree is cleared,
 * which also stops further updates. Otherwise Update rate-limits the low-fuel warning, refreshes
 * the display and, in the game scene, drains fuel by car speed. At zero fuel it disables car
 * control and posts "OnBuyOil"; NotificationCenter calls OnBuyOil, which opens the refuel canvas
 * and pauses TimeManager. OilAddCanvas.OnClose later resets postOnBuyOil and resumes time.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class OiShowlPanel : MonoBehaviour
{
	public Text pesentText;
	public Image pesentImage;
	public Text remainText;
    public UnityEngine.UI.Image realMoneyBuy_OilFlag;
    public GameObject button;
    bool isFree;
    public float oilWarningLimitMin=5f;
    public GameObject warningFlag;
    public string warningSoundName;
    AudioSource warningEffect;

    public bool useDeviceVibrate = true;
    public float vibrateIntervalTimeLimit = 2f;

    public float soundTimeLImit = 3.3f;
    /// <summary>
    /// 上次震动时间
    /// </summary>
    float lastVibrateTime = -1;
    /// <summary>
    /// 上次音效播放时间
    /// </summary>
    float lastSoundTime = -1f;
    bool isGameing;
    bool useOil;

	public void OnBuyOil()
    {
        // The canvas appears 0.1 s later; TimeManager.scale stays 0 until OilAddCanvas.OnClose
        // sets it back to 1.
        DOVirtual.DelayedCall(0.1f, () =>
        {
            GameObject canvas = (GameObject)Instantiate(Resources.Load("OilAddCanvas"));
            TimeManager.scale = 0f;
        });
    }

    public bool CheckWarningFlag()
    {
        // No warning while OilAdder can update oil; otherwise the warning is on at 5 fuel or less
        // with the default limit.
        if(OilAdder.GetSington().CanUpdateOil())
        {
            return false;
        }
        else
        {
            if(Main.Sington().GetUserData().gameOil<=oilWarningLimitMin)
            { 
                return true;
            }
        }
        return false;
    }

    public void ToggleWarning(bool flag)
    {
        // While the warning stays on, the sound repeats at most every 3.3 s and vibration at most
        // every 2 s with the defaults.
        if(flag&& Time.time- lastSoundTime> soundTimeLImit)
        {
            DarkTonic.MasterAudio.MasterAudio.PlaySound(warningSoundName);
            lastSoundTime = Time.time;
            Debug.Log("noe time---->" + Time.time);
        }
        else
        { 
        }
        if (warningFlag != null && warningFlag.activeSelf != flag)
        {
            warningFlag.SetActive(flag);
        }

        if(flag && Time.time-lastVibrateTime> vibrateIntervalTimeLimit)
        {
            Handheld.Vibrate();
            lastVibrateTime = Time.time;
        }
    }
    // Use this for initialization
	void Start () 
	{
        isFree = ModeInfo.GetSington().IsInFreeMode()|| ModeInfo.GetSington().IsInXMode();
		if (isFree==false) 
		{
            // A zero scale hides the panel without deactivating it, and returning here skips the
            // observer registration.
            transform.localScale = Vector3.zero;
            ToggleWarning(false);
            return ;
		}
		if (OilAddCanvas.isForEverOil ()) 
		{
            // Clearing isFree makes Update return at once, so the gauge stays at "∞" and fuel is
            // no longer drained.
            isFree = false;
            ToggleWarning(false);
            if (button)
            {
                button.SetActive(false);
            }
            if (pesentText)
            {
                pesentText.text = "∞";
            }
            if (realMoneyBuy_OilFlag)
            { 
                realMoneyBuy_OilFlag.enabled = false;
            }
			pesentImage.fillAmount = 1;
		}
        NotificationCenter.DefaultCenter.AddObserver(this, "OnBuyOil");

        // Fuel is drained only in scenes whose name contains "ingame"; elsewhere the gauge only
        // displays values.
        if (Application.loadedLevelName.Contains("ingame"))
        {
            useOil = true;
        }
    }

	void Update()
	{
        if (isFree == false)
            return ;

        ToggleWarning(CheckWarningFlag());
        FreshData ();
        // Catches a permanent-oil purchase made during play; from the next frame Update stops.
        if (OilAddCanvas.isForEverOil ()) 
		{
            isFree = false;
            if (button != null && button.activeSelf)
            {
                button.SetActive(false);
            }
			pesentText.text = "∞";
			pesentImage.fillAmount = 1;
            if (realMoneyBuy_OilFlag)
            { 
                realMoneyBuy_OilFlag.enabled = false;
            }

		}

        if (useOil)
        {
            FreashReduce();
        }
    }

    void FreashReduce()
    { 
        // Drain is speed × deltaTime × 0.01, clamped at 0; for example, speed 50 over a 0.02 s
        // frame removes 0.01.
        Main.Sington().GetUserData().gameOil = Mathf.Max(Main.Sington().GetUserData().gameOil - CarParkGameRule.single.userCar.speed * Time.deltaTime * 0.01f, 0);
        // postOnBuyOil allows one post per empty tank until OnClose sets it again.
        if (Main.Sington().GetUserData().gameOil <= 0 && OilAdder.GetSington().postOnBuyOil)
        {
            OilAdder.GetSington().postOnBuyOil = false;
            CarParkGameRule.single.userCar.canControl = false;
            NotificationCenter.DefaultCenter.PostNotification(this, "OnBuyOil");
        }
    }
    /// <summary>
    /// 刷新显示
    /// </summary>
	public void FreshData ()
	{
        float k = OilAdder.GetSington().remainAddoilTime;
        OilAdder.GetSington().SetTime(remainText, k);
        // For example, 42.6 percent shows as "43%" and fills the image to 0.426.
        pesentText.text =Mathf.RoundToInt(OilAdder.GetSington().OilPesent()).ToString()+"%";
        pesentImage.fillAmount = OilAdder.GetSington().OilPesent()/100;
        if (realMoneyBuy_OilFlag)
        {
            realMoneyBuy_OilFlag.enabled = PlayerPrefs.GetInt(OilAdder.GetSington().realMoneyBuy_Oil) == 1 ? true : false;
        }
	}

}
