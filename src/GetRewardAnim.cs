using DG.Tweening;
using UnityEngine;

/// <summary>
/// Shows its reward object (its own object), pops it up in scale for animTime, then hides it.
/// </summary>
public class GetRewardAnim : MonoBehaviour
{
    public float animTime = 1f;

    public void PlayAnim()
    {
        gameObject.SetActive(true);
        transform.localScale = Vector3.zero;
        // Unscaled, like the delayed credit in FlyRewards.PlayRewardAnim.
        transform.DOScale(Vector3.one, animTime).SetUpdate(true);
        DOVirtual.DelayedCall(animTime, () => gameObject.SetActive(false));
    }
}
