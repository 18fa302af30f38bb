using eeGames.Widget;
using UnityEngine;

/// <summary>
/// The garage's top bar: opens the first-purchase panel and, when the panel announces itself with
/// "SetState", refreshes the owned state of its reward buttons.
/// </summary>
public class TopBarW : MonoBehaviour
{
    void Awake()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, "SetState");
    }

    public void OnFirstPuechaseClick()
    {
        WidgetManager.Instance.Push(WidgetName.FirstPurchasePanel);
    }

    void SetState(Notification notification)
    {
        ((FirstPurchaseControl)notification.sender).CheckState();
    }
}
