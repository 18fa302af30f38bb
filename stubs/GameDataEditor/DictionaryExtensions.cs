// Stand-in for the Game Data Editor runtime: reads an entry of the data dictionary as a data class.
using System.Collections.Generic;

namespace GameDataEditor
{
    public static class DictionaryExtensions
    {
        public static bool TryGetCustom<TKey, TValue, T>(this Dictionary<TKey, TValue> dict, TKey key, out T result) where T : IGDEData, new()
        {
            TValue value;
            if (!dict.TryGetValue(key, out value))
            {
                result = default(T);
                return false;
            }
            result = new T();
            result.LoadFromDict(key.ToString(), value as Dictionary<string, object>);
            return true;
        }
    }
}
