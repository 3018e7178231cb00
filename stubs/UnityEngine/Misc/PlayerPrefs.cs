// Stand-in for UnityEngine.PlayerPrefs (Unity engine): key/value preferences kept as JSON in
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
            // Unity keeps changes in memory until Save is called or the application quits; this
            // stub writes the whole file on every Put.
            lock (s_Lock) { Data()[key] = value; Save(); }
        }

        public static void SetString(string key, string value) => Put(key, new JValue(value ?? ""));

        public static bool HasKey(string key) { lock (s_Lock) return Data()[key] != null; }
        public static void DeleteKey(string key) { lock (s_Lock) { if (Data().Remove(key)) Save(); } }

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
