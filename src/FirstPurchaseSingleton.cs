/*
 * Keeps one instance that survives scene loads and listens for completed purchases. One second
 * after each purchase, it checks the saved "FirstPurchaseReward" flag; if the flag is unset and
 * purchases exist, it sets the flag and shows the first-purchase reward widget. When that widget
 * hides, the stored actionAfterFirstRewardTip runs. CheckButtonState tells whether the
 * first-purchase offer should be shown.
 */
using DG.Tweening;
using eeGames.Widget;
using FluffyUnderware.Curvy;
using UnityEngine;
using UnityEngine.Events;
public class FirstPurchaseSingleton : MonoBehaviour
{
    //静态实例  
    private static FirstPurchaseSingleton _instance = null;

    /// <summary>
    /// Stays null until the first copy's Start runs, so callers such as FirstPurchaseItem need that
    /// to have happened first.
    /// </summary>
    public static FirstPurchaseSingleton instance
    {
        get
        {

            return _instance;
        }
    }

    [ContextMenu("CheckButtonState")]
    public bool CheckButtonState()
    {
        bool state = false;
        // Example: with requireLevelCount 3 and 2 levels played, the result is false; with 3
        // played and no purchases, it is true.
        if (RatemeLevelHandler.PlayedLevelCount() < requireLevelCount)//游戏次数不足时不显示首次购买
            state = false;
        else
        {
            state = true;
        }
        if (state && SDKManager.Instance().TotalPurchaseCount() != 0)
            state = false;
        return state;
    }

    public System.Action actionAfterFirstRewardTip;

    public UnityEvent firstShowAction = new UnityEvent();
    public int requireLevelCount = 3;

    #region 奖励相关
    public bool FirstPurchaseReward
    {
        get
        {
            return PlayerPrefs.GetInt("FirstPurchaseReward",0) == 1;
        }
        set
        {
            PlayerPrefs.SetInt("FirstPurchaseReward", value ? 1 : 0);
        }
    }
    #endregion

    void Start()
    {

        // The check runs in Start, so a duplicate removes itself only when its own Start runs.
        if (_instance)
        {
            DestroyImmediate(gameObject);
            return;
        }
        _instance = this;
        DontDestroyOnLoad(gameObject);

        Unibiller.onPurchaseCompleteEvent += onPurchased;
    }

    void onPurchased(PurchaseEvent e)
    {
        //check first purchase reward

        DOVirtual.DelayedCall(1f, () =>
        {
            
            CheckCheckFirstShowAction();
            FirstPurchaseCheckButton.CheckAllButtonState();
        
        });
    }

    public void CheckCheckFirstShowAction()
    {
        // The flag is written as soon as the tip is scheduled, so later purchases never show the
        // reward again.
        if (PlayerPrefs.GetInt("FirstPurchaseReward", 0) == 0 && SDKManager.Instance().TotalPurchaseCount() != 0)
        {
            GetFirstPurchaseReward();
            PlayerPrefs.SetInt("FirstPurchaseReward", 1);
        }
    }

    public void GetFirstPurchaseReward()
    {
        DOVirtual.DelayedCall(0.5f, () =>
        {
            WidgetManager.Instance.Push(WidgetName.FirstPurchaseTipPanel, true, true, false);
            var itemsTipW = WidgetManager.Instance.GetWidget(WidgetName.FirstPurchaseTipPanel) as FirstPurchaseTipW;
            // A new listener is added on each call, and the flag above limits the calls to one per
            // saved state.
            itemsTipW.OnHide.AddListener(CheckAfterRewardTipAction);


            if (firstShowAction != null)
                firstShowAction.Invoke();
        });
    }
    void CheckAfterRewardTipAction()
    {
        // The action stays assigned after running, so it runs again on any later hide of this
        // widget.
        if(actionAfterFirstRewardTip != null)
            actionAfterFirstRewardTip();
    }

}
