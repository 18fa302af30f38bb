/*
 * Fakes a radio level meter by tweening the heights of the bar rects with DOTween.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 模拟收音机的动态
/// </summary>
public class CarInsideRadio : MonoBehaviour
{
    public RectTransform[] bars;

    [ContextMenu("Play")]
    public void StartPlay()
    {
        for (int i = 0; i < bars.Length; i++)
        {
            // Each bar starts at width 15 and a random height of 0 to 29, then loops between that
            // and 50 to 112 over 0.3 to 0.5 seconds.
            bars[i].sizeDelta=new Vector2(15f,Random.Range(0,30));
            bars[i].DOSizeDelta(new Vector2(15f, Random.Range(50, 113)), Random.Range(.3f, .5f)).SetEase(Ease.InOutSine).SetLoops(-1,LoopType.Yoyo);       
        }
    }
    
    [ContextMenu("Stop")]
    public void StopPlay()
    {
        for (int i = 0; i < bars.Length; i++)
        {
            // Killing first stops the endless loop, so the bars can shrink to 0.
            bars[i].DOKill();
            bars[i].DOSizeDelta(new Vector2(15f, 0), .5f);       
        }
    }
}
