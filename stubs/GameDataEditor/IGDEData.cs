// Stand-in for the Game Data Editor runtime: the base of the data classes; values changed by the game are saved in PlayerPrefs as "<key>_<field>".
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
    public abstract class IGDEData
    {
        public string Key;
        protected Dictionary<string, object> data;

        public virtual void LoadFromDict(string key, Dictionary<string, object> dict)
        {
            Key = key;
            data = dict;
        }

        // The data file's value of a field.
        protected JsonElement Value(string field)
        {
            return (JsonElement)data[field];
        }

        protected string PrefKey(string field)
        {
            return Key + "_" + field;
        }

        protected bool GetBool(string field)
        {
            return PlayerPrefs.HasKey(PrefKey(field)) ? PlayerPrefs.GetInt(PrefKey(field)) == 1 : Value(field).GetBoolean();
        }

        protected void SetBool(string field, bool value)
        {
            PlayerPrefs.SetInt(PrefKey(field), value ? 1 : 0);
        }

        protected int GetInt(string field)
        {
            return PlayerPrefs.HasKey(PrefKey(field)) ? PlayerPrefs.GetInt(PrefKey(field)) : Value(field).GetInt32();
        }

        protected void SetInt(string field, int value)
        {
            PlayerPrefs.SetInt(PrefKey(field), value);
        }

        protected float GetFloat(string field)
        {
            return PlayerPrefs.HasKey(PrefKey(field)) ? PlayerPrefs.GetFloat(PrefKey(field)) : Value(field).GetSingle();
        }

        protected void SetFloat(string field, float value)
        {
            PlayerPrefs.SetFloat(PrefKey(field), value);
        }

        protected string GetString(string field)
        {
            return PlayerPrefs.HasKey(PrefKey(field)) ? PlayerPrefs.GetString(PrefKey(field)) : Value(field).GetString();
        }

        protected void SetString(string field, string value)
        {
            PlayerPrefs.SetString(PrefKey(field), value);
        }
    }
}
