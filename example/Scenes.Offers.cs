// The garage's offers as the editor saved them: the top bar with the garage tip, the first-purchase
// button, panel (pages, items, reward buttons) and tips, and the free-mode button with its
// purchase panel.
using eeGames.Widget;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Runs from Scenes.Build for the Garage scene, right after Garage(). It builds the offer UI
    /// under a new Offers root and adds the first-purchase and tip panels under the widget
    /// manager's transform.
    /// </summary>
    static partial void Offers()
    {
        Transform root = Make.UI("Offers").transform;
        Make.Obj("FirstPurchaseSingleton").AddComponent<FirstPurchaseSingleton>();

        TopBarW topBar = Make.Add<TopBarW>("TopBar", root);
        // Both this button and FirstPurchaseCheckButton below call the top bar's
        // OnFirstPuechaseClick, so either one leads to the same handler.
        Button target = Make.Button("TargetButton", topBar.transform, topBar.OnFirstPuechaseClick);
        // The ThreeStateButton wraps the target button. Its normal sprite is whatever the button's
        // Image already shows, and its chosen sprite is loaded separately.
        ThreeStateButton three = target.gameObject.AddComponent<ThreeStateButton>();
        three._button = target;
        three.normalSprite = target.GetComponent<Image>().sprite;
        three.choosedSprite = Make.Sprite("UI/TargetButtonChoosed");
        // The garage tip keeps a reference to this three-state button rather than to the plain
        // Button.
        Make.Image("GarageTip", root, "UI/GarageTip").gameObject.AddComponent<GarageTip>().targetButton = three;
        Make.Button("FirstPurchaseCheckButton", root, topBar.OnFirstPuechaseClick).gameObject.AddComponent<FirstPurchaseCheckButton>();

        // The first-purchase panel, built open so that the editor's menus see every child.
        Transform widgets = widgetManager.transform;
        Widget panel = Make.Add<Widget>("FirstPurchasePanel", widgets);
        panel.Id = WidgetName.FirstPurchasePanel;
        Make.Button("CloseButton", panel.transform, panel.Hide);
        FirstPurchaseControl control = panel.gameObject.AddComponent<FirstPurchaseControl>();
        control.leftButton = Make.Button("LeftButton", panel.transform);
        control.rightButton = Make.Button("RightButton", panel.transform);
        // SelectType1 pages between Page0 and Page1, and maxPage matches the two entries in pages.
        SelectType1 select = control.selectType1 = Make.Add<SelectType1>("SelectType1", panel.transform);
        Transform page0 = Make.UI("Page0", select.transform).transform;
        Transform page1 = Make.UI("Page1", select.transform).transform;
        select.pages = new[] { page0.gameObject, page1.gameObject };
        select.maxPage = 2;

        // The cash item is built without the car extras (mask, buy-button image, Saltprize).
        // Buying it grants CashReward(5000), the "5000 coins" of the fill data below.
        Item("CashItem", page0, 0, false).purchaseReward.AddListener(() => control.CashReward(5000));
        // This is the car item at index 1. Its purchase grants CarReward(1), and its reward button
        // checks car 1, so the owned mark follows the car the purchase gives.
        FirstPurchaseItem carItem = Item("CarItem", page0, 1, true);
        carItem.purchaseReward.AddListener(() => control.CarReward(1));
        RewardButton("CarRewardButton", carItem.transform, false, 1);
        // The outlet item on Page1 grants car 3 and map 1, and its two reward buttons check that
        // same car 3 and map 1. Its icon, price and text are set here by hand, while the fill
        // component sits on Page0 and holds only two entries.
        FirstPurchaseItem outlet = Item("OutletItem", page1, 3, true);
        outlet.purchaseId = "first_outlet";
        outlet.icon.sprite = Make.Sprite("UI/OutletIcon");
        outlet.priceText.text = "$9.99";
        outlet.addText.text = "A truck and a map";
        outlet.isOutletPanel = true;
        outlet.showedItemAniamtor = true;
        outlet.purchaseReward.AddListener(() => control.CarReward(3));
        outlet.purchaseReward.AddListener(() => control.MapReward(1));
        RewardButton("CarRewardButton", outlet.transform, false, 3);
        RewardButton("MapRewardButton", outlet.transform, true, 1);

        // The four lists are parallel. Position 0 describes the cash item (first_cash, 1.99, cash
        // icon, "5000 coins") and position 1 the car item (first_car, 4.99, car icon, "A new
        // truck").
        FirstPurchaseFill fill = page0.gameObject.AddComponent<FirstPurchaseFill>();
        fill.itemsPurchaseKey.AddRange(new[] { "first_cash", "first_car" });
        fill.itemsPurchasePrice.AddRange(new[] { 1.99f, 4.99f });
        fill.cashButtonsIcons.AddRange(new[] { Make.Sprite("UI/CashIcon"), Make.Sprite("UI/CarIcon") });
        fill.headerInfo.AddRange(new[] { "5000 coins", "A new truck" });
        // GetCashButtons, FillInfos and GetStateCheckItems run while Page1 and the panel are still
        // active. Both are switched off only afterwards.
        fill.GetCashButtons();
        fill.FillInfos();
        control.GetStateCheckItems();
        page1.gameObject.SetActive(false);
        panel.gameObject.SetActive(false);

        FirstPurchaseTipW firstTip = Make.Add<FirstPurchaseTipW>("FirstPurchaseTipPanel", widgets, false);
        firstTip.Id = WidgetName.FirstPurchaseTipPanel;
        Make.Button("CloseButton", firstTip.transform, firstTip.Hide);
        ItemsTipW itemsTip = Make.Add<ItemsTipW>("OutletsTipPanel", widgets, false);
        itemsTip.Id = WidgetName.OutletsTipPanel;
        // ItemsTipW gets a single icon Image, so its SetIcons shows at most the first sprite it is
        // given and hides that icon when given none.
        itemsTip.icons = new[] { Make.Image("Icon", itemsTip.transform) };
        Make.Button("CloseButton", itemsTip.transform, itemsTip.Hide);
        // Only these three widgets are added to the manager's list here, each one after its Id was
        // set.
        widgetManager.widgets.AddRange(new Widget[] { panel, firstTip, itemsTip });

        // The free-mode button and the panel that sells its unlock.
        Button freeButton = Make.Button("FreeModeButton", root);
        // FreeModeLockInfo sits on the free-mode button, handles its clicks and holds its star
        // texts, lock image and tip. Each star and lock field is a one-element array.
        FreeModeLockInfo lockInfo = freeButton.gameObject.AddComponent<FreeModeLockInfo>();
        freeButton.onClick.AddListener(lockInfo.OnFreeModeClick);
        lockInfo.destStarNumber = new[] { Make.Text("DestStarNumber", freeButton.transform) };
        lockInfo.nowStarNumber = new[] { Make.Text("NowStarNumber", freeButton.transform) };
        lockInfo.nowAndDestStarNumber = new[] { Make.Text("NowAndDestStarNumber", freeButton.transform) };
        lockInfo.freeModeObj = new[] { Make.Image("FreeModeObj", freeButton.transform, "UI/Lock").gameObject };
        lockInfo.tip = Make.Image("Tip", freeButton.transform, "UI/Tip").gameObject;

        FreeModePopPanel pop = Make.Add<FreeModePopPanel>("FreeModePopPanel", root, false);
        // The lock info gets the pop panel's GameObject, not its component.
        lockInfo.freeModePopPanel = pop.gameObject;
        pop.isuseAnalytics = true;
        pop.analyticsKey = "FreeMode";
        pop.destStar = Make.Text("DestStar", pop.transform);
        pop.nowStar = Make.Text("NowStar", pop.transform);
        pop.destStar2 = Make.Text("DestStar2", pop.transform);
        pop.nowStar2 = Make.Text("NowStar2", pop.transform);
        pop.destStar3 = Make.Text("DestStar3", pop.transform);
        pop.ProsessSliderImage = Make.Image("ProsessSliderImage", pop.transform, "UI/Progress");
        pop.freeModeFriceText = Make.Text("FreeModeFriceText", pop.transform);
        pop.priceText = Make.Text("PriceText", pop.transform);
        pop.LockFreemodeImage = Make.Image("LockFreemodeImage", pop.transform, "UI/Lock").gameObject;
        pop.nomalFreemodeImage = Make.Image("NomalFreemodeImage", pop.transform, "UI/FreeMode").gameObject;
        Make.Button("BuyFreeModeButton", pop.transform, pop.OnRealMoneyBuy);
        Make.Button("CloseButton", pop.transform, pop.HideFreePanel);
        // The panel's UnlockMode event is wired to the lock info's UnlockMode, so an unlock
        // reported by the pop panel reaches the free-mode button.
        pop.UnlockMode.AddListener(lockInfo.UnlockMode);
    }

    /// <summary>
    /// Builds one offer as a button under page, with a FirstPurchaseItem holding its index and its
    /// Icon, AddText and PriceText children. Only when carItem is true does it add the Owned mask,
    /// the buy-button image and a Saltprize image, and the Saltprize image is not stored on the
    /// item.
    /// </summary>
    static FirstPurchaseItem Item(string name, Transform page, int index, bool carItem)
    {
        Button button = Make.Button(name, page);
        FirstPurchaseItem item = button.gameObject.AddComponent<FirstPurchaseItem>();
        item.index = index;
        item.icon = Make.Image("Icon", button.transform);
        item.addText = Make.Text("AddText", button.transform);
        item.priceText = Make.Text("PriceText", button.transform);
        if (!carItem) return item;
        item.mask = Make.Image("Mask", button.transform, "UI/Owned");
        item.buyButton = Make.Image("BuyButton", button.transform, "UI/BuyButton");
        Make.Image("Saltprize", button.transform, "UI/Saltprize");
        return item;
    }

    static void RewardButton(string name, Transform item, bool isMap, int index)
    {
        // CheckState on this component shows the Owned child when map index (isMap true) or car
        // index is unlocked, read through its FirstPurchaseControl.
        FirstPurchaseButtonStateCheck check = Make.Button(name, item).gameObject.AddComponent<FirstPurchaseButtonStateCheck>();
        check.isMap = isMap;
        check.index = index;
        check.owned = Make.Image("Owned", check.transform, "UI/Owned", false).gameObject;
    }
}
