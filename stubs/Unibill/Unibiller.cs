// Stand-in for the Unibill billing plugin: refuses every purchase unless a test called CompleteNextPurchase first.
using System;
using UnityEngine;

public class PurchaseEvent
{
    public string purchasedItemId;
}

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
        if (onPurchaseCompleteEvent != null)
            onPurchaseCompleteEvent(new PurchaseEvent { purchasedItemId = id });
    }

    // Test hook: the next initiatePurchase completes.
    public static void CompleteNextPurchase()
    {
        completeNext = true;
    }
}
