// Stand-in for the Unibill billing plugin: refuses every purchase unless a test called CompleteNextPurchase first.
using System;
using UnityEngine;

public class PurchaseEvent { }

public static class Unibiller
{
    public static event Action<PurchaseEvent> onPurchaseCompleteEvent;

    static bool completeNext;

    public static void initiatePurchase(string id)
    {
        if (!completeNext)
        {
            Debug.Log("purchase refused: " + id);
            return;
        }
        completeNext = false;
        Debug.Log("purchase completed: " + id);
        if (onPurchaseCompleteEvent == null)
            return;
        // A listener whose object is gone (a host's fresh run destroys everything) is not called.
        foreach (Action<PurchaseEvent> listener in onPurchaseCompleteEvent.GetInvocationList())
            if (!(listener.Target is UnityEngine.Object o) || o != null)
                listener(new PurchaseEvent());
    }

    // Test hook: the next initiatePurchase completes.
    public static void CompleteNextPurchase()
    {
        completeNext = true;
    }
}
