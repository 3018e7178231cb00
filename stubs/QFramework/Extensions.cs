// Stand-in for QFramework (core extensions): ObjectExtensions / ComponentExtensions (the fluent helpers the hot-fix
// UI calls), IOExtension.CombinePath and SerializeHelper.LoadJson (file path or http URL).
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

namespace QFramework
{
    public static class ObjectExtensions
    {
        public static T Instantiate<T>(this T selfObj) where T : UnityEngine.Object => UnityEngine.Object.Instantiate(selfObj);

        public static T Name<T>(this T selfObj, string name) where T : UnityEngine.Object
        {
            selfObj.name = name;
            return selfObj;
        }
    }

    public static class ComponentExtensions
    {
        public static T SetLocalRotationZ<T>(this T self, float z) where T : Component
        {
            var e = self.transform.localEulerAngles;
            self.transform.localEulerAngles = new Vector3(e.x, e.y, z);
            return self;
        }

        /// <summary>Parents under the given component's transform and resets the local position, rotation and scale.</summary>
        public static T SetParentAndRes<T>(this T self, Component parent) where T : Component
        {
            var t = self.transform;
            t.SetParent(parent == null ? null : parent.transform, false);
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            return self;
        }
    }

    public static class IOExtension
    {
        public static string CombinePath(this string selfPath, string toCombinePath) => Path.Combine(selfPath, toCombinePath).Replace("\\", "/");
    }

    public static class SerializeHelper
    {
        /// <summary>Reads JSON from a file, or from an http(s) URL (mapped by UnityWebRequest's GAME_HOST_MAP; only this machine);
        /// default(T) when nothing can be read.</summary>
        public static T LoadJson<T>(this string path)
        {
            string json = null;
            // Any failure (missing or empty file, bad JSON, an unmapped or failing URL, a
            // non-success status) logs a warning and returns default(T), unlike QFramework, which
            // reads only a file path with File.ReadAllText and lets its exceptions through.
            try
            {
                if (path.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || path.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                {
                    var target = UnityEngine.Networking.UnityWebRequest.MapToLocal(new Uri(path));
                    if (target == null) throw new Exception("Cannot connect to destination host");
                    using (var client = new System.Net.Http.HttpClient(new System.Net.Http.HttpClientHandler { AllowAutoRedirect = false })
                               { Timeout = TimeSpan.FromSeconds(10) })
                    {
                        var resp = client.GetAsync(target).GetAwaiter().GetResult();
                        if (resp.IsSuccessStatusCode) json = resp.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                        else Debug.LogWarning("SerializeHelper.LoadJson: " + path + " answered " + (int)resp.StatusCode);
                    }
                }
                else if (File.Exists(path)) json = File.ReadAllText(path);
                else Debug.LogWarning("SerializeHelper.LoadJson: no file " + path);
                if (!string.IsNullOrEmpty(json)) return JsonConvert.DeserializeObject<T>(json);
            }
            catch (Exception e) { Debug.LogWarning("SerializeHelper.LoadJson: " + path + ": " + e.Message); }
            return default(T);
        }
    }
}
