// Stand-in for UnityEngine.Object (Unity engine): names, Instantiate (deep copy, see Cloner),
// Destroy deferred to the end of the frame, and "destroyed objects compare equal to null".
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Destroyed objects read as null only through ==, Equals, bool and ToString in this stub.
    /// Their name can still be read and written, where Unity throws MissingReferenceException.
    /// </summary>
    public class Object
    {
        static int s_NextId;
        internal string m_Name;
        internal bool m_Destroyed;
        readonly int m_InstanceID = ++s_NextId;

        public string name
        {
            get => this is Component c ? c.m_GameObject?.m_Name : m_Name;
            set { if (this is Component c) { if (c.m_GameObject != null) c.m_GameObject.m_Name = value; } else m_Name = value; }
        }

        internal virtual bool IsAlive => !m_Destroyed;
        public override string ToString() => (IsAlive ? name : "null") + " (" + GetType().FullName + ")";
        public override bool Equals(object other) => other is Object o ? this == o : other == null && !IsAlive;
        public override int GetHashCode() => m_InstanceID;

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = x is null, yNull = y is null;
            if (xNull && yNull) return true;
            if (yNull) return !x.IsAlive;
            if (xNull) return !y.IsAlive;
            return ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) => !(x == y);
        public static implicit operator bool(Object o) => !(o is null) && o.IsAlive;

        internal Object CloneAsset() { var c = (Object)MemberwiseClone(); c.m_Name = m_Name + "(Clone)"; return c; }

        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Instantiate(original, null, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Cloner.Instantiate(original, parent, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Cloner.Instantiate(original, parent, (position, rotation));

        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj is null) return;
            EngineHost.s_PendingDestroy.Add((obj, EngineHost.s_Time + Math.Max(0f, t)));
        }

        public static void DontDestroyOnLoad(Object target) { } // one scene only: nothing is ever unloaded
    }
}
