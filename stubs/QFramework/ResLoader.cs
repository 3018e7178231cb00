// Stand-in for QFramework (ResKit): ResLoader, loading the game's assets by name from Application.dataPath.
// Views are Bundles/<bundle>/<asset>.json (case-insensitive asset name) or Resources/<path>.json, texts are
// Bundles/<bundle>/<asset>.txt; art and audio are not files and come back as blank placeholders named after the request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace QFramework
{
    public class ResLoader
    {
        static Dictionary<string, List<string>> sIndex;   // lower-case asset name → files (json/txt) in every bundle
        readonly List<object> mLoaded = new List<object>();

        public static ResLoader Allocate() => new ResLoader();

        public T LoadSync<T>(string assetName) where T : UnityEngine.Object
        {
            var asset = Load(assetName, typeof(T), null) as T;
            if (asset != null) mLoaded.Add(asset);
            return asset;
        }

        /// <summary>Forgets what this loader handed out (prefabs stay cached by ViewLoader).</summary>
        public void Recycle2Cache() => mLoaded.Clear();

        internal static GameObject LoadPrefab(string name, string preferBundle) => Load(name, typeof(GameObject), preferBundle) as GameObject;

        static object Load(string name, Type type, string preferBundle)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (type == typeof(Sprite) || type == typeof(AudioClip) || type == typeof(Texture2D) || type == typeof(Texture))
                return Placeholder(type == typeof(Texture) ? typeof(Texture2D) : type, name);
            bool text = type == typeof(TextAsset);
            string path;
            if (name.Contains('/') && name.StartsWith("Resources/", StringComparison.OrdinalIgnoreCase))
                path = Path.Combine(Application.dataPath, "Resources", name.Substring("Resources/".Length) + (text ? ".txt" : ".json"));
            else
                path = FindInBundles(name, text ? ".txt" : ".json", preferBundle);
            if (path == null || !File.Exists(path)) return null;
            if (text)
            {
                return new TextAsset(File.ReadAllText(path)) { name = Path.GetFileNameWithoutExtension(path) };
            }
            if (type == typeof(GameObject) || type == typeof(UnityEngine.Object)) return ViewLoader.Load(path);
            return typeof(Component).IsAssignableFrom(type) ? ViewLoader.Load(path).GetComponent(type) : null;
        }

        static string FindInBundles(string name, string ext, string preferBundle)
        {
            if (sIndex == null)
            {
                sIndex = new Dictionary<string, List<string>>();
                var dir = Path.Combine(Application.dataPath, "Bundles");
                if (Directory.Exists(dir))
                    foreach (var f in Directory.GetFiles(dir, "*.*", SearchOption.AllDirectories))
                    {
                        var key = Path.GetFileNameWithoutExtension(f).ToLowerInvariant();
                        if (!sIndex.TryGetValue(key, out var l)) sIndex[key] = l = new List<string>();
                        l.Add(f);
                    }
            }
            if (!sIndex.TryGetValue(name.ToLowerInvariant(), out var files)) return null;
            var hits = files.Where(f => string.Equals(Path.GetExtension(f), ext, StringComparison.OrdinalIgnoreCase)).ToList();
            return hits.FirstOrDefault(f => preferBundle != null &&
                       string.Equals(Path.GetFileName(Path.GetDirectoryName(f)), preferBundle, StringComparison.OrdinalIgnoreCase))
                   ?? hits.FirstOrDefault();
        }

        /// <summary>A blank object of the engine's type, named after the request (as views get them).</summary>
        static object Placeholder(Type type, string name) => ViewLoader.Placeholder(type, name);
    }
}
