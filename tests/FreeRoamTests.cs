// Free roam: mode UI, mission points, fuel gauge and burn, fuel popup, flying gift, button press
// scale. The free-mode side is reached by buying free mode in the Garage, as a player does.
using System.Text.RegularExpressions;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Drives the ingame scene through the command host to check free roam: mode groups, mission points
/// cycling between an in-use list and a pool, fuel burn and its popup, the flying gift and reward
/// payout. Most tests enter free mode through EnterFreeMode, force fuel states by writing gameOil
/// through User, and read results from UI text, component fields, Time.timeScale and the printed
/// log.
/// </summary>
public class FreeRoamTests : GameTest
{
    /// <summary>
    /// Looked up on each access, so after a scene load it returns whatever user data Main.Sington
    /// holds at that moment.
    /// </summary>
    static GDEUserData User { get { return Main.Sington().GetUserData(); } }

    /// <summary>
    /// The purchase is armed before BuyFreeModeButton is clicked, or the buy is refused; the first
    /// FreeModeButton click opens the purchase panel and the second, after buying, loads ingame.
    /// </summary>
    static void EnterFreeMode()
    {
        Run("load Garage", "wait 1");
        Unibiller.CompleteNextPurchase();
        Run("click FreeModeButton", "click BuyFreeModeButton", "wait 2", "click FreeModeButton", "wait 1");
        Assert.Equal("ingame", Application.loadedLevelName);
    }

    /// <summary>
    /// Regex.Escape makes the line match literally, so this counts its non-overlapping occurrences
    /// in the captured output.
    /// </summary>
    static int Count(string output, string line) { return Regex.Matches(output, Regex.Escape(line)).Count; }

    [Fact]
    public void ModeUiHidesTheCurrentModesGroupsAndPlacesTheOilMap()
    {
        // Loaded without free mode bought, the scene shows FreeModeGroup and keeps OilMap at the
        // origin; after entering free mode the groups swap and OilMap moves up 400 on y.
        Run("load ingame", "wait 1");
        Assert.False(Active("NomalModeGroup") || Active("FlyRewardControl"));
        Assert.True(Active("FreeModeGroup"));
        Assert.Equal(Vector3.zero, Obj("OilMap").transform.localPosition);

        EnterFreeMode();
        Assert.False(Active("FreeModeGroup"));
        Assert.True(Active("NomalModeGroup") && Active("FlyRewardControl"));
        Assert.Equal(new Vector3(0, 400, 0), Obj("OilMap").transform.localPosition);
    }

    [Fact]
    public void MissionPointsAreDrawnFromThePoolAndRefilledEveryThreeRemovals()
    {
        Run("load ingame", "wait 1");
        FreeModeRandomPoint points = Get<FreeModeRandomPoint>("FreeModeRandomPoint");
        // Five points start in use; removing the head of the list three times leaves 2, and only
        // the fourth removal brings the count back up, to 4.
        Assert.Equal(5, points.usingPoins.Count);
        Assert.All(points.usingPoins, p => Assert.True(p.activeSelf));
        for (int i = 0; i < 3; i++)
            Run("call FreeModeRandomPoint FreeModeRandomPoint.removePoint " + points.usingPoins[0].name);
        Assert.Equal(2, points.usingPoins.Count);
        // Kept before the call so its state can be checked afterwards: deactivated and back in the
        // points pool.
        GameObject removed = points.usingPoins[0];
        Run("call FreeModeRandomPoint FreeModeRandomPoint.removePoint " + removed.name);
        Assert.Equal(4, points.usingPoins.Count);
        Assert.False(removed.activeSelf);
        Assert.Contains(removed, points.points);
        Assert.DoesNotContain(removed, points.usingPoins);
    }

    [Fact]
    public void FuelBurnsWhileDrivingAndTheTruckStopsAtEmpty()
    {
        Run("load ingame", "wait 1");
        // Outside free mode the fuel panel is kept at zero scale rather than deactivated.
        Assert.Equal(Vector3.zero, Obj("OiShowlPanel").transform.localScale);

        EnterFreeMode();
        Assert.Equal("100%", Get<Text>("PesentText").text);
        // Five seconds of full throttle must burn some fuel but under ten percent; e.g. 95.4 shows
        // "95%" and fills 0.954 of the image.
        Run("axis Vertical 1", "wait 5");
        Assert.InRange(User.gameOil, 90f, 99.9f);
        Assert.Equal(Mathf.RoundToInt(User.gameOil) + "%", Get<Text>("PesentText").text);
        Assert.Equal(User.gameOil / 100, Get<Image>("PesentImage").fillAmount, 3);

        // With 0.2 left, a second must clamp fuel to exactly 0, take control away, open one popup
        // and pause time; the second wait checks that no further popup stacks up.
        User.gameOil = 0.2f;
        Run("wait 1");
        Assert.Equal(0f, User.gameOil);
        Assert.False(CarParkGameRule.single.userCar.canControl);
        Assert.Single(Object.FindObjectsOfType<OilAddCanvas>());
        Assert.Equal(0f, Time.timeScale);
        Run("wait 1");
        Assert.Single(Object.FindObjectsOfType<OilAddCanvas>());
    }

    [Fact]
    public void LowFuelWarningThrottlesSoundAndVibration()
    {
        EnterFreeMode();
        // At 3 fuel, four seconds give exactly two warning sounds and two vibrations, so the alert
        // is throttled rather than sent each frame; at 50 the flag clears and nothing is emitted.
        Assert.False(Active("WarningFlag"));
        User.gameOil = 3;
        string output = Run("wait 4");
        Assert.True(Active("WarningFlag"));
        Assert.Equal(2, Count(output, "sound: OilWarning"));
        Assert.Equal(2, Count(output, "vibrate"));
        User.gameOil = 50;
        output = Run("wait 4");
        Assert.False(Active("WarningFlag"));
        Assert.Equal(0, Count(output, "sound: OilWarning") + Count(output, "vibrate"));
    }

    [Fact]
    public void FuelPopupSellsFuelForAnAdOrCoinsAndGoesToTheGarage()
    {
        EnterFreeMode();
        // From 10 fuel the ad adds 50 for 60; the coin buy then takes 2000 of 3000 coins and adds
        // 60, which would give 120 but must cap at 100.
        User.gameOil = 10;
        Run("click OiShowlPanel/Button", "wait 0.5");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("+50%", Get<Text>("WatchAdAwardPesentText").text);
        Assert.Equal("2000", Get<Text>("CoinPriceText").text);
        Assert.Equal("60%", Get<Text>("CoinAddPesentText").text);
        Assert.Equal("$1.99", Get<Text>("RealMoneyText").text);
        Assert.Matches(@"^0[12]:\d\d$", Get<Text>("RemainTime_OneLife").text);
        Assert.Equal("00:00", Get<Text>("RemainTime_24Hour").text);
        Assert.False(Active("WatchADsMask"));

        Assert.Contains("ad shown", Run("click WatchButton", "wait 0.5"));
        Assert.Equal(60f, User.gameOil);
        Assert.Empty(Object.FindObjectsOfType<OilAddCanvas>());
        Assert.Equal(1f, Time.timeScale);

        Run("click OiShowlPanel/Button", "wait 0.5", "click BuyButton", "wait 0.5");
        Assert.Equal(1000, User.money);
        Assert.Equal(100f, User.gameOil);
        Assert.Empty(Object.FindObjectsOfType<OilAddCanvas>());

        Run("click OiShowlPanel/Button", "wait 0.5");
        Assert.True(Active("WatchADsMask"));
        Assert.True(Active("BuyButtonMask"));
        Run("click CloseOilButton", "wait 0.5");

        // With 1000 coins the 2000 price is not met, so money and fuel stay put; with no purchase
        // armed the real-money buy is refused and the popup stays open until Garage is chosen.
        User.gameOil = 10;
        Run("click OiShowlPanel/Button", "wait 0.5", "click BuyButton", "wait 0.5");
        Assert.Equal(1000, User.money);
        Assert.Equal(10f, User.gameOil);
        Assert.Contains("purchase refused", Run("click RealMoneyButton", "wait 0.5"));
        Assert.Single(Object.FindObjectsOfType<OilAddCanvas>());
        Run("click GarageButton", "wait 1");
        Assert.Equal("Garage", Application.loadedLevelName);
    }

    [Fact]
    public void ForeverFuelFillsTheTankShowsInfinityAndMasksTheOptionsForTheDay()
    {
        EnterFreeMode();
        User.gameOil = 10;
        Run("click OiShowlPanel/Button", "wait 0.5");
        // Once bought, the gauge shows "∞" and the popup button hides, so the test calls OnBuyOil
        // directly to see the day-long masks and a 24-hour countdown that has just started.
        Unibiller.CompleteNextPurchase();
        Assert.Contains("purchase completed", Run("click RealMoneyButton", "wait 0.5"));
        Assert.Equal(100f, User.gameOil);
        Assert.Empty(Object.FindObjectsOfType<OilAddCanvas>());
        Assert.Equal("∞", Get<Text>("PesentText").text);
        Assert.False(Active("OiShowlPanel/Button"));

        Run("call OiShowlPanel OiShowlPanel.OnBuyOil", "wait 0.5");
        Assert.True(Active("WaitBuyButton"));
        Assert.True(Active("WatchADsMask"));
        Assert.False(Active("BuyButtonMask"));
        Assert.Matches(@"^(23:59:\d\d|24:00:00)$", Get<Text>("RemainTime_24Hour").text);
    }

    [Fact]
    public void FlyingGiftFliesItsPathThenGivesAFullTankForAnAd()
    {
        EnterFreeMode();
        User.gameOil = 20;
        // Half a second left on the countdown makes the gift launch within the next second; six
        // more seconds finish its path, log ShowOver and reset the countdown to 117–120.
        Run("set FlyRewardControl FlyRewardControl.nowTime 0.5");
        string output = Run("wait 1");
        Assert.Contains("playlist: GIFT", output);
        Assert.True(Active("FlyingGift"));
        output = Run("wait 6");
        Assert.False(Active("FlyingGift"));
        Assert.Contains("ShowOver", output);
        Assert.InRange(Get<FlyRewardControl>("FlyRewardControl").nowTime, 117f, 120f);

        Run("set FlyRewardControl FlyRewardControl.nowTime 0.5", "wait 1", "click FlyingGift", "wait 0.5");
        Assert.Equal("Get a gift by watching a short video!", Get<Text>("Info").text);
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("ad shown", Run("click Yes", "wait 0.5"));
        Assert.Equal("You got <color=green>100</color> %Gas.", Get<Text>("Info").text);
        Assert.False(Active("FlyingGift"));
        // Fuel stays at 20 until Ok is clicked and the reward animation has run; the outputs are
        // joined because GetGas may print in either step.
        Assert.Equal(20f, User.gameOil);
        output = Run("click Ok", "wait 0.5");
        Assert.True(Active("OilRewardAnim"));
        Assert.Equal("+ 100%", Get<Text>("OilText").text);
        output += Run("wait 1");
        Assert.Equal(100f, User.gameOil);
        Assert.Contains("sound: GetGas", output);
        Assert.False(Active("DialogPanel_FlyReward"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void GiftRewardsFirstAFullTankOnceThenPickByWeight()
    {
        EnterFreeMode();
        // The first call pays the one-off full tank; later picks use actionRateList, whose y
        // values are cumulative ends giving weights of 35, 20, 15, 10, 5 and 15 percent.
        FlyRewards rewards = Get<FlyRewards>("FlyRewardControl");
        string output = Run("call FlyRewardControl FlyRewards.InvokeRandomAction", "wait 0.5");
        Assert.Contains("GiftFlyRewardFirstReward", output);
        Assert.Contains("%Gas.", output);
        float[] ends = { .35f, .55f, .70f, .80f, .85f, 1f };
        for (int i = 0; i < ends.Length; i++)
            Assert.Equal(ends[i], rewards.actionRateList[i].y, 3);
        // Reseeding repeats the same first draw, so the picked index must be the range holding it;
        // e.g. a draw of 0.6 lies in 0.55–0.70 and gives index 2.
        for (int seed = 1; seed < 40; seed++)
        {
            Random.InitState(seed);
            float rate = Random.Range(0f, 1f);
            Random.InitState(seed);
            Vector3 range = rewards.actionRateList[rewards.GetRandomActionIndex()];
            Assert.InRange(rate, range.x, range.y);
        }

        // After reloading, the one-off reward must not repeat and the log reports a weighted index
        // from 0 to 5.
        Run("click Ok", "load ingame", "wait 1");
        output = Run("call FlyRewardControl FlyRewards.InvokeRandomAction", "wait 0.5");
        Assert.DoesNotContain("GiftFlyRewardFirstReward", output);
        Assert.Matches(@"Random Action Index [0-5] ", output);
    }

    [Fact]
    public void GoldRewardIsCreditedAfterItsAnimationWithTheGoldSound()
    {
        EnterFreeMode();
        // Gold is credited only after Ok and its animation: 100 more makes 200, with GetGold
        // rather than GetCoins.
        Run("call FlyRewardControl FlyRewardsDemo.AddGoldMoney 100", "wait 0.5");
        Assert.Equal("You got <color=green>100</color> GoldCoins.", Get<Text>("Info").text);
        string output = Run("click Ok", "wait 1.5");
        Assert.Equal(200, User.gold);
        Assert.Equal("+100", Get<Text>("GoldRewardText").text);
        Assert.Contains("sound: GetGold", output);
        Assert.DoesNotContain("sound: GetCoins", output);
    }

    [Fact]
    public void GiftWithoutAnAdShowsTheNoAdLayoutAndNoCloses()
    {
        EnterFreeMode();
        Run("set FlyRewardControl FlyRewardControl.nowTime 0.5", "wait 1", "click FlyingGift", "wait 0.5");
        // The layouts swap live when ads turn off; No closes the dialog, resumes time and leaves
        // the gift to click again.
        Assert.True(Active("AvailableObject") && !Active("NoAvailableObject"));
        Run("ads off", "wait 0.1");
        Assert.True(!Active("AvailableObject") && Active("NoAvailableObject"));
        Run("click No", "wait 0.5");
        Assert.False(Active("DialogPanel_FlyReward"));
        Assert.Equal(1f, Time.timeScale);

        Run("click FlyingGift", "wait 0.5", "click Yes", "wait 0.5");
        // Without an ad the message goes into Info, yet Info and the close button are hidden,
        // leaving only Ok to close and resume.
        Assert.StartsWith("No Ad Available!", Get<Text>("Info").text);
        Assert.False(Active("Info"));
        Assert.False(Active("CloseButton"));
        Assert.True(Active("NoImageObject"));
        Assert.True(Active("Ok"));
        Run("click Ok", "wait 0.5");
        Assert.False(Active("DialogPanel_FlyReward"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void DialogButtonsScaleOnPressEvenWhilePaused()
    {
        EnterFreeMode();
        Run("set FlyRewardControl FlyRewardControl.nowTime 0.5", "wait 1", "click FlyingGift", "wait 0.5");
        // Time is paused, so the press scaling must work at timeScale 0: Yes rests at 1.2 and
        // grows by 1.1 to 1.32, No goes from 1 to 1.1, and release or pointer exit restores each.
        Assert.Equal(0f, Time.timeScale);
        Run("press Yes", "wait 0.5");
        Assert.Equal(1.32f, Obj("Yes").transform.localScale.x, 3);
        Run("release Yes", "wait 0.5");
        Assert.Equal(1.2f, Obj("Yes").transform.localScale.x, 3);
        Run("press No", "wait 0.5");
        Assert.Equal(1.1f, Obj("No").transform.localScale.x, 3);
        Run("leave No", "wait 0.5");
        Assert.Equal(1f, Obj("No").transform.localScale.x, 3);
    }
}
