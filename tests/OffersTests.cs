// The garage's offers (first-purchase button, panel, pages, rewards and tips, the garage tip, the
// free-mode lock and its purchase panel) and ModeInfo, played from a fresh start.
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Checks the Garage's offers from a fresh start: the first-purchase button, its two-page panel,
/// purchase results and their tips, the garage tip, the free-mode lock and purchase panel, and
/// ModeInfo's stored car position and first-run reset. Purchases succeed only once
/// Unibiller.CompleteNextPurchase has been called, so tests arm it just before the buying click and
/// read results from UI state, PlayerPrefs and the printed log.
/// </summary>
public class OffersTests : GameTest
{
    static string Sprite(string name) { return Get<Image>(name).sprite.name; }

    /// <summary>
    /// Calls the top bar's handler directly because the first-purchase button stays hidden on a
    /// fresh start.
    /// </summary>
    static void OpenPanel() { Run("load Garage", "wait 1", "call TopBar TopBarW.OnFirstPuechaseClick", "wait 0.1"); }

    /// <summary>
    /// Returns the output of the buy and entry clicks; the purchase is armed after the panel opens,
    /// just before BuyFreeModeButton.
    /// </summary>
    static string EnterFreeMode()
    {
        Run("load Garage", "wait 1", "click FreeModeButton");
        Unibiller.CompleteNextPurchase();
        return Run("click BuyFreeModeButton", "click FreeModeButton", "wait 1");
    }

    [Fact]
    public void FirstPurchaseButtonShowsFromThreePlayedLevels()
    {
        Run("load Garage", "wait 1");
        Assert.False(Active("FirstPurchaseCheckButton"));
        // A star saved for Level_2 is enough for the button to appear after a reload.
        Run("pref Level_2_nowStars 1", "load Garage", "wait 1");
        Assert.True(Active("FirstPurchaseCheckButton"));
        Run("click FirstPurchaseCheckButton");
        Assert.True(Active("FirstPurchasePanel"));
    }

    [Fact]
    public void PanelShowsOwnedStateAndRefusesPurchase()
    {
        OpenPanel();
        // A zero-scale mask marks the car as not owned; the unarmed click is refused but still
        // logged, and interstitials stay on.
        Assert.Equal(Vector3.zero, Obj("CarItem/Mask").transform.localScale);
        Assert.True(Active("CarItem/BuyButton") && Active("CarItem/Saltprize"));
        Assert.False(Active("CarItem/CarRewardButton/Owned"));
        string output = Run("click CarItem");
        Assert.Contains("purchase refused: first_car", output);
        Assert.Contains("analytics: Item Click | first purchase itemfirst_car", output);
        Assert.Equal(0, PlayerPrefs.GetInt("InterstitialAdsOff"));
    }

    [Fact]
    public void PagesStopAtTheEdgesWithBlackArrows()
    {
        OpenPanel();
        // An arrow turns black at the edge it cannot pass, and the page stays as it was.
        Run("click LeftButton", "wait 0.1");
        Assert.Equal(Color.black, Get<Image>("LeftButton").color);
        Assert.True(Active("Page0"));
        Run("click RightButton", "wait 0.1");
        Assert.Equal(Color.white, Get<Image>("LeftButton").color);
        Assert.True(Active("Page1") && !Active("Page0"));
        Run("click RightButton", "wait 0.1");
        Assert.Equal(Color.black, Get<Image>("RightButton").color);
        Assert.True(Active("Page1"));
    }

    [Fact]
    public void CompletedPurchaseRewardsAndHidesTheButton()
    {
        Run("pref Level_2_nowStars 1");
        OpenPanel();
        Assert.True(Active("FirstPurchaseCheckButton"));
        Unibiller.CompleteNextPurchase();
        // Success logs, turns interstitials off, shows the owned mask at 1.5 scale, hides buy and
        // price, opens the tip and hides the top-bar button; reopening shows the car as owned.
        string output = Run("click CarItem", "wait 2");
        Assert.Contains("analytics: Item Success | first purchase itemfirst_car", output);
        Assert.Equal(1, PlayerPrefs.GetInt("InterstitialAdsOff"));
        Assert.Equal(new Vector3(1.5f, 1.5f, 1.5f), Obj("CarItem/Mask").transform.localScale);
        Assert.False(Active("CarItem/BuyButton") || Active("CarItem/Saltprize"));
        Assert.True(Active("FirstPurchaseTipPanel"));
        Assert.False(Active("FirstPurchaseCheckButton"));
        Run("click FirstPurchaseTipPanel/CloseButton", "click FirstPurchasePanel/CloseButton", "call TopBar TopBarW.OnFirstPuechaseClick");
        Assert.True(Active("CarItem/CarRewardButton/Owned"));
    }

    [Fact]
    public void FirstPurchaseTipShowsOnceThenTheOutletTip()
    {
        OpenPanel();
        Run("click RightButton", "wait 0.1");
        Unibiller.CompleteNextPurchase();
        Run("click OutletItem", "wait 2");
        // The first-purchase tip comes first and the outlet tip waits until it closes; closing the
        // outlet tip plays VS and sets the car and scene unlock prefs.
        Assert.True(Active("FirstPurchaseTipPanel") && !Active("OutletsTipPanel"));
        Run("click FirstPurchaseTipPanel/CloseButton", "wait 1");
        Assert.Equal("UI/OutletIcon", Sprite("OutletsTipPanel/Icon"));
        Assert.Contains("sound: VS", Run("click OutletsTipPanel/CloseButton", "wait 1.5"));
        Assert.Equal(1, PlayerPrefs.GetInt("Car_3_isunlcok"));
        Assert.Equal(1, PlayerPrefs.GetInt("SceneData_1_isunlcok"));
        Run("click LeftButton", "wait 0.1");
        Unibiller.CompleteNextPurchase();
        // The first-purchase tip does not show again for a later purchase.
        Run("click CashItem", "wait 3");
        Assert.False(Active("FirstPurchaseTipPanel"));
        Assert.Equal(8000, Main.Sington().GetUserData().money);
    }

    [Fact]
    public void RefusedOutletKeepsItsTipForItsOwnPurchaseAndEachTipAnimatesOnce()
    {
        OpenPanel();
        // This outlet click is refused, so closing the cash purchase's tip must not bring up the
        // outlet tip; only the outlet's own completed purchase shows it.
        Run("click RightButton", "wait 0.1", "click OutletItem", "click LeftButton", "wait 0.1");
        Unibiller.CompleteNextPurchase();
        Run("click CashItem", "wait 2", "click FirstPurchaseTipPanel/CloseButton", "wait 1");
        Assert.False(Active("OutletsTipPanel"));
        Run("click RightButton", "wait 0.1");
        Unibiller.CompleteNextPurchase();
        Run("click OutletItem", "wait 1");
        Assert.True(Active("OutletsTipPanel"));
        Assert.Contains("sound: VS", Run("click OutletsTipPanel/CloseButton", "wait 1.5"));
        // Replaying the item animation and closing again must play VS only once in this output.
        string output = Run("menu OutletItem FirstPurchaseItem ShowItemAniamtorWithoutDelay", "wait 1", "click OutletsTipPanel/CloseButton", "wait 1.5");
        Assert.Single(Regex.Matches(output, "sound: VS"));
    }

    [Fact]
    public void FillWritesTheItemsInHierarchyOrder()
    {
        OpenPanel();
        FirstPurchaseFill fill = Get<FirstPurchaseFill>("Page0");
        // Clearing the list and changing price 1 shows that GetCashButtons rebuilds in hierarchy
        // order, so index 1 lands on CarItem and is shown as "$2.50".
        fill.cashButtons.Clear();
        fill.itemsPurchasePrice[1] = 2.5f;
        Run("menu Page0 FirstPurchaseFill GetCashButtons", "menu Page0 FirstPurchaseFill FillInfos");
        Assert.Equal(new[] { "CashItem", "CarItem" }, fill.cashButtons.ConvertAll(b => b.name));
        Assert.Equal("$2.50", Get<Text>("CarItem/PriceText").text);
        Assert.Equal("first_car", Get<FirstPurchaseItem>("CarItem").purchaseId);
        Assert.Equal("UI/CarIcon", Sprite("CarItem/Icon"));
        Assert.Equal("A new truck", Get<Text>("CarItem/AddText").text);
    }

    [Fact]
    public void GarageTipChoosesTheButtonAndGoes()
    {
        Run("load Garage", "wait 1");
        Assert.Contains("click first purchase", Run("click TargetButton"));
        Assert.Equal("UI/TargetButtonChoosed", Sprite("TargetButton"));
        Assert.True(Active("FirstPurchasePanel"));
        // Commands.Find throws ArgumentException for a name it cannot find, so this checks that
        // GarageTip is gone.
        Assert.Throws<System.ArgumentException>(() => Obj("GarageTip"));
    }

    [Fact]
    public void LockInfoShowsTheStarsWhileLocked()
    {
        Run("load Garage", "wait 1");
        Assert.True(Active("FreeModeObj") && !Active("FreeModeButton/Tip"));
        // A fresh start has 5 of the 60 stars needed.
        Assert.Equal("60", Get<Text>("DestStarNumber").text);
        Assert.Equal("5", Get<Text>("NowStarNumber").text);
        Assert.Equal("5/60", Get<Text>("NowAndDestStarNumber").text);
    }

    [Fact]
    public void PurchasePanelShowsProgressAndRefusesUnpaid()
    {
        Run("load Garage", "wait 1", "click FreeModeButton", "wait 0.1");
        Assert.Equal("5", Get<Text>("NowStar").text);
        Assert.Equal("60", Get<Text>("DestStar3").text);
        // The slider fills 5/60 ≈ 0.083.
        Assert.Equal(5f / 60, Get<Image>("ProsessSliderImage").fillAmount, 3);
        Assert.Equal("$3.99", Get<Text>("FreeModePopPanel/PriceText").text);
        Assert.True(Active("LockFreemodeImage") && !Active("NomalFreemodeImage"));
        // None of these calls may unlock free mode: the unarmed buy is refused, three errors are
        // logged, the panel stays and the scene stays Garage.
        string output = Run("click BuyFreeModeButton", "click FreeModePopPanel/CloseButton", "call FreeModePopPanel FreeModePopPanel.BuySucceeded",
            "call FreeModeButton FreeModeLockInfo.UnlockMode", "set ModeInfoSington ModeInfo.useStarUnlock true", "click FreeModeButton", "wait 1");
        Assert.Contains("purchase refused: FreeModeKey_6", output);
        Assert.Equal(3, Regex.Matches(output, "error: ").Count);
        Assert.Contains("analytics: Unlock Item Click | FreeMode | ByDollar", output);
        Assert.True(Active("FreeModePopPanel"));
        Assert.Equal("Garage", Application.loadedLevelName);
    }

    [Fact]
    public void BoughtFreeModeStaysUnlockedAndIsEntered()
    {
        // With 60 stars and a completed purchase the lock hides and a tip shows; after entering
        // and returning, neither shows.
        Run("pref Level_0_nowStars 60", "load Garage", "wait 1", "click FreeModeButton");
        Unibiller.CompleteNextPurchase();
        string output = Run("click BuyFreeModeButton");
        Assert.Contains("analytics: Unlock Item Success | FreeMode | ByDollar", output);
        Assert.False(Active("FreeModePopPanel") || Active("FreeModeObj"));
        Assert.True(Active("FreeModeButton/Tip"));
        Run("click FreeModeButton", "wait 1");
        Assert.Equal("ingame", Application.loadedLevelName);
        Assert.True(ModeInfo.GetSington().IsInFreeMode());
        Run("load Garage", "wait 1");
        Assert.False(Active("FreeModeObj") || Active("FreeModeButton/Tip"));
    }

    [Fact]
    public void ModeInfoKeepsCarPositionAndResetsOnlyOnFirstRun()
    {
        EnterFreeMode();
        // Trim drops the whitespace around each printed value.
        Assert.Equal("(1, 2, 3)", Run("call ModeInfoSington ModeInfo.StoreCarPosition 1,2,3 0,90,0", "call ModeInfoSington ModeInfo.oldCarPosition").Trim());
        // On a normal start GameStartSet keeps free mode on.
        Assert.Equal("True", Run("call ModeInfoSington ModeInfo.GameStartSet", "call ModeInfoSington ModeInfo.IsInFreeMode").Trim());
        // Once FristTime_Set is 0, GameStartSet clears free mode.
        Assert.Equal("False", Run("pref FristTime_Set 0", "call ModeInfoSington ModeInfo.GameStartSet", "call ModeInfoSington ModeInfo.IsInFreeMode").Trim());
    }
}
