// Stand-in for UnityEngine.Component and UnityEngine.Behaviour (Unity engine): the owner GameObject,
// component lookups forwarded to it, and `enabled` with OnEnable/OnDisable.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Lookups and gameObject still forward to the owner after the component or its object is
    /// destroyed, where Unity throws MissingReferenceException.
    /// </summary>
    public class Component : Object
    {
        [ThreadStatic] internal static GameObject s_Constructing;
        internal GameObject m_GameObject;

        public Component() { m_GameObject = s_Constructing; }

        internal override bool IsAlive => !m_Destroyed && m_GameObject != null && !m_GameObject.m_Destroyed;
        public GameObject gameObject => m_GameObject;
        public Transform transform => m_GameObject?.transform;

        public T GetComponent<T>() => m_GameObject.GetComponent<T>();
        public T[] GetComponents<T>() => m_GameObject.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => m_GameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => m_GameObject.GetComponentsInChildren<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;

        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (this is MonoBehaviour mb && mb.m_Awoken && IsAlive && m_GameObject.m_InScene && m_GameObject.activeInHierarchy)
                {
                    if (value) EngineHost.Enable(mb);
                    else EngineHost.Disable(mb);
                }
            }
        }

        public bool isActiveAndEnabled => m_Enabled && IsAlive && m_GameObject.activeInHierarchy;
    }
}
