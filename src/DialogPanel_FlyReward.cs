/// <summary>
/// 对话框
/// </summary>

using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Linq;
using System;

/// <summary>
/// A modal dialog with two layouts: a single OK button for tips, or yes/no buttons for an ad offer.
/// Each button handler runs its callback once and closes the dialog.
/// </summary>
public class DialogPanel_FlyReward : MonoBehaviour 
{
    public Text info;
    public GameObject ok;
    public GameObject yes;
    public GameObject no;
    public GameObject closeButton;
    public Image noADImage;
    public GameObject noImageObject;
    public Sprite noADSprite;
    public Sprite nomalSprite;
    public System.Action OKFunction;
    public System.Action WatchAdSucceedFunction;
    public System.Action NoAdFunction;
    public System.Action NoFunction;


    /// <summary>
    /// The callback is cleared after it runs, so it fires at most once per ShowInfo. Close runs
    /// even when no callback was set.
    /// </summary>
    public void OnOK()
    {
        if (OKFunction != null)
        {
            OKFunction();
            OKFunction = null;
        }
        Close();
    }

    public void OnWatchAdSucceed()
    {

        if (WatchAdSucceedFunction != null)
        {
            WatchAdSucceedFunction();
            WatchAdSucceedFunction = null;
        }
        Close();
    }

    public void OnNoAD()
    {
        if (NoAdFunction != null)
        {
            NoAdFunction();
            NoAdFunction = null;
        }
        Close();
    }

    public void OnNo()
    {
        if (NoFunction != null)
        {
            NoFunction();
            NoFunction = null;
        }
        Close();
    }

    public void Open()
    {
        this.gameObject.SetActive(true);
        UITween.SetTweenHide("DialogPanel");
        UITween.ShowTween("DialogPanel");
        // Close sets this back to 1, so every Open must be paired with one of the button handlers
        // or a direct Close.
        TimeManager.scale = 0;
    }

    public void Close()
    {
        TimeManager.scale = 1;
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Only the callbacks for the chosen mode are assigned. For example, a tip call leaves any
    /// earlier yes/no callbacks in place.
    /// </summary>
    public void ShowInfo(string _info , System.Action _OKFunction = null ,bool isTip = true, System.Action _WatchAdSucceedFunction = null , System.Action _NoAdFunction = null, System.Action _NoFunction = null)
    {

        // All setup waits 0.1 s. If ShowInfo is called twice within that time, both delayed calls
        // run in order and the later one decides the text and the buttons.
        DOVirtual.DelayedCall(0.1f, () =>
        {
            Debug.Log(_info);
           
            info.text = _info;
            Open();

            if (isTip)
            {
                OKFunction = _OKFunction;
                ok.SetActive(true);
                yes.SetActive(false);
                no.SetActive(false);

            }
            else
            {
                WatchAdSucceedFunction = _WatchAdSucceedFunction;
                NoAdFunction = _NoAdFunction;
                NoFunction = _NoFunction;

                ok.SetActive(false);
                yes.SetActive(true);
                no.SetActive(true);

            }

            // This substring match is case-sensitive. FlyRewardControl's no-ad message contains
            // it, so that message gets the image-only layout with the close button hidden.
            if (_info.Contains("No Ad Available"))
            {
                SetNoAdTip();
            }
            else
            {
                SetHaveAdTip();
            }
        });

    }

    /// <summary>
    /// The no-ad layout does not change noADImage's sprite; it only hides the text and the close
    /// button and shows the image object.
    /// </summary>
    public void SetNoAdTip()
    {
        info.gameObject.SetActive(false);
        closeButton.gameObject.SetActive(false);
        noImageObject.SetActive(true);
    }

    /// <summary>
    /// Resets the image to the normal sprite and its native size, undoing any override left by an
    /// earlier dialog.
    /// </summary>
    public void SetHaveAdTip()
    {
        info.gameObject.SetActive(true);
        closeButton.gameObject.SetActive(true);
        noImageObject.SetActive(false);
        noADImage.overrideSprite = nomalSprite;
        noADImage.SetNativeSize();
    }

}
