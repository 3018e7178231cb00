// Stand-in for UnityEngine.GameObject (Unity engine): components, active state with OnEnable/OnDisable
// cascades and deferred Awake, layer and tag, component lookups, and Find among active scene objects.
// Objects built by ViewLoader are assets (m_InScene false): they get no messages until Instantiate copies them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A destroyed object still answers component lookups in this stub, and SetActive on it simply
    /// returns, where Unity throws MissingReferenceException for both.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal bool m_ActiveSelf = true, m_InScene;
        internal int m_Layer;
        internal string m_Tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true, typeof(Transform)) { }
        public GameObject(string name, params Type[] components)
            : this(name, true, Array.IndexOf(components, typeof(RectTransform)) >= 0 ? typeof(RectTransform) : typeof(Transform))
        {
            foreach (Type t in components) AddComponent(t);
        }

        GameObject(string name, bool inScene, Type transformType)
        {
            m_Name = name;
            m_InScene = inScene;
            m_Transform = (Transform)NewComponent(transformType);
            m_Components.Add(m_Transform);
            if (inScene) EngineHost.s_Roots.Add(this);
        }

        // An object outside the scene (prefab asset or a clone under construction).
        internal static GameObject CreateDetached(string name, bool rect) => new GameObject(name, false, rect ? typeof(RectTransform) : typeof(Transform));

        internal Component NewComponent(Type type)
        {
            GameObject prev = Component.s_Constructing;
            Component.s_Constructing = this;
            try
            {
                var c = (Component)Activator.CreateInstance(type, true);
                c.m_GameObject = this;
                return c;
            }
            finally { Component.s_Constructing = prev; }
        }

        public Transform transform => m_Transform;
        public bool activeSelf => m_ActiveSelf;
        public bool activeInHierarchy
        {
            get
            {
                for (GameObject g = this; g != null; g = g.m_Transform.m_Parent?.m_GameObject)
                    if (!g.m_ActiveSelf || g.m_Destroyed) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value || m_Destroyed) return;
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            ActiveChanged(was);
        }

        // After a change that may have switched activeInHierarchy (was = its value before): Awake/OnEnable or
        // OnDisable down the tree when it did, for a scene object.
        internal void ActiveChanged(bool was)
        {
            bool now = activeInHierarchy;
            if (m_InScene && was != now)
            {
                if (now) EngineHost.Activate(this);
                else EngineHost.Deactivate(this);
            }
        }

        public int layer
        {
            get => m_Layer;
            set
            {
                // Any value is stored in this stub, while Unity rejects a layer outside 0 to 31
                // with an error and keeps the old one.
                m_Layer = value;
            }
        }

        public string tag
        {
            get => m_Tag;
            set
            {
                // An undefined tag is stored without a check in this stub, unlike Unity, which
                // throws when the tag is not defined.
                m_Tag = value;
            }
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return m_Transform;
            if (type == typeof(RectTransform)) return m_Transform as RectTransform ?? ReplaceTransform();
            if (type.IsAbstract || !typeof(Component).IsAssignableFrom(type))
                throw new ArgumentException("AddComponent: " + type + " is not a concrete Component type");
            // Only the first type named by each RequireComponent is added here, while Unity's
            // attribute can name up to three.
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (rc.m_Type0 != null && GetComponent(rc.m_Type0) == null) AddComponent(rc.m_Type0);
            Component c = NewComponent(type);
            m_Components.Add(c);
            if (c is MonoBehaviour mb && m_InScene) EngineHost.Register(mb);
            return c;
        }

        RectTransform ReplaceTransform()
        {
            Transform old = m_Transform;
            Vector3 local = old.localPosition;
            var rt = (RectTransform)NewComponent(typeof(RectTransform));
            rt.m_LocalRotation = old.m_LocalRotation;
            rt.m_LocalScale = old.m_LocalScale;
            rt.m_Parent = old.m_Parent;
            foreach (Transform ch in old.m_Children) { ch.m_Parent = rt; rt.m_Children.Add(ch); }
            if (old.m_Parent != null) old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = rt;
            m_Components[0] = m_Transform = rt;
            rt.localPosition = local;
            old.m_Destroyed = true;
            return rt;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components) if (c is T t) return t;
            return default;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in m_Components) if (c is T t) list.Add(t);
            return list.ToArray();
        }

        // Self first, then the children depth-first in sibling order; inactive objects are skipped unless asked for.
        internal IEnumerable<GameObject> Subtree(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            var stack = new Stack<GameObject>();
            stack.Push(this);
            while (stack.Count > 0)
            {
                GameObject g = stack.Pop();
                if (!includeInactive && !g.m_ActiveSelf) continue;
                yield return g;
                List<Transform> ch = g.m_Transform.m_Children;
                for (int i = ch.Count - 1; i >= 0; i--) stack.Push(ch[i].m_GameObject);
            }
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            foreach (GameObject g in Subtree(includeInactive))
                foreach (Component c in g.m_Components) if (c is T t) return t;
            return default;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            foreach (GameObject g in Subtree(includeInactive))
                foreach (Component c in g.m_Components) if (c is T t) list.Add(t);
            return list.ToArray();
        }

        // A name, or a path "a/b/c" ("/a/b" = from a root), among the active objects of the scene.
        public static GameObject Find(string name)
        {
            bool rooted = name.StartsWith("/");
            string path = rooted ? name.Substring(1) : name;
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            foreach (GameObject g in EngineHost.Walk())
            {
                if (g.m_Name != first || (rooted && g.m_Transform.m_Parent != null)) continue;
                if (slash < 0) return g;
                Transform t = g.m_Transform.Find(path.Substring(slash + 1));
                if (t != null && t.m_GameObject.activeInHierarchy) return t.m_GameObject;
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            if (!ProjectSettings.IsTag(tag)) throw new Exception("Tag: " + tag + " is not defined.");
            foreach (GameObject g in EngineHost.Walk()) if (g.m_Tag == tag) return g;
            return null;
        }
    }
}
