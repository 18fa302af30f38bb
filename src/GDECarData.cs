/*
 * Holds a car entry of the game data. LoadFromDict reads the fixed fields from the entry's JSON
 * and turns the three key arrays into item lists. isunlcok and nowwheel go through the base
 * class's stored getters and setters instead of fields.
 */
using System.Collections.Generic;
using System.Text.Json;

namespace GameDataEditor
{
    public class GDECarData : IGDEData
    {
        public int number;
        public string buycarneedrealmoney;
        public List<GDEItemData> paint_list;
        public List<GDEItemData> wheel_list;
        public List<GDEItemData> image_list;

        public bool isunlcok
        {
            get { return GetBool("isunlcok"); }
            set { SetBool("isunlcok", value); }
        }

        // Saved as the wheel item's key.
        public GDEItemData nowwheel
        {
            get
            {
                GDEItemData item;
                GDEDataManager.DataDictionary.TryGetCustom(GetString("nowwheel"), out item);
                return item;
            }
            // Only the item's key is stored, and a null value throws here because its Key is read.
            set { SetString("nowwheel", value.Key); }
        }

        public override void LoadFromDict(string key, Dictionary<string, object> dict)
        {
            base.LoadFromDict(key, dict);
            number = Value("number").GetInt32();
            buycarneedrealmoney = Value("buycarneedrealmoney").GetString();
            paint_list = ItemList("paint_list");
            wheel_list = ItemList("wheel_list");
            image_list = ItemList("image_list");
        }

        /// <summary>
        /// Each array element is an item key looked up in the whole data dictionary. list.Add runs
        /// even when the lookup fails, so index i of the list stays at position i of the array, the
        /// index Garage's drag handlers use.
        /// </summary>
        List<GDEItemData> ItemList(string field)
        {
            List<GDEItemData> list = new List<GDEItemData>();
            foreach (JsonElement itemKey in Value(field).EnumerateArray())
            {
                GDEItemData item;
                GDEDataManager.DataDictionary.TryGetCustom(itemKey.GetString(), out item);
                list.Add(item);
            }
            return list;
        }
    }
}
