// Stand-in for UnityEngine.LayerMask and the project's tag and layer settings (Unity engine). The settings are
// read from <AppContext.BaseDirectory>/ProjectSettings/ProjectSettings.json (src/ProjectSettings): project tags,
// layers and the layer pairs that do not collide; without the file only the layer Default exists.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Only name lookups are given in this stub. Unity's LayerMask also holds a value and converts
    /// to and from int.
    /// </summary>
    public struct LayerMask
    {
        public static int NameToLayer(string layerName) => ProjectSettings.NameToLayer(layerName);

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string n in layerNames)
            {
                int l = NameToLayer(n);
                if (l >= 0) mask |= 1 << l;
            }
            return mask;
        }
    }

    internal static class ProjectSettings
    {
        static readonly string[] s_Layers = new string[32];
        static readonly HashSet<string> s_Tags = new HashSet<string>();
        static readonly bool[,] s_Ignore = new bool[32, 32];

        static ProjectSettings()
        {
            s_Layers[0] = "Default";
            string file = Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "ProjectSettings.json");
            if (!File.Exists(file)) return;
            JObject j = JObject.Parse(File.ReadAllText(file));
            foreach (JToken t in (JArray)j["tags"] ?? new JArray()) s_Tags.Add((string)t);
            foreach (JProperty p in ((JObject)j["layers"])?.Properties() ?? new JProperty[0]) s_Layers[(int)p.Value] = p.Name;
            foreach (JToken pair in (JArray)j["ignoreCollision"] ?? new JArray())
            {
                int a = NameToLayer((string)pair[0]), b = NameToLayer((string)pair[1]);
                if (a >= 0 && b >= 0) s_Ignore[a, b] = s_Ignore[b, a] = true;
            }
        }

        public static int NameToLayer(string name) => name == null ? -1 : Array.IndexOf(s_Layers, name);
        public static bool IsTag(string tag) => tag != null && s_Tags.Contains(tag);
        public static bool LayersCollide(int a, int b) => a < 0 || b < 0 || a > 31 || b > 31 || !s_Ignore[a, b];
    }
}
