using UnityEngine;

/// <summary>
/// Base of the components that buy through SDKManager or watch a rewarded ad.
/// </summary>
public class SDKComponent : MonoBehaviour
{
    public virtual void BuySucceeded()
    {
    }

    public virtual void OnRewardAdCompleted()
    {
    }
}
