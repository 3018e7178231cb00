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

        public static ResLoader Allocate() => new ResLoader();

        public T LoadSync<T>(string assetName) where T : UnityEngine.Object => Load(assetName, typeof(T)) as T;

        /// <summary>Nothing to release: the loader keeps no assets (prefabs stay cached by ViewLoader).</summary>
        public void Recycle2Cache() { }

        internal static GameObject LoadPrefab(string name) => Load(name, typeof(GameObject)) as GameObject;

        static object Load(string name, Type type)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (type == typeof(Sprite) || type == typeof(AudioClip) || type == typeof(Texture2D) || type == typeof(Texture))
                return Placeholder(type == typeof(Texture) ? typeof(Texture2D) : type, name);
            bool text = type == typeof(TextAsset);
            string path;
            if (name.Contains('/') && name.StartsWith("Resources/", StringComparison.OrdinalIgnoreCase))
                path = Path.Combine(Application.dataPath, "Resources", name.Substring("Resources/".Length) + (text ? ".txt" : ".json"));
            else
                path = FindInBundles(name, text ? ".txt" : ".json");
            if (path == null || !File.Exists(path)) return null;
            if (text)
            {
                return new TextAsset(File.ReadAllText(path)) { name = Path.GetFileNameWithoutExtension(path) };
            }
            if (type == typeof(GameObject) || type == typeof(UnityEngine.Object)) return ViewLoader.Load(path);
            return typeof(Component).IsAssignableFrom(type) ? ViewLoader.Load(path).GetComponent(type) : null;
        }

        static string FindInBundles(string name, string ext)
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
            return files.FirstOrDefault(f => string.Equals(Path.GetExtension(f), ext, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>A blank object of the engine's type, named after the request (as views get them).</summary>
        static object Placeholder(Type type, string name) => ViewLoader.Placeholder(type, name);
    }
}
