// Stand-in for UnityEngine.PlayerPrefs (Unity engine): typed key/value preferences kept as JSON in
// <persistentDataPath>/PlayerPrefs.json and written on every change.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly object s_Lock = new object();
        static string s_File;
        static JObject s_Data;

        static JObject Data()
        {
            string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
            if (s_Data == null || s_File != file)
            {
                s_File = file;
                s_Data = File.Exists(file) ? JObject.Parse(File.ReadAllText(file)) : new JObject();
            }
            return s_Data;
        }

        static void Put(string key, JToken value)
        {
            lock (s_Lock) { Data()[key] = value; Save(); }
        }

        static JToken Get(string key, JTokenType type)
        {
            lock (s_Lock) { JToken t = Data()[key]; return t != null && t.Type == type ? t : null; }
        }

        public static void SetInt(string key, int value) => Put(key, new JValue(value));
        public static void SetFloat(string key, float value) => Put(key, new JValue(value));
        public static void SetString(string key, string value) => Put(key, new JValue(value ?? ""));

        public static int GetInt(string key, int defaultValue = 0) { JToken t = Get(key, JTokenType.Integer); return t != null ? (int)t : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { JToken t = Get(key, JTokenType.Float); return t != null ? (float)t : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { JToken t = Get(key, JTokenType.String); return t != null ? (string)t : defaultValue; }

        public static bool HasKey(string key) { lock (s_Lock) return Data()[key] != null; }
        public static void DeleteKey(string key) { lock (s_Lock) { if (Data().Remove(key)) Save(); } }
        public static void DeleteAll() { lock (s_Lock) { Data().RemoveAll(); Save(); } }

        public static void Save()
        {
            lock (s_Lock)
            {
                JObject data = Data();
                File.WriteAllText(s_File, data.ToString());
            }
        }
    }
}
