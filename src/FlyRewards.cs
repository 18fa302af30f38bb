/*
 * Picks reward callbacks by weight. SetActionList turns the weights into consecutive ranges scaled
 * to 0–1. GetRandomActionIndex draws a number and finds the range that holds it, and
 * InvokeRandomAction runs the matching action. A separate first reward can take the place of the
 * draw once. The static PlayRewardAnim helpers show a reward text, play an animation and run a
 * callback after the animation's duration.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FlyRewards : MonoBehaviour
{
    [Serializable]
    public class ActionConfigure
    {
        public UnityEngine.Events.UnityEvent action = new UnityEngine.Events.UnityEvent();
        public float weight = 0;
        public ActionConfigure() { }
        public ActionConfigure(UnityEngine.Events.UnityAction action, float weight)
        {
            this.weight = weight;
            this.action.RemoveAllListeners();
            if (action != null)
                this.action.AddListener(action);
        }
    }
    public ActionConfigure firstRewardAction = new ActionConfigure();
    string GiftFlyRewardFirstTimePrefsKey = "GiftFlyRewardFirstReward";
    /// <summary>
    /// When true, the first reward is given once per saved PlayerPrefs state; when false, it is
    /// given whenever its weight is above zero.
    /// </summary>
    public bool onlyFirstGiftReward = true;
    
    public List<ActionConfigure> actionList = new List<ActionConfigure>();
    /// <summary>
    /// Each entry holds x as the range start, y as the range end and z as the weight, all divided
    /// by the total weight.
    /// </summary>
    public List<Vector3> actionRateList = new List<Vector3>();

    void Start()
    {

        if (actionList.Count != 0)
            SetActionList(actionList.ToArray());
    }
    /// <summary>
    /// 添加一条奖励回调事件
    /// </summary>
    /// <param name="action">回调事件</param>
    /// <param name="weight">出现权重</param>
    public void AddActionList(UnityEngine.Events.UnityAction action, float weight)
    {
        actionList.Add(new ActionConfigure(action, weight));
        // Adding one action rebuilds the whole rate table.
        SetActionList(actionList.ToArray());
    }
    /// <summary>
    /// 设置奖励列表，排除规则
    /// </summary>
    /// <param name="actions">事件列表</param>
    public void SetActionList(params ActionConfigure[] actions)
    {
        actionRateList.Clear();
        // The arrays passed in come from ToArray copies, so clearing actionList here does not lose
        // them.
        actionList.Clear();
        float totalWeight = 0;
        for (int i = 0; i < actions.Length; i++)
        {
            // Example: weights 1 and 3 give (0,1,1) and (1,4,3); after dividing by the total of 4,
            // they become (0,0.25,0.25) and (0.25,1,0.75).
            Vector3 range = new Vector3(totalWeight, totalWeight + actions[i].weight, actions[i].weight);
            totalWeight += actions[i].weight;

            actionRateList.Add(range);
            actionList.Add(actions[i]);
        }
        for (int ii = 0; ii < actionRateList.Count; ii++)
        {
            actionRateList[ii] /= totalWeight;
        }
    }
    /// <summary>
    /// 随机一个奖励
    /// </summary>
    /// <returns></returns>
    public int GetRandomActionIndex()
    {
        // Random.Range with floats can return 1, so the range that ends at 1 takes it too.
        float rate = UnityEngine.Random.Range(0f, 1f);
        //根据概率区间，找到幸运儿
        for (int i = 0; i < actionRateList.Count; i++)
        {
            // Example: a rate of 0.6 fails the first range, because it is not below 0.25, and
            // returns 1 from the second. An empty list returns -1.
            if (actionRateList[i].x <= rate)
            {
                if (rate < actionRateList[i].y || actionRateList[i].y == 1)
                    return i;
            }
        }
        return -1;
    }
    /// <summary>
    /// 随机的奖励出现时，调用Invoke方法
    /// </summary>
    public void InvokeRandomAction()
    {
        if (firstRewardAction.weight > 0)
        {
            // The weight is zeroed before the saved-flag test, so each instance tries the first
            // reward at most once.
            firstRewardAction.weight = 0;
            if (!onlyFirstGiftReward || PlayerPrefs.GetInt(GiftFlyRewardFirstTimePrefsKey, 0) == 0)
            {
                PlayerPrefs.SetInt(GiftFlyRewardFirstTimePrefsKey, 1);
                firstRewardAction.action.Invoke();
                Debug.Log(GiftFlyRewardFirstTimePrefsKey, gameObject);
                return;
            }
        }
        int index = GetRandomActionIndex();
        Debug.Log("Random Action Index " + index + " --> TIme  " + Time.time);
        if (index != -1)
        {
            var action = actionList[index].action;
            if (action != null)
                action.Invoke();
        }
        else
        {
            Debug.LogError("Null Action", gameObject);
        }
    }

    public static void PlayRewardAnim(int count,Text rewardValueText,GetRewardAnim anim, System.Action rewardValueAction)
    {
        // Example: a count of 5 shows "+5".
        string info = "+" + count.ToString();
        PlayRewardAnim(info, rewardValueText, anim, rewardValueAction);
    }

    public static void PlayRewardAnim(string info, Text rewardValueText, GetRewardAnim anim, System.Action rewardValueAction)
    {
        // If the text or the animation is missing, the callback runs at once. rewardValueAction
        // must not be null on either path.
        if (rewardValueText != null && anim != null)
        {
            rewardValueText.text = info;
            anim.PlayAnim();
            DOVirtual.DelayedCall(anim.animTime, () =>
            {
                rewardValueAction();
            });
        }
        else
        {
            rewardValueAction();
        }
    }
}
