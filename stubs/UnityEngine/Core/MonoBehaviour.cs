// Stand-in for UnityEngine.MonoBehaviour, Coroutine, YieldInstruction, WaitForSeconds and WaitForFixedUpdate
// (Unity engine). Coroutines run to their first yield at once; EngineHost resumes them: null = next frame,
// WaitForSeconds by scaled Time.time, WaitForFixedUpdate in the fixed phase, nested IEnumerators and
// Coroutines are waited for. Deactivating or destroying the object stops its coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Coroutines here are driven only by EngineHost's per-frame resume passes. A start on a
    /// destroyed, inactive or asset object gives null, with the difference noted where that check
    /// is made.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken, m_Started, m_Live; // m_Live: OnEnable delivered and no OnDisable since

        public Coroutine StartCoroutine(IEnumerator routine) => Start(routine, null);

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = null;
            for (Type t = GetType(); t != null && m == null; t = t.BaseType)
                m = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return Start((IEnumerator)m.Invoke(this, null), methodName);
        }

        Coroutine Start(IEnumerator routine, string methodName)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            // Unity logs an error here when the object is inactive; this stub returns null without
            // any message.
            if (!IsAlive || !m_GameObject.activeInHierarchy || !m_GameObject.m_InScene)
            {
                return null;
            }
            var c = new Coroutine(this, routine, methodName);
            EngineHost.s_Coroutines.Add(c);
            c.Advance();
            return c;
        }

        public void StopCoroutine(string methodName) => StopWhere(c => c.m_MethodName == methodName);
        public void StopAllCoroutines() => StopWhere(c => true);

        void StopWhere(Predicate<Coroutine> p)
        {
            foreach (Coroutine c in EngineHost.s_Coroutines) if (c.m_Owner == this && p(c)) c.m_Done = true;
        }
    }

    public class YieldInstruction
    {
        // True while a coroutine yielding this must keep waiting (overridden by async operations, tweens...).
        internal virtual bool KeepWaiting => false;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal enum Wait { Frame, Time, Fixed, Until }
        internal readonly MonoBehaviour m_Owner;
        internal readonly string m_MethodName;
        readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal bool m_Done;
        internal Wait m_Wait;
        internal int m_Frame;
        internal double m_Until;
        internal YieldInstruction m_WaitOn;

        internal Coroutine(MonoBehaviour owner, IEnumerator root, string methodName)
        {
            m_Owner = owner; m_MethodName = methodName;
            m_Stack.Push(root);
        }

        internal override bool KeepWaiting => !m_Done;

        internal bool Ready(bool fixedPhase)
        {
            if (fixedPhase) return m_Wait == Wait.Fixed;
            switch (m_Wait)
            {
                case Wait.Frame: return Time.frameCount > m_Frame;
                case Wait.Time: return Time.frameCount > m_Frame && EngineHost.s_Time >= m_Until - 1e-6;
                case Wait.Until: return Time.frameCount > m_Frame && !m_WaitOn.KeepWaiting;
                default: return false;
            }
        }

        // Runs the routine (and what it nests) up to its next real wait.
        internal void Advance()
        {
            while (!m_Done)
            {
                IEnumerator top = m_Stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { m_Done = true; EngineHost.LogException(e); return; }
                if (m_Done) return;
                if (!moved)
                {
                    m_Stack.Pop();
                    if (m_Stack.Count == 0) { m_Done = true; return; }
                    continue;
                }
                m_Frame = EngineHost.CurrentFrameMark;
                switch (top.Current)
                {
                    case WaitForSeconds w: m_Wait = Wait.Time; m_Until = EngineHost.s_Time + w.m_Seconds; return;
                    case WaitForFixedUpdate _: m_Wait = Wait.Fixed; return;
                    case YieldInstruction y: m_Wait = Wait.Until; m_WaitOn = y; return;
                    case IEnumerator nested: m_Stack.Push(nested); continue;
                    default: m_Wait = Wait.Frame; return;
                }
            }
        }
    }
}
