// The garage half of the Garage scene: the car strip and the paint, wheel and image strips with
// their cell prefabs, the car preview, the unlock and message dialogs and the shop widget.
using eeGames.Widget;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// A static field, so each Garage() call replaces the manager kept from the last one.
    /// </summary>
    static WidgetManager widgetManager;

    static partial void GaragePrefabs()
    {
        Resources.Register("Cells/BuyCarItemView", () =>
        {
            BuyCarItemView cell = Make.Add<BuyCarItemView>("BuyCarItemView");
            cell.view = Make.Image("View", cell.transform);
            cell.lockObj = Make.Image("LockObj", cell.transform, "UI/Lock").gameObject;
            cell.giftImage = Make.Image("GiftImage", cell.transform, "UI/Gift").gameObject;
            // Both car9 images use the same UI/Gold sprite.
            cell.car9Sprite = Make.Image("Car9Sprite", cell.transform, "UI/Gold").gameObject;
            cell.car9Sprite2 = Make.Image("Car9Sprite2", cell.transform, "UI/Gold").gameObject;
            cell.gameObject.AddComponent<Button>().onClick.AddListener(cell.OnClick);
            return cell.gameObject;
        });
        // The three item cells differ only in path and ItemType.
        ItemCell("Cells/PaintItemView", CarItemsView.ItemType.paint);
        ItemCell("Cells/WheelItemView", CarItemsView.ItemType.wheel);
        ItemCell("Cells/ImageItemView", CarItemsView.ItemType.image);
    }

    static void ItemCell(string path, CarItemsView.ItemType type)
    {
        // The lambda captures type, so each registered factory stamps its own ItemType on the
        // cells it builds.
        Resources.Register(path, () =>
        {
            CarItemsView cell = Make.Add<CarItemsView>("CarItemsView");
            cell.type = type;
            cell.view = Make.Image("View", cell.transform);
            cell.lockObj = Make.Image("LockObj", cell.transform, "UI/Lock").gameObject;
            Button button = cell.gameObject.AddComponent<Button>();
            button.onClick.AddListener(cell.OnClick);
            // Both listeners run on each click, in the order added: OnClick, then OnClick_Jump.
            button.onClick.AddListener(cell.OnClick_Jump);
            return cell.gameObject;
        });
    }

    static EnhancedScrollerCellView Cell(string path)
    {
        // Looks up the cell prefab by the same paths GaragePrefabs registers and takes its
        // EnhancedScrollerCellView component.
        return Resources.Load<GameObject>(path).GetComponent<EnhancedScrollerCellView>();
    }

    static partial void Garage()
    {
        Garage garage = Make.Add<Garage>("Garage");
        Transform g = garage.transform;
        EnhancedScroller scroller = Make.Add<EnhancedScroller>("CarScroller", g);
        // Each strip has its own scroller object carrying its control. The control gets back that
        // scroller, its cell prefab and the garage, and the local scroller is reused for the next
        // strip.
        BuyCarControl cars = garage.buyCarControl = scroller.gameObject.AddComponent<BuyCarControl>();
        cars.scroller = scroller; cars.cellViewPrefab = Cell("Cells/BuyCarItemView"); cars.garage = garage;
        scroller = Make.Add<EnhancedScroller>("PaintScroller", g);
        PaintItemControl paints = garage.paintItemControl = scroller.gameObject.AddComponent<PaintItemControl>();
        paints.scroller = scroller; paints.cellViewPrefab = Cell("Cells/PaintItemView"); paints.garage = garage;
        scroller = Make.Add<EnhancedScroller>("WheelScroller", g);
        WheelItemControl wheels = garage.wheelItemControl = scroller.gameObject.AddComponent<WheelItemControl>();
        wheels.scroller = scroller; wheels.cellViewPrefab = Cell("Cells/WheelItemView"); wheels.garage = garage;
        scroller = Make.Add<EnhancedScroller>("ImageScroller", g);
        ImageItemControl images = garage.imageItemControl = scroller.gameObject.AddComponent<ImageItemControl>();
        images.scroller = scroller; images.cellViewPrefab = Cell("Cells/ImageItemView"); images.garage = garage;
        garage.paintView = Make.Image("PaintView", g);
        garage.wheelChanger = Make.Obj("WheelChanger", g).AddComponent<PartyBusWheelChanger>();
        // The garage wheel changer starts on Car_0, as the truck's does in the driving scene.
        garage.wheelChanger.carName = "Car_0";
        garage.imageView = Make.Image("ImageView", g);

        WatchAdToUnlockItem unlock = Make.Add<WatchAdToUnlockItem>("WatchAdToUnlockItem");
        // The unlock panel starts inactive; its text and three buttons are its children.
        unlock.unlockPanel = Make.UI("UnlockPanel", unlock.transform, false);
        Transform u = unlock.unlockPanel.transform;
        unlock.infoText = Make.Text("InfoText", u);
        unlock.priceText = Make.Text("PriceText", u);
        Make.Button("BuyButton", u, unlock.OnBuy);
        Make.Button("WatchButton", u, unlock.OnWatch);
        Make.Button("CloseButton", u, unlock.OnClose);

        InfoWindowsCtrl info = Make.Add<InfoWindowsCtrl>("InfoWindowsCtrl");
        info.infoPanel = Make.UI("InfoPanel", info.transform, false);
        Transform p = info.infoPanel.transform;
        info.infoText = Make.Text("InfoText", p);
        info.okButton = Make.Button("OkButton", p, info.OnClose).gameObject;
        info.yesButton = Make.Button("YesButton", p, info.OnYes).gameObject;
        // OK and No both call OnClose; only Yes calls OnYes.
        info.noButton = Make.Button("NoButton", p, info.OnClose).gameObject;

        widgetManager = Make.Add<WidgetManager>("WidgetManager");
        // The shop widget is built inactive under the manager, given the ShopPanle id and added to
        // the manager's widget list.
        Widget shop = Make.Add<Widget>("ShopPanle", widgetManager.transform, false);
        shop.Id = WidgetName.ShopPanle;
        widgetManager.widgets.Add(shop);
    }
}
