// Stand-in for the Game Data Editor runtime: TryGetCustom reachable as an extension without `using GameDataEditor` (FirstPurchaseItem calls it so).
using System.Collections.Generic;
using GameDataEditor;

public static class GDEDictionaryExtensions
{
    public static bool TryGetCustom<TKey, TValue, T>(this Dictionary<TKey, TValue> dict, TKey key, out T result) where T : IGDEData, new()
    {
        return DictionaryExtensions.TryGetCustom(dict, key, out result);
    }
}
