// The garage's jobs: the car strip, and the paint, wheel and image strips with their unlocks.
using DarkTonic.MasterAudio;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Loads the Garage before each test and checks its strips by clicking: a car cell sets the current
/// car, its playlist and the item strips, and locked wheel, paint and image cells open an unlock
/// panel whose coin, gold or ad path unlocks and mounts the item or offers the shop or a tip.
/// Balances come from the user data, lock state from each cell's LockObj child.
/// </summary>
public class GarageTests : GameTest
{
    static int Money { get { return Main.Sington().GetUserData().money; } }
    static int Gold { get { return Main.Sington().GetUserData().gold; } }
    static bool Locked(string cell) { return Active(cell + "/LockObj"); }

    /// <summary>
    /// Runs after the base constructor has started a fresh host, so each test begins in a newly
    /// loaded Garage.
    /// </summary>
    public GarageTests() { Run("load Garage", "wait 1"); }

    [Fact]
    public void CarStrip_ShowsEveryCarAndAClickedCellBecomesTheCurrentCar()
    {
        Assert.Equal(15, Obj("CarScroller").transform.childCount);
        Assert.Equal("Icon/CarIcons/5", Get<Image>("CarScroller/Cell_4_4/View").overrideSprite.name);
        Assert.True(Active("CarScroller/Cell_4_4/GiftImage"));
        Assert.True(Active("CarScroller/Cell_7_2/Car9Sprite") && Active("CarScroller/Cell_7_2/Car9Sprite2"));
        Assert.True(Locked("CarScroller/Cell_3_3"));
        Assert.False(Locked("CarScroller/Cell_5_0"));

        // Clicking a cell makes its car current, starts its playlist and rebuilds the paint and
        // wheel strips; the wheel cell holds the very object in the car's wheel list.
        string output = Run("click CarScroller/Cell_4_4", "wait 1");
        Assert.Equal(4, Get<Garage>("Garage").nowCar);
        Assert.Contains("playlist: Cover", output);
        Assert.Equal(9, Obj("PaintScroller").transform.childCount);
        Assert.Same(Get<Garage>("Garage").cars[4].wheel_list[2], Get<CarItemsView>("WheelScroller/Cell_8_2")._data);

        Assert.Contains("playlist: car9", Run("click CarScroller/Cell_5_0", "wait 1"));
        Assert.Equal(0, Get<Garage>("Garage").nowCar);
        // The chosen playlist must also become the start playlist.
        Assert.Equal("car9", PlaylistController.InstanceByName("PlaylistController", true).startPlaylistName);

        // Jumping to car 2 puts Cell_7_2 in the centre slot, two cells past the scroll position.
        Run("call CarScroller BuyCarControl.JumpTo 2");
        Assert.Equal(5f, Get<EnhancedScroller>("CarScroller").ScrollPosition);
    }

    [Fact]
    public void ItemStrips_LockedWheelAsksAndBuyingItWithCoinsMountsAndKeepsIt()
    {
        Run("click WheelScroller/Cell_1_1", "wait 1");
        Assert.Equal("Do you wanna unlock this tyre?", Get<Text>("UnlockPanel/InfoText").text);
        Assert.Equal("2000", Get<Text>("UnlockPanel/PriceText").text);
        Assert.Equal("Car_0_wheel_0", Get<Garage>("Garage").cars[0].nowwheel.Key);

        // Buying spends 2000 of the starting 3000, closes the panel, unlocks the wheel and mounts
        // it in the data and as WheelChanger's first child.
        string output = Run("click BuyButton", "wait 1");
        Assert.Contains("sound: Buy", output);
        Assert.Equal(1000, Money);
        Assert.False(Active("UnlockPanel"));
        Assert.False(Locked("WheelScroller/Cell_1_1"));
        Assert.True(Get<Garage>("Garage").cars[0].wheel_list[1].isunlcok);
        Assert.Equal("Car_0_wheel_1", Get<Garage>("Garage").cars[0].nowwheel.Key);
        Assert.Equal("Wheel_1", Obj("WheelChanger").transform.GetChild(0).name);

        // Even the locked Cell_1_1 previews its colour on PaintView; the unlocked Cell_3_0 shows
        // white with no unlock panel.
        Run("click PaintScroller/Cell_1_1", "wait 1");
        Assert.Equal(new Color(1, 0, 0), Get<Image>("PaintView").color);
        Run("click PaintScroller/Cell_3_0", "wait 1");
        Assert.Equal(Color.white, Get<Image>("PaintView").color);
        Assert.False(Active("UnlockPanel"));
    }

    [Fact]
    public void CoinPath_AnEqualBalanceBuysThenTooFewCoinsOffersTheShop()
    {
        // An exactly equal balance still buys: 3000 − 3000 leaves 0. With 0 coins the paint buy
        // offers the shop; No returns to the unlock panel and Yes opens the shop without spending
        // or unlocking.
        Run("click WheelScroller/Cell_2_2", "wait 1", "click BuyButton");
        Assert.Equal(0, Money);
        Assert.False(Locked("WheelScroller/Cell_2_2"));

        Run("click PaintScroller/Cell_1_1", "wait 1", "click BuyButton");
        Assert.Equal("Not enough coins!\nDo you wanna buy some?", Get<Text>("InfoPanel/InfoText").text);
        Assert.True(Active("YesButton") && Active("NoButton"));
        Assert.False(Active("OkButton"));
        Run("click NoButton");
        Assert.Equal("Do you wanna unlock this paint?", Get<Text>("UnlockPanel/InfoText").text);
        Assert.True(Active("UnlockPanel"));
        Run("click BuyButton", "click YesButton");
        Assert.True(Active("ShopPanle"));
        Assert.False(Active("InfoPanel"));
        Assert.True(Locked("PaintScroller/Cell_1_1"));
        Assert.Equal(0, Money);
    }

    [Fact]
    public void GoldPath_ImagesTakeGoldNotCoinsAndTooLittleGoldIsATip()
    {
        // Images are paid in gold: the buy leaves 50 gold and the 3000 coins untouched; at 50 gold
        // the next image only gets an Ok tip and stays locked.
        Run("click ImageScroller/Cell_1_1", "wait 1");
        Assert.Equal("Do you wanna unlock this image?", Get<Text>("UnlockPanel/InfoText").text);
        Run("click BuyButton");
        Assert.Equal(50, Gold);
        Assert.Equal(3000, Money);
        Assert.False(Locked("ImageScroller/Cell_1_1"));

        Run("click ImageScroller/Cell_2_2", "wait 1", "click BuyButton");
        Assert.Equal("Not enough gold!", Get<Text>("InfoPanel/InfoText").text);
        Assert.True(Active("OkButton"));
        Assert.False(Active("YesButton"));
        Run("click OkButton", "wait 1");
        Assert.False(Active("InfoPanel"));
        Assert.True(Locked("ImageScroller/Cell_2_2"));
        Assert.Equal(50, Gold);
    }

    [Fact]
    public void AdPath_WatchingUnlocksWithoutPaying()
    {
        // With ads off the watch button only logs that no ad is available; with ads on the ad
        // unlocks and mounts the wheel without spending coins.
        Run("ads off", "click WheelScroller/Cell_2_2", "wait 1");
        Assert.Contains("no ad available", Run("click WatchButton"));
        Assert.True(Locked("WheelScroller/Cell_2_2"));

        string output = Run("ads on", "click WheelScroller/Cell_2_2", "wait 1", "click WatchButton");
        Assert.Contains("ad shown", output);
        Assert.Contains("sound: Buy", output);
        Assert.False(Locked("WheelScroller/Cell_2_2"));
        Assert.Equal(3000, Money);
        Assert.Equal("Car_0_wheel_2", Get<Garage>("Garage").cars[0].nowwheel.Key);
    }

    [Fact]
    public void Centring_ACellLeftOfCentreWrapsByTheCellCount()
    {
        // As JumpTo 2 centres Cell_7_2 at 7 − 2 = 5, Cell_1_1 would need 1 − 2 = −1, which wraps
        // by the 15 cells to 14.
        Run("click CarScroller/Cell_1_1", "wait 1");
        Assert.Equal(14f, Get<EnhancedScroller>("CarScroller").ScrollPosition);
        Assert.Equal(1, Get<Garage>("Garage").nowCar);
        Assert.Equal(6, Obj("WheelScroller").transform.childCount);
    }
}
