/*
 * Holds an item entry of the game data. LoadFromDict fills the fixed fields from the entry's JSON,
 * and isunlcok reads and writes through the base's bool store.
 */
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
    public class GDEItemData : IGDEData
    {
        public Color paintcolor;
        public string icon;
        public int money;
        public string resouce;

        public bool isunlcok
        {
            get { return GetBool("isunlcok"); }
            set { SetBool("isunlcok", value); }
        }

        public override void LoadFromDict(string key, Dictionary<string, object> dict)
        {
            base.LoadFromDict(key, dict);
            // paintcolor is written as [r, g, b, a].
            JsonElement c = Value("paintcolor");
            // Example: [1, 0, 0, 1] gives opaque red, which Garage puts on paintView.
            paintcolor = new Color(c[0].GetSingle(), c[1].GetSingle(), c[2].GetSingle(), c[3].GetSingle());
            icon = Value("icon").GetString();
            money = Value("money").GetInt32();
            // Garage passes resouce to UpdateWheel for wheels and loads it under "Image/" for
            // images.
            resouce = Value("resouce").GetString();
        }
    }
}
