// The ingame scene's free-roam parts (mode groups, mission points, fuel gauge, flying gift with its
// dialog and reward animations) and the fuel popup prefab, as the editor would have laid them out.
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using FluffyUnderware.Curvy;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static partial void FreeRoamPrefabs()
    {
        Resources.Register("OilAddCanvas", () =>
        {
            OilAddCanvas canvas = Make.Add<OilAddCanvas>("OilAddCanvas");
            Transform t = canvas.transform;
            // The watch button carries RewardWatchAdButton on the same object as its Button; its
            // text and mask are its children.
            canvas.WatchReward = Make.Button("WatchButton", t).gameObject.AddComponent<RewardWatchAdButton>();
            canvas.watchAdAwardPesentText = Make.Text("WatchAdAwardPesentText", canvas.WatchReward.transform);
            canvas.watchADsMask = Make.Image("WatchADsMask", canvas.WatchReward.transform).gameObject;
            canvas.remainTime_OneLife = Make.Text("RemainTime_OneLife", t);
            // The buy button's click calls OnCoinBuyOil at the price of 2000 set next; price text,
            // bonus text and mask sit under it.
            canvas.buyButton = Make.Button("BuyButton", t, canvas.OnCoinBuyOil).gameObject;
            canvas.coinPrice = 2000;
            canvas.coinPriceText = Make.Text("CoinPriceText", canvas.buyButton.transform);
            canvas.coinAddPesentText = Make.Text("CoinAddPesentText", canvas.buyButton.transform);
            canvas.buyButtonMask = Make.Image("BuyButtonMask", canvas.buyButton.transform).gameObject;
            Transform realMoney = Make.Button("RealMoneyButton", t, canvas.OnRealMoneyBuy).transform;
            canvas.realMoneyText = Make.Text("RealMoneyText", realMoney);
            // The waiting image and its 24-hour countdown text sit under the real-money button.
            canvas.waitBuyButton = Make.Image("WaitBuyButton", realMoney).gameObject;
            canvas.remainTime_24Hour = Make.Text("RemainTime_24Hour", canvas.waitBuyButton.transform);
            canvas.garageButton = Make.Button("GarageButton", t, canvas.OnGarage).gameObject;
            // The close button isn't kept in a field; only its listener, OnClose, ties it to the
            // canvas.
            Make.Button("CloseOilButton", t, canvas.OnClose);
            return canvas.gameObject;
        });
    }

    static partial void FreeRoam()
    {
        // The game music the scene's playlist controller starts with.
        PlaylistController.InstanceByName("PlaylistController", true).startPlaylistName = "Game";
        FreeModeUI modeUI = Make.Add<FreeModeUI>("FreeModeUI");
        // Each mode group array has one entry, and the gift below is parented to nomalModeUI[0].
        modeUI.freeModeUI = new[] { Make.UI("FreeModeGroup", modeUI.transform) };
        modeUI.nomalModeUI = new[] { Make.UI("NomalModeGroup", modeUI.transform) };
        modeUI.xModeUI = new[] { Make.UI("XModeGroup", modeUI.transform) };
        UITween oilMap = Make.Obj("OilMap").AddComponent<UITween>();
        oilMap.tweenName = "OilMap";
        oilMap.targetPosition = new Vector3(0, 400, 0);

        FreeModeRandomPoint randomPoint = Make.Obj("FreeModeRandomPoint").AddComponent<FreeModeRandomPoint>();
        randomPoint.points = new List<GameObject>();
        randomPoint.usingPoins = new List<GameObject>();
        // Eight inactive points, MissionPoint1 to MissionPoint8, are put under the point object,
        // with totalPoints set to 5.
        for (int i = 1; i <= 8; i++)
            randomPoint.points.Add(Make.Obj("MissionPoint" + i, randomPoint.transform, false));
        randomPoint.totalPoints = 5;

        OiShowlPanel oil = Make.Add<OiShowlPanel>("OiShowlPanel");
        oil.pesentText = Make.Text("PesentText", oil.transform);
        oil.pesentImage = Make.Image("PesentImage", oil.transform, "UI/OilFill");
        oil.remainText = Make.Text("RemainText", oil.transform);
        oil.realMoneyBuy_OilFlag = Make.Image("RealMoneyBuy_OilFlag", oil.transform);
        oil.button = Make.Button("Button", oil.transform, oil.OnBuyOil).gameObject;
        // The warning flag has no sprite and starts inactive; the sound name is kept as text.
        oil.warningFlag = Make.Image("WarningFlag", oil.transform, null, false).gameObject;
        oil.warningSoundName = "OilWarning";

        // The flying gift: control, reward table and its routing on one object, the gift a child. It
        // pays in free and X mode alone, so it and its reward animations lie in the group that normal
        // mode turns off.
        Transform giftGroup = modeUI.nomalModeUI[0].transform;
        GameObject gift = Make.Obj("FlyRewardControl", giftGroup);
        FlyRewardControl control = gift.AddComponent<FlyRewardControl>();
        FlyRewardsDemo demo = gift.AddComponent<FlyRewardsDemo>();
        FlyRewards rewards = gift.AddComponent<FlyRewards>();
        // The demo's action table is the FlyRewards on the same object, and a successful ad watch
        // on the control calls its InvokeRandomAction.
        demo.FlyRewardsAciton = rewards;
        control.watchAdSucceedEvents.AddListener(rewards.InvokeRandomAction);
        for (int i = 0; i < 2; i++)
        {
            CurvySplineBase path = Make.Obj("GiftPath" + i).AddComponent<CurvySplineBase>();
            for (int j = 0; j < 3; j++)
                Make.Obj("ControlPoint" + j, path.transform).transform.localPosition = new Vector3(-60 + 60 * j, 30 + 10 * i * j, 40);
            control.pathList.Add(path);
        }
        // The gift carries its follower, so a hidden gift stops flying.
        control.flyingGift = Make.Obj("FlyingGift", gift.transform);
        // Clicking the gift's own Button calls the control's OnClickGift.
        control.flyingGift.AddComponent<Button>().onClick.AddListener(control.OnClickGift);
        FlyFollowSpline follow = control.flyingGift.AddComponent<FlyFollowSpline>();
        follow.Speed = 24;
        // When the follower's overEvents fire, ShowOver runs on the control.
        follow.overEvents.AddListener(control.ShowOver);

        // The dialog is built inactive at the top level, outside the mode groups.
        DialogPanel_FlyReward dialog = Make.Add<DialogPanel_FlyReward>("DialogPanel_FlyReward", null, false);
        control.dialogPanel_FlyReward = dialog;
        Transform d = dialog.transform;
        UITween dialogTween = dialog.gameObject.AddComponent<UITween>();
        dialogTween.tweenName = "DialogPanel";
        dialogTween.targetPosition = new Vector3(0, -600, 0);
        dialog.noADImage = Make.Image("NoADImage", d);
        dialog.nomalSprite = Make.Sprite("UI/DialogNomal");
        // The no-ad image starts inactive and shows UI/NoAdAvailable.
        dialog.noImageObject = Make.Image("NoImageObject", d, "UI/NoAdAvailable", false).gameObject;
        dialog.info = Make.Text("Info", d);
        dialog.ok = Make.Button("Ok", d, dialog.OnOK).gameObject;
        // Yes gets no listener from Make.Button; its click is wired to the watch component added
        // on the same object.
        Button yes = Make.Button("Yes", d);
        dialog.yes = yes.gameObject;
        WatchAdWitchTwoStates_FlyReward watch = dialog.yes.AddComponent<WatchAdWitchTwoStates_FlyReward>();
        yes.onClick.AddListener(watch.OnClickWatchVideo);
        watch.OnReward.AddListener(dialog.OnWatchAdSucceed);
        // A reward calls the dialog's OnWatchAdSucceed, and an unavailable ad calls OnNoAD.
        watch.onNoAvailable.AddListener(dialog.OnNoAD);
        watch.availableObject = Make.Image("AvailableObject", yes.transform).gameObject;
        watch.noAvailableObject = Make.Image("NoAvailableObject", yes.transform).gameObject;
        dialog.no = Make.Button("No", d, dialog.OnNo).gameObject;
        // The close button and No both call OnNo.
        dialog.closeButton = Make.Button("CloseButton", d, dialog.OnNo).gameObject;
        // Each of the four dialog buttons gets its own scale tween.
        foreach (GameObject button in new[] { dialog.ok, dialog.yes, dialog.no, dialog.closeButton })
            button.AddComponent<ButtonScaleTween_FlyReward>();
        // The big watch button is drawn larger and presses relative to its own scale.
        dialog.yes.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        dialog.yes.GetComponent<ButtonScaleTween_FlyReward>().isRelative = true;

        // The three reward animations sit in the same group as the gift, each with a text child
        // and a sound name.
        demo.moneyRewarAnim = Make.Add<GetRewardAnim>("MoneyRewarAnim", giftGroup);
        demo.moneyRewardText = Make.Text("MoneyRewardText", demo.moneyRewarAnim.transform);
        demo.moneySoundEffect = "GetCoins";
        demo.goldRewarAnim = Make.Add<GetRewardAnim>("GoldRewarAnim", giftGroup);
        demo.goldRewardText = Make.Text("GoldRewardText", demo.goldRewarAnim.transform);
        demo.goldSoundEffect = "GetGold";
        demo.oilRewardAnim = Make.Add<GetRewardAnim>("OilRewardAnim", giftGroup);
        demo.oilText = Make.Text("OilText", demo.oilRewardAnim.transform);
        demo.oilSoundEffect = "GetGas";
    }
}
