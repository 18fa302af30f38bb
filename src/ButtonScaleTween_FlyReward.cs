/*
 * Scales a transform up while a pointer is pressed on this object, and back to its resting scale
 * when the pointer is released or leaves. The tweens run through DOTween on unscaled time. When
 * isRelative is set, the first pointer event turns scaleTarget into a value relative to the
 * object's actual starting scale, and this conversion happens only once.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonScaleTween_FlyReward : MonoBehaviour, IPointerUpHandler, IPointerDownHandler, IPointerExitHandler
{
    public bool isRelative = false;
    bool hasCaculateScaleValue = false;
    public Transform animRoot;
    public Vector3 scaleTarget = new Vector3(1.1f, 1.1f, 1.1f);
    public float tweenTime = 0.3f;
    public Ease ease = DG.Tweening.Ease.OutExpo;
    public Vector3 oldScale = Vector3.one;

    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// The conversion uses this object's localScale even when animRoot is set. Example: localScale
    /// 2, scaleTarget 1.1 and oldScale 1 give a target of 2.2 and an oldScale of 2. Every later
    /// call skips it because of the flag.
    /// </summary>
    void CheckScaleValue()
    {
        if (isRelative && !hasCaculateScaleValue)
        {
            hasCaculateScaleValue = true;
            Vector3 originValue = transform.localScale;
            Vector3 afterCaculateValue = new Vector3(originValue.x * scaleTarget.x / oldScale.x,
                                                     originValue.y * scaleTarget.y / oldScale.y,
                                                     originValue.z * scaleTarget.z / oldScale.z);
            oldScale = originValue;
            scaleTarget = afterCaculateValue;
        }
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        CheckScaleValue();
        DOScale(scaleTarget);
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        CheckScaleValue();
        DOScale(oldScale);
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        CheckScaleValue();
        DOScale(oldScale);
    }

    public void DOScale(Vector3 value)
    {
        Transform tran = animRoot != null ? animRoot : transform;
        // SetUpdate(true) makes the tween ignore Time.timeScale, so the press effect still plays
        // while game time is stopped.
        tran.DOScale(value, tweenTime).SetEase(ease).SetUpdate(true);
    }
}
