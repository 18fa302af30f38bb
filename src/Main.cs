using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;

/// <summary>
/// Lazily created singleton that lives across scenes and hands out the game data; the data file is
/// read once by GDEDataManager and changed values are kept in PlayerPrefs by the data classes.
/// </summary>
public class Main : MonoBehaviour
{
    static Main sington;

    public static Main Sington()
    {
        if (sington == null)
        {
            GameObject mainObject = new GameObject("MainSington");
            DontDestroyOnLoad(mainObject);
            sington = mainObject.AddComponent<Main>();
        }
        return sington;
    }

    public GDEUserData GetUserData()
    {
        GDEUserData user;
        GDEDataManager.DataDictionary.TryGetCustom("User", out user);
        return user;
    }

    /// <summary>
    /// Keys of the entries whose _gdeSchema is schema, in file order.
    /// </summary>
    public List<string> GetKeysBySchema(string schema)
    {
        List<string> keys = new List<string>();
        foreach (KeyValuePair<string, object> entry in GDEDataManager.DataDictionary)
        {
            if (((Dictionary<string, object>)entry.Value)["_gdeSchema"].ToString() == schema)
            {
                keys.Add(entry.Key);
            }
        }
        return keys;
    }

    public GDELevelData GetNowLevelData(int i)
    {
        GDELevelData level;
        GDEDataManager.DataDictionary.TryGetCustom("Level_" + i, out level);
        return level;
    }

    public Dictionary<string, object> GetGameDate()
    {
        return GDEDataManager.DataDictionary;
    }
}
