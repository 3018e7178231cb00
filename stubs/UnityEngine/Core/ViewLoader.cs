// Stand-in for Unity's prefab assets (Unity engine): ViewLoader (stand-in-only) builds a prefab from a JSON view
// file. A prefab is outside the scene (no messages, not in EngineHost.Roots, not seen by GameObject.Find);
// Instantiate copies it into the scene. Node: name, active, layer, tag, localPosition, localScale,
// localEulerAngles, components [{type, member: value...}], children. Values: numbers, bools, strings, enums,
// [x,y(,z(,w))] vectors/colors/rects/euler quaternions, "@Name" = the view's node of that name, arrays as
// List<T>/T[], other strings as named placeholder assets. Then every still-null serialized GameObject/Component
// field of a script is bound to the first descendant of the script's node named like the field.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class ViewLoader
    {
        const BindingFlags Inst = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<string, GameObject> s_Cache = new Dictionary<string, GameObject>();
        static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

        public static GameObject Load(string jsonFilePath)
        {
            string key = Path.GetFullPath(jsonFilePath);
            if (!s_Cache.TryGetValue(key, out GameObject go) || go == null)
                s_Cache[key] = go = Build(File.ReadAllText(key));
            return go;
        }

        public static GameObject Build(string json)
        {
            // Values naming nodes ("@Name") are set once the whole tree is built: later gets the root.
            var later = new List<Action<GameObject>>();
            GameObject root = Node(JObject.Parse(json), null, later);
            foreach (Action<GameObject> a in later) a(root);
            foreach (GameObject g in root.Subtree(true)) Bind(g);
            return root;
        }

        static GameObject Node(JObject j, Transform parent, List<Action<GameObject>> later)
        {
            var comps = (JArray)j["components"] ?? new JArray();
            bool rect = false;
            foreach (JToken c in comps) rect |= (string)c["type"] == "RectTransform" || (string)c["type"] == "UnityEngine.RectTransform";
            GameObject go = GameObject.CreateDetached((string)j["name"] ?? "GameObject", rect);
            go.m_ActiveSelf = (bool?)j["active"] ?? true;
            JToken layer = j["layer"];
            if (layer != null)
                go.layer = layer.Type == JTokenType.String ? LayerOrThrow((string)layer) : (int)layer;
            if (j["tag"] != null) go.tag = (string)j["tag"];
            if (parent != null) go.m_Transform.Attach(parent);

            foreach (JObject c in comps)
            {
                Type type = FindType((string)c["type"]);
                Component comp = Existing(go, type) ?? go.AddComponent(type);
                foreach (JProperty p in c.Properties())
                    if (p.Name != "type") Set(comp, p.Name, p.Value, later);
            }
            foreach (string k in new[] { "localPosition", "localScale", "localEulerAngles" })
                if (j[k] != null) Set(go.m_Transform, k, j[k], later);
            foreach (JObject ch in (JArray)j["children"] ?? new JArray()) Node(ch, go.m_Transform, later);
            return go;
        }

        static int LayerOrThrow(string name)
        {
            int l = ProjectSettings.NameToLayer(name);
            return l >= 0 ? l : throw new ArgumentException("ViewLoader: unknown layer " + name);
        }

        // The transform, or a component already added for a RequireComponent of another entry.
        static Component Existing(GameObject go, Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return go.m_Transform;
            Component c = go.m_Components.Find(x => x.GetType() == type);
            if (c is null) return null;
            foreach (Component o in go.m_Components)
                foreach (RequireComponent rc in o.GetType().GetCustomAttributes(typeof(RequireComponent), true))
                    if (rc.m_Type0 == type) return c;
            return null;
        }

        static Type FindType(string name)
        {
            if (name == null) throw new ArgumentException("ViewLoader: component without \"type\"");
            if (s_Types.TryGetValue(name, out Type found)) return found;
            for (int pass = 0; pass < 2 && found == null; pass++)
            {
                if (pass == 1)
                    foreach (AssemblyName an in Assembly.GetEntryAssembly()?.GetReferencedAssemblies() ?? new AssemblyName[0])
                        try { Assembly.Load(an); } catch (Exception) { }
                Assembly stubs = typeof(Object).Assembly;
                var asms = new List<Assembly>();
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                    if (a != stubs && !a.IsDynamic && !a.FullName.StartsWith("System") && !a.FullName.StartsWith("Microsoft")) asms.Add(a);
                asms.Add(stubs);
                foreach (Assembly a in asms)
                {
                    Type[] types;
                    try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
                    foreach (Type t in types)
                        if (t != null && !t.IsGenericTypeDefinition && typeof(Component).IsAssignableFrom(t) && (t.FullName == name || t.Name == name)) { found = t; break; }
                    if (found != null) break;
                }
            }
            return s_Types[name] = found ?? throw new ArgumentException("ViewLoader: unknown component type " + name);
        }

        // ---- values ----
        static void Set(object target, string key, JToken value, List<Action<GameObject>> later)
        {
            Type t = target.GetType();
            PropertyInfo prop = null;
            FieldInfo field = null;
            for (Type s = t; s != null && prop == null; s = s.BaseType)
            {
                PropertyInfo p = s.GetProperty(key, Inst);
                if (p != null && p.CanWrite && p.GetIndexParameters().Length == 0 && p.GetSetMethod() != null) prop = p;
            }
            for (Type s = t; s != null && prop == null && field == null; s = s.BaseType) field = s.GetField(key, Inst);
            for (Type s = t; s != null && prop == null && field == null; s = s.BaseType)
            {
                PropertyInfo p = s.GetProperty(key, Inst);
                if (p != null && p.CanWrite && p.GetIndexParameters().Length == 0) prop = p;
            }
            if (prop == null && field == null) throw new ArgumentException("ViewLoader: " + t.Name + " has no member " + key);
            Type mt = prop?.PropertyType ?? field.FieldType;
            void Apply(GameObject root)
            {
                object v = Convert(value, mt, root);
                if (prop != null) prop.SetValue(target, v); else field.SetValue(target, v);
            }
            if (HasRef(value)) later.Add(Apply); else Apply(null); // without a reference Convert never uses the root
        }

        static bool HasRef(JToken v)
        {
            if (v.Type == JTokenType.String) return ((string)v).StartsWith("@");
            if (v is JArray a) foreach (JToken e in a) if (HasRef(e)) return true;
            return false;
        }

        static object Convert(JToken v, Type t, GameObject root)
        {
            if (v.Type == JTokenType.Null) return null;
            if (t == typeof(string)) return (string)v;
            if (v.Type == JTokenType.String && ((string)v).StartsWith("@"))
            {
                string name = ((string)v).Substring(1);
                return Named(root, name, t, false) ?? throw new ArgumentException("ViewLoader: no node @" + name + " with " + t.Name);
            }
            if (t.IsEnum) return v.Type == JTokenType.String ? Enum.Parse(t, (string)v, true) : Enum.ToObject(t, (long)v);
            if (v is JArray arr)
            {
                if (t.IsArray)
                {
                    Array a = Array.CreateInstance(t.GetElementType(), arr.Count);
                    for (int i = 0; i < arr.Count; i++) a.SetValue(Convert(arr[i], t.GetElementType(), root), i);
                    return a;
                }
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                {
                    var list = (IList)Activator.CreateInstance(t);
                    foreach (JToken e in arr) list.Add(Convert(e, t.GetGenericArguments()[0], root));
                    return list;
                }
                float F(int i) => i < arr.Count ? (float)arr[i] : 0f;
                if (t == typeof(Vector2)) return new Vector2(F(0), F(1));
                if (t == typeof(Vector3)) return new Vector3(F(0), F(1), F(2));
                if (t == typeof(Vector4)) return new Vector4(F(0), F(1), F(2), F(3));
                if (t == typeof(Color)) return new Color(F(0), F(1), F(2), arr.Count > 3 ? F(3) : 1f);
                if (t == typeof(Color32)) return new Color32((byte)F(0), (byte)F(1), (byte)F(2), arr.Count > 3 ? (byte)F(3) : (byte)255);
                // Reads the array as Euler angles in degrees through TfMath.Euler, so [0,90,0]
                // becomes a 90-degree turn about y. Unity's own serialized prefabs store a
                // rotation as its x, y, z, w components instead.
                if (t == typeof(Quaternion)) return TfMath.Euler(new Vector3(F(0), F(1), F(2)));
                if (t == typeof(Rect)) return new Rect(F(0), F(1), F(2), F(3));
            }
            if (v.Type == JTokenType.String && typeof(Object).IsAssignableFrom(t) && !typeof(Component).IsAssignableFrom(t) && t != typeof(GameObject))
                return Placeholder(t, (string)v);
            return v.ToObject(t);
        }

        // The first node named name in go's subtree (go itself skipped if asked) that is, or has, a t; null if none.
        static object Named(GameObject go, string name, Type t, bool skipSelf)
        {
            foreach (GameObject g in go.Subtree(true))
            {
                if ((skipSelf && g == go) || g.m_Name != name) continue;
                if (t == typeof(GameObject) || t == typeof(Object) || t == typeof(object)) return g;
                Component c = g.GetComponent(t);
                if (c != null) return c;
            }
            return null;
        }

        // A blank named asset (sprite, clip, texture, material...): art and audio are not files here.
        internal static Object Placeholder(Type t, string name)
        {
            Object o = null;
            // Unity would load the named asset itself. Here the object carries only the name, and
            // a type with neither a parameterless nor a string constructor is left uninitialized.
            if (t.GetConstructor(Type.EmptyTypes) != null) o = (Object)Activator.CreateInstance(t);
            else if (t.GetConstructor(new[] { typeof(string) }) != null) o = (Object)Activator.CreateInstance(t, name);
            else o = (Object)RuntimeHelpers.GetUninitializedObject(t);
            o.name = name;
            return o;
        }

        // ---- serialized-field binding by descendant name ----
        static void Bind(GameObject go)
        {
            Assembly stubs = typeof(Object).Assembly;
            foreach (Component comp in go.m_Components)
            {
                if (!(comp is MonoBehaviour)) continue;
                for (Type t = comp.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    if (t.Assembly == stubs && (t.Namespace ?? "").StartsWith("UnityEngine")) continue;
                    foreach (FieldInfo f in t.GetFields(Inst))
                    {
                        Type ft = f.FieldType;
                        // Only fields Unity itself would serialize (public or marked
                        // SerializeField, and not NonSerialized) are filled, and only while they
                        // are still null. Unity never fills an unset reference from a child's
                        // name, so such a field would stay null there.
                        if ((f.Attributes & FieldAttributes.NotSerialized) != 0 || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
                        if (ft != typeof(GameObject) && !typeof(Component).IsAssignableFrom(ft)) continue;
                        if (!(f.GetValue(comp) is null)) continue;
                        object found = Named(go, f.Name, ft, true);
                        if (found != null) f.SetValue(comp, found);
                    }
                }
            }
        }
    }
}
