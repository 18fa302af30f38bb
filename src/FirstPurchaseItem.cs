/*
 * A shop button for one car item. A click bills purchaseId through SDKManager. On success,
 * BuySucceeded can switch off interstitials, fires its events, shows the item as owned, and on
 * outlet panels pushes a tip widget with the item icon, then plays an item animation after the tip
 * closes. Each time the button is enabled, SetState reads the Car records from game data and shows
 * the item at index as owned or buyable. showedItemAniamtor gates whether the tip is shown, either
 * now or after FirstPurchaseSingleton's reward tip.
 */
using DarkTonic.MasterAudio;
using DG.Tweening;
using eeGames.Widget;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class FirstPurchaseItem : SDKComponent
{
    public string purchaseId = string.Empty;
    public bool isOutletPanel;

    public bool removeAds = true;

    public float price = 0;

    public Image icon;

    public Text addText;
    public Text priceText;

    public bool showedItemAniamtor = false;

    public int index = 0;

    public Image mask;
    public Image buyButton;

    public UnityEvent purchaseReward = new UnityEvent();
    public UnityEvent ItemAniamtionInitEvenet = new UnityEvent();
    public UnityEvent ItemAniamtionEvenet = new UnityEvent();

    public void Start()
    {
        // The listener is added once in Start. A Button must sit on the same object, or this line
        // throws.
        gameObject.GetComponent<Button>().onClick.AddListener(this.OnPurchase);
    }

    private void OnEnable()
    {
        Debug.Log("set state ");
        // Runs on every activation, so reopening the panel shows the ownership state saved in game
        // data.
        SetState();
        
    }

    //购买  
    public void OnPurchase()
    {
        SDKManager.Instance().BillItem(this,purchaseId);
        AnalyticsEvent.LogItemClickEvent("first purchase item" + purchaseId);
    }
    public override void BuySucceeded()
    {
        string info = gameObject.name + "-> purchased _> Removead : " + removeAds;
        Debug.Log(info);

        if (removeAds)
            SDKManager.Instance().CloseAdMobeInterstitialAllTheTime();
        if (ItemAniamtionInitEvenet != null)
        {
            ItemAniamtionInitEvenet.Invoke();
            Debug.Log("play animation ");
        }
            
        if(!isOutletPanel)
        {
            // The owned look is applied here only for non-outlet items that have a mask. Outlet
            // items get theirs from SetState(false) after the tip.
            if (mask != null)
            {
                // A mask scale of 1.5 shows the owned overlay, and SetState uses zero to hide it.
                mask.GetComponent<RectTransform>().localScale = Vector3.one * 1.5f;
                GetComponent<Button>().enabled = false;
                buyButton.gameObject.SetActive(false);
                // FindChild needs a child named "Saltprize". If it is missing, this line throws.
                transform.FindChild("Saltprize").gameObject.SetActive(false);
            }
            

        }


        if (purchaseReward != null)
            purchaseReward.Invoke();

        // When this is the first purchase, the tip is handed to the singleton, so it appears only
        // after the first-purchase reward tip has closed instead of on top of it.
        if(showedItemAniamtor && !FirstPurchaseSingleton.instance.FirstPurchaseReward)
        {
            showedItemAniamtor = false;
            // Assigning replaces any action stored earlier by another item, so only the last
            // purchase's tip is deferred.
            FirstPurchaseSingleton.instance.actionAfterFirstRewardTip = this.ShowItemAniamtorWithoutCheck;
        }

        // This does nothing unless showedItemAniamtor is still true.
        ShowItemAniamtor();

        AnalyticsEvent.LogItemSuccessEvent("first purchase item" + purchaseId);
        


    }


    public void ShowItemAniamtor()
    {
        if (!showedItemAniamtor)
            return;
        ShowItemAniamtorWithoutCheck();
    }
    [ContextMenu("ShowItemAniamtorWithoutDelay")]
    public void ShowItemAniamtorWithoutCheck()
    {
        // The tip appears 0.5 s after the call, whether it comes from BuySucceeded or from the
        // singleton's callback.
        DOVirtual.DelayedCall(0.5f, () =>
       {
           ShowItemAniamtorWithoutDelay();
       });
    }
    void ShowItemAniamtorWithoutDelay()
    {
        // Non-outlet items return here without clearing showedItemAniamtor.
        if (!isOutletPanel)
            return;
        showedItemAniamtor = false;
        WidgetManager.Instance.Push(WidgetName.OutletsTipPanel,true,true,false);
        // If the widget is not an ItemsTipW, the cast gives null and SetIcons throws.
        var ItemsTipW = WidgetManager.Instance.GetWidget(WidgetName.OutletsTipPanel) as ItemsTipW;
        ItemsTipW.SetIcons(new Sprite[] { this.icon.sprite});
        // The listener removes itself, so each show's callback runs on the next hide alone.
        UnityAction onHide = null;
        onHide = () => {
            ItemsTipW.OnHide.RemoveListener(onHide);
            AniamtorAfterTip();
        };
        ItemsTipW.OnHide.AddListener(onHide);
    }
    [ContextMenu("AniamtorAfterTip")]
    void AniamtorAfterTip()
    {
        if (ItemAniamtionEvenet != null)
        {
            // The animation event and the sound wait 1 s. SetState(false) below runs at once, so
            // the button and tag update before the animation without touching the mask scale.
            DOVirtual.DelayedCall(1f, () =>
            {
                ItemAniamtionEvenet.Invoke();
                MasterAudio.PlaySound("VS");
  
            });
            SetState(false);
        }
    }
    //设定状态
    public void SetState(bool isSetMask = true)
    {
        if (mask == null)
            return;
        // Loads every Car record on each call, in the order GetKeysBySchema returns the keys.
        // index must be smaller than that count.
        List<GameDataEditor.GDECarData> carDatas = new List<GameDataEditor.GDECarData>();
        List<string> carKeys = Main.Sington().GetKeysBySchema("Car");
        for (int i = 0; i < carKeys.Count; i++)
        {
            GameDataEditor.GDECarData data;
            GameDataEditor.GDEDataManager.DataDictionary.TryGetCustom(carKeys[i], out data);
            carDatas.Add(data);
        }

        // Example: index 2 reads the third Car record; if it is unlocked, the item is shown as
        // owned and its button is disabled.
        if (carDatas[index].isunlcok)
        {
            if(isSetMask)
                mask.GetComponent<RectTransform>().localScale = Vector3.one * 1.5f;
            GetComponent<Button>().enabled = false;
            buyButton.gameObject.SetActive(false);
            transform.FindChild("Saltprize").gameObject.SetActive(false);
            Debug.Log("---->>>buy success");
        }
        else
        {
            if(isSetMask)
                mask.GetComponent<RectTransform>().localScale = Vector3.zero;
            GetComponent<Button>().enabled = true;
            buyButton.gameObject.SetActive(true);
            transform.FindChild("Saltprize").gameObject.SetActive(true);

        }

    }

}
