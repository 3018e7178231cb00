// Stand-in for Unity's player loop and UnityEngine.Time (Unity engine). EngineHost is stand-in-only: the start
// and the tests step frames with it; nothing in src/ calls it. Message methods (Awake, Start, Update, ...) are
// found by name on the script's class hierarchy, private ones included, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Time here runs on whole frames: each frame adds one FrameDelta, scaled by timeScale, to
    /// EngineHost.s_Time. fixedDeltaTime equals that same delta, and FixedUpdate runs exactly once
    /// per frame while timeScale is above zero. Unity instead keeps a separate fixed step, and may
    /// run FixedUpdate zero or several times in one frame.
    /// </summary>
    public static class Time
    {
        public static float deltaTime => EngineHost.FrameDelta * timeScale;
        public static float unscaledDeltaTime => EngineHost.FrameDelta;
        public static float fixedDeltaTime => EngineHost.FrameDelta;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount => EngineHost.s_Frame;
    }

    public static class EngineHost
    {
        public static float FrameDelta { get; set; } = 1f / 60f;
        internal static readonly List<GameObject> s_Roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        internal static readonly List<(Object obj, double at)> s_PendingDestroy = new List<(Object, double)>();
        internal static double s_Time;
        internal static int s_Frame;
        static bool s_InFrame;

        public static IEnumerable<GameObject> Roots => s_Roots.ToArray();
        // The frame a yield is made in; a yield made between frames counts as made in the previous one.
        internal static int CurrentFrameMark => s_InFrame ? s_Frame : s_Frame - 1;

        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++) Frame();
        }

        public static void Run(float seconds) => Step((int)Math.Ceiling(seconds / FrameDelta - 1e-4));

        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray()) if (mb.m_Live && mb.IsAlive) Call(mb, "OnApplicationPause", paused, true);
        }

        public static void Quit()
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray()) if (mb.IsAlive) Call(mb, "OnApplicationQuit");
        }

        // Invokes a message (zero or one parameter) on every enabled script of an active object (physics messages).
        internal static void Send(GameObject go, string method, object arg)
        {
            if (!go || !go.m_InScene || !go.activeInHierarchy) return;
            // Disabled scripts get no physics message here, while Unity also sends collision and
            // trigger messages to disabled scripts of an active object.
            foreach (Component c in go.m_Components.ToArray())
                if (c is MonoBehaviour mb && mb.m_Enabled && mb.m_Awoken && mb.IsAlive) Call(mb, method, arg, true);
        }

        static void Frame()
        {
            ProcessDestroy(); // asked for between frames (the start's input): due at the end of that input's frame
            s_InFrame = true;
            try
            {
                s_Behaviours.RemoveAll(b => !b.IsAlive);
                MonoBehaviour[] all = s_Behaviours.ToArray();
                foreach (MonoBehaviour mb in all)
                    if (mb.m_Live && !mb.m_Started && mb.IsAlive) { mb.m_Started = true; Call(mb, "Start"); }
                if (Time.timeScale > 0f)
                {
                    Each(all, "FixedUpdate");
                    Physics2D.Simulate(Time.fixedDeltaTime);
                    Resume(true);
                }
                Each(all, "Update");
                Resume(false);
                Each(all, "LateUpdate");
                ProcessDestroy();
            }
            finally { s_InFrame = false; }
            s_Time += Time.deltaTime;
            s_Frame++;
        }

        static void Each(MonoBehaviour[] all, string message)
        {
            foreach (MonoBehaviour mb in all) if (mb.m_Live && mb.m_Started && mb.IsAlive) Call(mb, message);
        }

        static void Resume(bool fixedPhase)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (!c.m_Done && !c.m_Owner.IsAlive) c.m_Done = true;
                if (!c.m_Done && c.Ready(fixedPhase)) c.Advance();
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        static void ProcessDestroy()
        {
            for (int guard = 0; guard < 100 && s_PendingDestroy.Count > 0; guard++)
            {
                var due = s_PendingDestroy.FindAll(p => p.at <= s_Time + 1e-6);
                if (due.Count == 0) return;
                s_PendingDestroy.RemoveAll(p => p.at <= s_Time + 1e-6);
                foreach (var p in due) DestroyNow(p.obj);
            }
        }

        // Every active scene object, roots in order, each depth first in sibling order.
        internal static IEnumerable<GameObject> Walk()
        {
            foreach (GameObject r in s_Roots.ToArray())
                foreach (GameObject g in r.Subtree(false)) yield return g;
        }

        // ---- life cycle ----
        internal static void Register(MonoBehaviour mb)
        {
            s_Behaviours.Add(mb);
            if (mb.m_GameObject.activeInHierarchy) Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            if (!mb.m_Awoken) { mb.m_Awoken = true; Call(mb, "Awake"); }
            if (mb.m_Enabled && mb.IsAlive && mb.m_GameObject.activeInHierarchy) Enable(mb);
        }

        internal static void Enable(MonoBehaviour mb)
        {
            if (mb.m_Live) return;
            mb.m_Live = true;
            Call(mb, "OnEnable");
        }

        internal static void Disable(MonoBehaviour mb)
        {
            if (!mb.m_Live) return;
            mb.m_Live = false;
            Call(mb, "OnDisable");
        }

        // The object has just become active in the hierarchy: Awake (first time) and OnEnable, top-down.
        internal static void Activate(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
                if (c is MonoBehaviour mb && mb.IsAlive && go.activeInHierarchy) Wake(mb);
            foreach (Transform ch in go.m_Transform.m_Children.ToArray())
                if (ch.m_GameObject.m_ActiveSelf && go.activeInHierarchy) Activate(ch.m_GameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
                if (c is MonoBehaviour mb) { mb.StopAllCoroutines(); Disable(mb); }
            foreach (Transform ch in go.m_Transform.m_Children.ToArray())
                if (ch.m_GameObject.m_ActiveSelf) Deactivate(ch.m_GameObject);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.m_Destroyed) return;
            switch (obj)
            {
                case GameObject go:
                    if (go.m_InScene && go.activeInHierarchy) Deactivate(go);
                    go.m_Transform.Detach();
                    Kill(go);
                    break;
                // Destroying a Transform is silently ignored in this stub; Unity also refuses it
                // but logs an error.
                case Transform t:
                    break;
                case Component c:
                    if (c is MonoBehaviour mb)
                    {
                        mb.StopAllCoroutines();
                        Disable(mb);
                        if (mb.m_Awoken) Call(mb, "OnDestroy");
                    }
                    c.m_Destroyed = true;
                    c.m_GameObject?.m_Components.Remove(c);
                    break;
                default:
                    obj.m_Destroyed = true;
                    break;
            }
        }

        static void Kill(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
                if (c is MonoBehaviour mb) { mb.StopAllCoroutines(); if (mb.m_Awoken && go.m_InScene) Call(mb, "OnDestroy"); }
            foreach (Component c in go.m_Components) c.m_Destroyed = true;
            go.m_Destroyed = true;
            foreach (Transform ch in go.m_Transform.m_Children.ToArray()) Kill(ch.m_GameObject);
        }

        // ---- message dispatch by name ----
        static readonly Dictionary<(Type, string, bool), (MethodInfo m, int n)> s_Methods = new Dictionary<(Type, string, bool), (MethodInfo, int)>();

        static (MethodInfo m, int n) Lookup(Type type, string name, bool hasArg)
        {
            if (s_Methods.TryGetValue((type, name, hasArg), out var found)) return found;
            (MethodInfo m, int n) best = (null, -1);
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && best.m == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    int n = m.GetParameters().Length;
                    if (n == 0 || (n == 1 && hasArg)) { if (n > best.n) best = (m, n); }
                }
            return s_Methods[(type, name, hasArg)] = best;
        }

        internal static void Call(MonoBehaviour mb, string name, object arg = null, bool hasArg = false)
        {
            var (m, n) = Lookup(mb.GetType(), name, hasArg);
            if (m == null) return;
            try
            {
                object r = m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, n == 1 ? new[] { arg } : null, null);
                if (r is IEnumerator routine && mb.IsAlive) mb.StartCoroutine(routine);
            }
            catch (Exception e) { LogException(e); }
        }

        internal static void LogException(Exception e) => Debug.LogError(e.GetType().FullName + ": " + e.Message + "\n" + e.StackTrace);
    }
}
