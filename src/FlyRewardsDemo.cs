/*
 * Sets up and pays out the rewards of a FlyRewards component. Start runs InitGiftRewardActions
 * once; it hides the five reward animations and, in free or X mode, hands FlyRewards a list of
 * ActionConfigure entries, each pairing a reward lambda with an integer. Each Add method shows a
 * message on the FlyRewardControl of the same GameObject. Closing that message plays the reward
 * animation, and only the animation's completion callback changes user data and plays the sound.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.UI;

public class FlyRewardsDemo : MonoBehaviour
{
    public FlyRewards FlyRewardsAciton;

    public Text moneyRewardText;
    public GetRewardAnim moneyRewarAnim;
    public string moneySoundEffect;

    public Text goldRewardText;
    public GetRewardAnim goldRewarAnim;
    public string goldSoundEffect;
    
    public Text hpRewardText;
    public GetRewardAnim hpRewarAnim;
    public string hpSoundEffect;

    public Text oilText;
    public GetRewardAnim oilRewardAnim;
    public string oilSoundEffect;

    public Text foodText;
    public GetRewardAnim foodRewardAnim;
    public string foodSoundEffect;

    /// <summary>
    /// Set on the first call so a second call to the public InitGiftRewardActions returns before
    /// hiding objects or replacing the action list again.
    /// </summary>
    bool InitRewardFlag;
    // Use this for initialization
    public void Start()
    {
        InitGiftRewardActions();

    }

    public void InitGetRewardAnimItems()
    { 
        // ToggleOjectActive ignores null fields, so any of these five animations may be left
        // unassigned.
        ToggleOjectActive(moneyRewarAnim, false);
        ToggleOjectActive(goldRewarAnim, false);
        ToggleOjectActive(hpRewarAnim, false);
        ToggleOjectActive(foodRewardAnim, false);
        ToggleOjectActive(oilRewardAnim, false);
    }

    public void InitGiftRewardActions()
    {
        if(InitRewardFlag)
        {
            return ;
        }
        InitRewardFlag = true;

        InitGetRewardAnimItems();

        // Outside free and X mode nothing is added, so SetActionList receives a zero-length array
        // and firstRewardAction is left as it was.
        List<FlyRewards.ActionConfigure> list = new List<FlyRewards.ActionConfigure>();
        if (ModeInfo.GetSington().IsInFreeMode()||ModeInfo.GetSington().IsInXMode())
        {
            // The first reward is set apart from the list, with its own entry of 100 percent oil.
            FlyRewardsAciton.firstRewardAction = new FlyRewards.ActionConfigure(() => { AddOilPercent(100); }, 10);

            
            list.Add(new FlyRewards.ActionConfigure(() => { AddMoney(2000); }, 35));
            list.Add(new FlyRewards.ActionConfigure(() => { AddMoney(4000); }, 20));
            list.Add(new FlyRewards.ActionConfigure(() => { AddMoney(6000); }, 15));
            list.Add(new FlyRewards.ActionConfigure(() => { AddOilPercent(60); }, 10));
            list.Add(new FlyRewards.ActionConfigure(() => { AddOilPercent(100); }, 5));
            list.Add(new FlyRewards.ActionConfigure(() => { AddGoldMoney(100); }, 15));

        }
        else
        { 

        }

        FlyRewardsAciton.SetActionList(list.ToArray());
    }

    public void temp()
    { 

    }

    //add to data
    public void AddMoney(int count)
    {
        Debug.Log("AddMoneu " + count + " --> TIme " + Time.time);

        // GetComponent needs a FlyRewardControl on this GameObject; the coins are added only when
        // the animation finishes, not when the message appears.
        GetComponent<FlyRewardControl>().dialogPanel_FlyReward.ShowInfo("You got <color=green>" + count + "</color> coins.",
            () =>
            {
                FlyRewards.PlayRewardAnim(count,moneyRewardText, moneyRewarAnim, () => { Main.Sington().GetUserData().money += count; PlaySound(moneySoundEffect); });
            }
            , true);
    }
    //金币是一样的，不过使用的是你金币的属性
    public void AddGoldMoney(int count)
    {
        Debug.Log("AddGoldMoney " + count + " --> TIme " + Time.time);

        GetComponent<FlyRewardControl>().dialogPanel_FlyReward.ShowInfo("You got <color=green>" + count + "</color> GoldCoins.",
            () =>
            {
                FlyRewards.PlayRewardAnim(count, goldRewardText, goldRewarAnim, () => { Main.Sington().GetUserData().gold += count; PlaySound(goldSoundEffect); });
            }
            , true);
    }
	
	// 奖励游戏中的百分比燃油
    public void AddOilPercent(int percent)
    {
        Debug.Log("AddOil " + percent + " --> TIme " + Time.time);

        GetComponent<FlyRewardControl>().dialogPanel_FlyReward.ShowInfo("You got <color=green>" + percent + "</color> %Gas.",
            () =>
            {
                // Oil passes a ready-made label such as "+ 60%" instead of a count, and the
                // percent itself goes to OilAdder.WatchADsdPlayerLife.
                FlyRewards.PlayRewardAnim("+ " + percent + "%", oilText, oilRewardAnim, () => { OilAdder.GetSington().WatchADsdPlayerLife(percent); PlaySound(oilSoundEffect); });
            }
            , true);
    }

    public static void PlaySound(string soundEffect)
    {
        // A null or empty sound name plays nothing, so reward sounds can be left blank.
        if (!string.IsNullOrEmpty(soundEffect))
        {
            DarkTonic.MasterAudio.MasterAudio.PlaySound(soundEffect);
        }
    }

    public void AddHpPercent(float hpPercent)
    { 
    }

    public static void ToggleOjectActive<T>(T obj, bool flag) where T : Component
    {
        // The activeSelf check means SetActive is called only when the state actually changes.
        if (obj != null && obj.gameObject.activeSelf != flag)
        {
            obj.gameObject.SetActive(flag);
        }
    }
}
