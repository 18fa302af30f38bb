/*
 * A singleton, created on first use and kept across scene loads, that holds the PlayerPrefs key
 * names for mode flags and the saved car pose, and answers mode and unlock queries. A stored value
 * of 1 reads as true, and anything else, including a missing key, reads as false. First-launch
 * defaults are written once, behind a "FristTime_Set" marker. Star totals come from summing Main's
 * level data.
 */
using UnityEngine;

public class ModeInfo : MonoBehaviour {
    static ModeInfo sington;
    public static ModeInfo GetSington()
    {
        // Unity's overloaded null check also matches a destroyed instance, so a replacement is
        // created if the old object is gone.
        if (sington == null)
        {
            GameObject infoObject = new GameObject();
            infoObject.name = "ModeInfoSington";
            DontDestroyOnLoad(infoObject);
            // AddComponent runs Awake immediately, so GameStartSet has already run before the
            // instance is returned.
            sington = infoObject.AddComponent<ModeInfo>();
        }
        return sington;
    }
	//使用星星解锁freemode，effect freemode,store freemode相关信息
	public bool useStarUnlock=false;

    public string IsFreeMode = "IsFreeMode";
    public string IsXMode = "IsXMode";

    //符合firebase 版本
    public string FreeModeIsUnLock = "FreeModeIsUnLock";
    public string XModeIsUnLock = "XModeIsUnLock";
    public string HaveEnteredFreeMode = "HaveEnteredFreeMode";
    public string HelicopterFreeModeIsUnlock = "HelicopterFreeModeIsUnlock";
    public string HelicopterLevelModeIsUnlock = "HelicopterLevelModeIsUnlock";

    public string carPosition_X = "carPosition_X";
    public string carPosition_Y = "carPosition_Y";
    public string carPosition_Z = "carPosition_Z";
    public string carAngle_X = "carAngle_X";
    public string carAngle_Y = "carAngle_Y";
    public string carAngle_Z = "carAngle_Z";
    /// <summary>
    /// Six float keys hold position and angle; before anything is stored, oldCarPosition and
    /// oldCarAngle read 0 for each and return Vector3.zero.
    /// </summary>
    public void StoreCarPosition(Vector3 position, Vector3 angle)
    {
        PlayerPrefs.SetFloat(carPosition_X, position.x);
        PlayerPrefs.SetFloat(carPosition_Y, position.y);
        PlayerPrefs.SetFloat(carPosition_Z, position.z);
        PlayerPrefs.SetFloat(carAngle_X, angle.x);
        PlayerPrefs.SetFloat(carAngle_Y, angle.y);
        PlayerPrefs.SetFloat(carAngle_Z, angle.z);
    }
    public Vector3 oldCarPosition()
    {
        Vector3 postionV3 = new Vector3(PlayerPrefs.GetFloat(carPosition_X), PlayerPrefs.GetFloat(carPosition_Y), PlayerPrefs.GetFloat(carPosition_Z));
        return postionV3;
    }
    public Vector3 oldCarAngle()
    {
        Vector3 postionV3 = new Vector3(PlayerPrefs.GetFloat(carAngle_X), PlayerPrefs.GetFloat(carAngle_Y), PlayerPrefs.GetFloat(carAngle_Z));
        return postionV3;
    }
    void Awake()
    {
        GameStartSet();
    }
    public void GameStartSet()
    {
        // Only the five mode keys are reset; the helicopter keys are never written here, and
        // GetInt reads them as 0 until they are set.
        if ((PlayerPrefs.GetInt("FristTime_Set", 0))== 0)
        {
            PlayerPrefs.SetInt(IsFreeMode, 0);
            PlayerPrefs.SetInt(IsXMode, 0);
            PlayerPrefs.SetInt(FreeModeIsUnLock, 0);
            PlayerPrefs.SetInt(XModeIsUnLock, 0);
            PlayerPrefs.SetInt(HaveEnteredFreeMode, 0);

            PlayerPrefs.SetInt("FristTime_Set", 1);
        }
    }
    public bool IsInFreeMode()
    {
        if (PlayerPrefs.GetInt(IsFreeMode) == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public bool IsInXMode()
    {
        if (PlayerPrefs.GetInt(IsXMode) == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
	public bool UnlockFreeMode()
    {
		// When star unlocking is on and the target is met, the unlock is saved, so it stays
		// unlocked even if useStarUnlock is later turned off.
		if (NowStarNumber () >= Main.Sington ().GetUserData ().FreeModeUnockStarNumber && useStarUnlock) 
		{
			PlayerPrefs.SetInt (FreeModeIsUnLock, 1);
			return true;
		}
		if (PlayerPrefs.GetInt (FreeModeIsUnLock) == 1) 
		{
			return true;
		}
		else
        {
            return false;
        }
    }
    public bool UnlockXMode()
    {
        if (PlayerPrefs.GetInt(XModeIsUnLock) == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public bool UnlockHelicopterFreeMode()
    {
        if (PlayerPrefs.GetInt(HelicopterFreeModeIsUnlock) == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public bool UnlockHelicopterLevelMode()
    {
        if (PlayerPrefs.GetInt(HelicopterLevelModeIsUnlock) == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public bool ShowCanPlayFreeMode()
    {
        // The default of 0 covers a player who has never entered free mode.
        if (PlayerPrefs.GetInt(HaveEnteredFreeMode, 0) == 0 && NowStarNumber() >= Main.Sington().GetUserData().FreeModeUnockStarNumber)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public int NowStarNumber()
    {
        int starNumbe = 0;
        // Sums nowStars over level indices 0 to 39 exactly; for example, three stars on each of
        // four levels and none elsewhere gives 12.
        for (int i = 0; i < 40; i++)
        {
            starNumbe += Main.Sington().GetNowLevelData(i).nowStars;
        }
        return starNumbe;
    }
}
