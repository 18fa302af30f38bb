/// <summary>
/// 控制飞行礼物，包括出现、飞行和消失的处理
/// </summary>

using FluffyUnderware.Curvy;
using GameDataEditor;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Counts nowTime down while no gift is showing. At zero it switches to gift music, shows the gift
/// and sends the child FlyFollowSpline along a random path. ShowOver hides the gift, restarts the
/// countdown and restores the music. Clicking the gift opens the shared dialog with watch-ad and
/// no-ad callbacks.
/// </summary>
public class FlyRewardControl : MonoBehaviour {

    

    /// <summary>
    /// Holds the playlist that played before the gift music, so ChangeToNormalMusic can restore it.
    /// It is empty between shows.
    /// </summary>
    private string gameBGMusic;

    #region Gift曲线与Gift对象配置

    [Header("---Gift背景音乐列表（随机）")]
    public List<string> giftBGMusics = new List<string>() { "GIFT" };
    [Header("---飞行曲线列表列表（随机）")]
    public List<CurvySplineBase> pathList = new List<CurvySplineBase>();
    [SerializeField]
    private FlyFollowSpline _flyFollowSpline;
    /// <summary>
    /// Finds the child follower lazily, so callers can use it before Init runs.
    /// </summary>
    public FlyFollowSpline flyFollowSpline
    {
        get
        {
            CheckFlyFollowSpline();
            return _flyFollowSpline;
        }
    }
    public GameObject flyingGift;

    [Header("")]
    public DialogPanel_FlyReward dialogPanel_FlyReward;

    #endregion

    #region 运行时间配置
    [Header("---出现时间间隔（单位：秒）")]
    public float intervalTime = 120.0f;
    [Header("---当前剩余时间（单位：秒）")]
    public float nowTime = 120.0f;
    #endregion
    bool isShowing = false;//展示状态（直到Gift消失前都处于展示状态）


    
    public UnityEngine.Events.UnityEvent watchAdSucceedEvents = new UnityEngine.Events.UnityEvent();

    
    void Start()
    {
        
        Init();
    }
    void CheckFlyFollowSpline()
    {
        if (_flyFollowSpline == null)
        {
            _flyFollowSpline = GetComponentInChildren<FlyFollowSpline>();
        }
    }
    #region 初始化

    public void Init()
    {
        // The i-- step rechecks the slot that shifted down. Example: [A, null, null, B] becomes
        // [A, B].
        for (int i = 0; i < pathList.Count; i++)
        {
            if (pathList[i] == null)
            {
                pathList.RemoveAt(i);
                i--;
            }
        }
        CheckFlyFollowSpline();

        // flyingGift must be assigned, or Init throws.
        flyingGift.gameObject.SetActive(false);//异常问题,切换场景会导致一直出现
        nowTime = intervalTime;
    }
    #endregion
    public void Update()
    {
        if (isShowing)
        {
            return;
        }
        // The countdown pauses while a gift is showing and follows Time.deltaTime. Example: with
        // intervalTime 120, the gift appears about 120 scaled seconds after the last ShowOver.
        if (nowTime <= 0)
        {
            StartShow();
        }
        else
        {
            nowTime -= Time.deltaTime;
        }
    }

    public void StartShow()
    {
       
        ChangeToGiftStateMusic();
        flyingGift.gameObject.SetActive(true);
        #region 飞行曲线处理
        // isShowing is set before the path check, so the early ShowOver below can clear it again
        // and restart the countdown.
        isShowing = true;
        flyFollowSpline.Spline = RandomGiftPath();
        // The spline is null only when pathList is empty and the follower had no spline. ShowOver
        // then also undoes the music change made above.
        if (flyFollowSpline.Spline == null) { ShowOver(); return; }
        flyFollowSpline.ReStart();
        #endregion
        Debug.Log(gameObject.name + " StartShow " + flyFollowSpline.Spline.gameObject.name + " --> Time " + Time.time, gameObject);

    }


    public CurvySplineBase RandomGiftPath()
    {
        if (pathList.Count == 0)
        {
            Debug.LogError("Empty Gift path", this.gameObject);
            // Falls back to the follower's current spline, which keeps the previous path in use.
            return flyFollowSpline.Spline;
        }
        // Range with int arguments excludes the maximum, so the modulo yields 0 to Count-1.
        // Example: with Count 3, a draw of 250 picks index 1.
        int random = UnityEngine.Random.Range(0, pathList.Count * 100) % pathList.Count;
        return pathList[random];
    }

    public void ShowOver()
    {
        Debug.Log(gameObject.name + " ShowOver --> Time " + Time.time, gameObject);
        #region 隐藏Gift对象
        flyingGift.gameObject.SetActive(false);
        #endregion
        nowTime = intervalTime;
        isShowing = false;
        ChangeToNormalMusic();
    }

    public void OnWatchAdSucceed()
    {

        if (watchAdSucceedEvents != null)
        {
            watchAdSucceedEvents.Invoke();
        }
        Close();
        Debug.Log("close");
        GoogleAnalyticsLogEvent("Fly Git OnWatchAdSucceed", Application.loadedLevelName, String.Empty, 0L);
    }
        

         
    public void Close()
    {
        // Closing and finishing a show are the same step: hide the gift, reset the timer and
        // restore the music.
        ShowOver();
    }

    public void OnClickGift()
    {
        // isTip false gives the yes/no layout. NoFunction is not passed, so it keeps whatever an
        // earlier dialog left.
        dialogPanel_FlyReward.ShowInfo("Get a gift by watching a short video!", null, false, OnWatchAdSucceed, OnNoAD);
        GoogleAnalyticsLogEvent("Fly Git On Click Gift", Application.loadedLevelName, String.Empty, 0L);
    }

    public void OnNoAD()
    {
        // Uses the default tip mode with no OK callback, and the "No Ad Available" text selects
        // the dialog's image-only layout.
        dialogPanel_FlyReward.ShowInfo("No Ad Available!\n PLEASE CHECK YOUR INTERNET CONNECTION");
    }

    public void ChangeToGiftStateMusic()
    {
        gameBGMusic = DarkTonic.MasterAudio.PlaylistController.
            InstanceByName("PlaylistController", true).startPlaylistName;

        string giftGameBGMusic = RandomGiftBgMusic();
        DarkTonic.MasterAudio.MasterAudio.StartPlaylist("PlaylistController", giftGameBGMusic);
    }

    public string RandomGiftBgMusic()
    {
        List<string> bgList = new List<string>();
        bgList.AddRange(giftBGMusics);
        // Remove drops only the first match of the current game music, so the gift music differs
        // from it whenever another entry exists. Example: giftBGMusics ["GIFT"] with gameBGMusic
        // "GIFT" leaves an empty list, and the game music is returned.
        bgList.Remove(gameBGMusic);
        if (bgList.Count == 0) {
            return gameBGMusic;
        }
        int random = UnityEngine.Random.Range(0, bgList.Count * 100) % bgList.Count;
        return bgList[random];
    }

    public void ChangeToNormalMusic()
    {
        DarkTonic.MasterAudio.MasterAudio.StartPlaylist("PlaylistController", gameBGMusic);
        // Cleared after the restore, so the next show stores a fresh value.
        gameBGMusic = string.Empty;
    }

    public static void GoogleAnalyticsLogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        // Logging is skipped when no GoogleAnalyticsV4 instance exists.
        if (GoogleAnalyticsV4.getInstance() != null)
            GoogleAnalyticsV4.getInstance().LogEvent(eventCategory, eventAction, eventLabel, value);
    }


}
