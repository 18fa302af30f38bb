// Stand-in for the Game Data Editor runtime: the data dictionary, loaded once from Resources/gde_data.
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
    public static class GDEDataManager
    {
        static Dictionary<string, object> dataDictionary;

        // Entry key -> that entry's fields (Dictionary<string, object>), in file order.
        public static Dictionary<string, object> DataDictionary
        {
            get
            {
                if (dataDictionary == null)
                {
                    dataDictionary = new Dictionary<string, object>();
                    string text = Resources.Load<TextAsset>("gde_data").text;
                    Dictionary<string, JsonElement> entries = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(text);
                    foreach (KeyValuePair<string, JsonElement> entry in entries)
                    {
                        dataDictionary.Add(entry.Key, entry.Value.Deserialize<Dictionary<string, object>>());
                    }
                }
                return dataDictionary;
            }
        }
    }
}
