using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A UI panel found by tweenName that moves between its shown pose and its target (hidden) pose.
/// The show tween runs in unscaled time, so it plays while a dialog has paused the game.
/// </summary>
public class UITween : MonoBehaviour
{
    public string tweenName;
    public Vector3 showPosition;
    public Vector3 targetPosition;
    public float tweenTime = 0.3f;

    float tweenElapsed = -1f;

    // The hidden pose is the target pose.
    public static void SetTweenHide(string name)
    {
        SetTweenTarget(name);
    }

    public static void ShowTween(string name)
    {
        foreach (UITween tween in Find(name))
        {
            tween.tweenElapsed = 0f;
        }
    }

    public static void SetTweenShow(string name)
    {
        foreach (UITween tween in Find(name))
        {
            tween.JumpTo(tween.showPosition);
        }
    }

    public static void SetTweenTarget(string name)
    {
        foreach (UITween tween in Find(name))
        {
            tween.JumpTo(tween.targetPosition);
        }
    }

    static List<UITween> Find(string name)
    {
        List<UITween> found = new List<UITween>();
        foreach (UITween tween in FindObjectsOfType<UITween>())
        {
            if (tween.tweenName == name)
            {
                found.Add(tween);
            }
        }
        return found;
    }

    void JumpTo(Vector3 position)
    {
        tweenElapsed = -1f;
        transform.localPosition = position;
    }

    void Update()
    {
        if (tweenElapsed < 0f)
        {
            return;
        }
        tweenElapsed += Time.unscaledDeltaTime;
        transform.localPosition = Vector3.Lerp(targetPosition, showPosition, tweenElapsed / tweenTime);
        if (tweenElapsed >= tweenTime)
        {
            tweenElapsed = -1f;
        }
    }
}
