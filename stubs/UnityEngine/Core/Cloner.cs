// Stand-in for the engine side of UnityEngine.Object.Instantiate (Unity engine): a deep copy of a GameObject
// tree. Each component is created anew; script fields that Unity serializes (public or [SerializeField], not
// [NonSerialized]/readonly/delegates) are copied, stub engine components copy all their fields. References
// to objects inside the copied tree (also inside List<T>/T[] and [Serializable] classes) point to the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// Copies in two passes: CloneTree creates every GameObject and component and records each
    /// original against its copy in map, then CopyFields fills the copies through TryCopy, which
    /// swaps references found in map for their copies; only after that does the root join the
    /// scene, take its place and activate.
    /// </summary>
    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Assembly s_Stubs = typeof(Object).Assembly;

        internal static Object Instantiate(Object original, Transform parent, (Vector3 pos, Quaternion rot)? place)
        {
            if (original is null || !original.IsAlive) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.m_GameObject;
            if (src == null) return original.CloneAsset();

            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject root = CloneTree(src, map);
            foreach (KeyValuePair<object, object> p in new List<KeyValuePair<object, object>>(map))
                if (p.Key is Component c) CopyFields(c, (Component)p.Value, map);
            root.m_Name = src.m_Name + "(Clone)";

            if (parent == null) parent = null; // a destroyed parent counts as none
            bool inScene = parent is null || parent.m_GameObject.m_InScene;
            if (inScene)
                foreach (GameObject g in root.Subtree(true))
                {
                    g.m_InScene = true;
                    foreach (Component c in g.m_Components)
                        if (c is MonoBehaviour mb) EngineHost.s_Behaviours.Add(mb);
                }
            root.m_Transform.Attach(parent); // no parent: a scene root when in the scene
            if (place != null) { root.m_Transform.position = place.Value.pos; root.m_Transform.rotation = place.Value.rot; }
            if (inScene && root.activeInHierarchy) EngineHost.Activate(root);
            return original is Component oc ? (Object)map[oc] : root;
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            GameObject dst = GameObject.CreateDetached(src.m_Name, src.m_Transform is RectTransform);
            dst.m_ActiveSelf = src.m_ActiveSelf;
            dst.m_Layer = src.m_Layer;
            dst.m_Tag = src.m_Tag;
            map[src] = dst;
            map[src.m_Transform] = dst.m_Transform;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component copy = dst.NewComponent(c.GetType());
                dst.m_Components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform ch in src.m_Transform.m_Children)
            {
                CloneTree(ch.m_GameObject, map).m_Transform.Attach(dst.m_Transform);
            }
            return dst;
        }

        static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                bool all = t.Assembly == s_Stubs;
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    if ((f.Attributes & FieldAttributes.NotSerialized) != 0 || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    if (!all && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                    if (TryCopy(f.GetValue(src), map, out object v)) f.SetValue(dst, v);
                }
            }
            if (src is Behaviour b) ((Behaviour)dst).m_Enabled = b.m_Enabled;
        }

        // False = leave the copy's own (initializer) value: not something Unity would serialize (also a
        // list holding such values, e.g. delegates).
        static bool TryCopy(object v, Dictionary<object, object> map, out object result)
        {
            result = v;
            switch (v)
            {
                case null: return true;
                case Object o: if (map.TryGetValue(o, out object m)) result = m; return true;
                case string _: return true;
                case Delegate _: return false;
            }
            Type t = v.GetType();
            if (t.IsValueType) return true;
            // Because map also records copied arrays, lists and [Serializable] objects, two fields
            // sharing one such object still share one copy; Unity's serializer, without
            // SerializeReference, gives each field its own copy and turns a null field of such a
            // class into a new instance, where this method keeps null.
            if (map.TryGetValue(v, out object done)) { result = done; return true; }
            if (v is Array a)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    if (!TryCopy(a.GetValue(i), map, out object e)) return false;
                    copy.SetValue(e, i);
                }
                result = map[v] = copy;
                return true;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)v)
                {
                    if (!TryCopy(item, map, out object e)) return false;
                    list.Add(e);
                }
                result = map[v] = list;
                return true;
            }
            if ((t.Attributes & TypeAttributes.Serializable) == 0 || t.Assembly == typeof(object).Assembly || (t.Namespace ?? "").StartsWith("System")) return false;
            object obj = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
                ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
            result = map[v] = obj;
            CopyFields(v, obj, map);
            return true;
        }
    }
}
