// Stand-in for QFramework (UIKit): UIManager (the UI root, panels opened/closed/shown/hidden by type, opened,
// got and hidden by name, on UILevel layers, message routing) and the static front end UIMgr.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

namespace QFramework
{
    /// <summary>
    /// Lives on the "UIRoot" object (built on first use): Canvas, 1334x750 px at scale 1/75, one full-stretch child
    /// per UILevel in draw order, plus the orthographic "UICamera" (size 5, at z -10).
    /// </summary>
    public class UIManager : MonoBehaviour
    {
        static UIManager mInstance;
        readonly Dictionary<string, UIPanel> mPanels = new Dictionary<string, UIPanel>();
        readonly Dictionary<UILevel, RectTransform> mLevels = new Dictionary<UILevel, RectTransform>();

        public static UIManager Instance
        {
            get
            {
                if (mInstance == null) Build();
                return mInstance;
            }
        }

        public Camera UICamera { get; private set; }

        static void Build()
        {
            var root = new GameObject("UIRoot");
            var rt = root.AddComponent<RectTransform>();
            root.transform.position = Vector3.zero;
            root.transform.localScale = Vector3.one * (1f / 75f);
            rt.sizeDelta = new Vector2(1334f, 750f);
            root.AddComponent<Canvas>();
            var camGo = new GameObject("UICamera");
            var cam = camGo.AddComponent<Camera>();
            cam.orthographic = true;
            cam.orthographicSize = 5f;
            camGo.transform.position = new Vector3(0f, 0f, -10f);
            mInstance = root.AddComponent<UIManager>();
            mInstance.UICamera = cam;
            foreach (UILevel level in Enum.GetValues(typeof(UILevel)))
            {
                var go = new GameObject(level.ToString());
                var lrt = go.AddComponent<RectTransform>();
                lrt.SetParent(rt, false);
                lrt.anchorMin = Vector2.zero;
                lrt.anchorMax = Vector2.one;
                lrt.pivot = new Vector2(0.5f, 0.5f);
                lrt.sizeDelta = Vector2.zero;
                lrt.anchoredPosition = Vector2.zero;
                lrt.localScale = Vector3.one;
                mInstance.mLevels[level] = lrt;
            }
        }

        public T OpenUI<T>(UILevel canvasLevel = UILevel.Common, IUIData data = null) where T : UIPanel
            => (T)Open(typeof(T).Name, typeof(T), canvasLevel, data);

        public IPanel OpenUI(string uiBehaviourName, UILevel canvasLevel = UILevel.Common)
            => Open(uiBehaviourName, null, canvasLevel, null);

        UIPanel Open(string name, Type type, UILevel level, IUIData data)
        {
            var panel = Find(name);
            if (panel != null)   // already open: show it again
            {
                if (!panel.gameObject.activeSelf) panel.gameObject.SetActive(true);
                panel.DoOpen(data);
                if (!panel.Closed) panel.DoShow();
                return panel;
            }
            var prefab = ResLoader.LoadPrefab(name);
            if (prefab == null) { Debug.LogError("UIManager: no prefab for panel " + name); return null; }
            var go = Object.Instantiate(prefab, mLevels[level]);
            go.name = name;
            if (!go.activeSelf) go.SetActive(true);
            panel = (type != null ? go.GetComponent(type) : go.GetComponent<UIPanel>()) as UIPanel;
            if (panel == null && (type = type ?? FindPanelType(name)) != null) panel = go.AddComponent(type) as UIPanel;
            if (panel == null) { Debug.LogError("UIManager: no UIPanel on prefab " + name); Object.Destroy(go); return null; }
            panel.PanelName = name;
            mPanels[name] = panel;
            panel.DoInit(data);
            if (!panel.Closed) panel.DoOpen(data);
            if (!panel.Closed) panel.DoShow();
            return panel;
        }

        static Type FindPanelType(string name) =>
            AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch { return Type.EmptyTypes; } })
                .FirstOrDefault(t => t.Name == name && typeof(UIPanel).IsAssignableFrom(t) && !t.IsAbstract);

        UIPanel Find(string name)
        {
            if (name != null && mPanels.TryGetValue(name, out var p))
            {
                if (p != null && !p.Closed) return p;
                mPanels.Remove(name);
            }
            return null;
        }

        public T GetUI<T>() where T : UIPanel => Find(typeof(T).Name) as T ?? mPanels.Values.OfType<T>().FirstOrDefault(p => p != null && !p.Closed);
        public IPanel GetUI(string name) => Find(name);

        public void CloseUI<T>() where T : UIPanel => ClosePanel(GetUI<T>());

        internal void ClosePanel(UIPanel panel)
        {
            if (panel == null || panel.Closed) return;
            Forget(panel);
            panel.DoClose();
            Destroy(panel.gameObject);
        }

        internal static void Forget(UIPanel panel)
        {
            if (ReferenceEquals(mInstance, null) || panel.PanelName == null) return;
            if (mInstance.mPanels.TryGetValue(panel.PanelName, out var p) && ReferenceEquals(p, panel)) mInstance.mPanels.Remove(panel.PanelName);
        }

        public void HideUI<T>() where T : UIPanel => Hide(GetUI<T>());
        public void HideUI(string name) => Hide(Find(name));
        static void Hide(UIPanel panel)
        {
            if (panel == null) return;
            panel.gameObject.SetActive(false);
            panel.DoHide();
        }

        public void ShowUI<T>() where T : UIPanel => Show(GetUI<T>());
        static void Show(UIPanel panel)
        {
            if (panel == null) return;
            panel.gameObject.SetActive(true);
            panel.DoShow();
        }

        public void SendEvent<T>(T eventId) => QMsgCenter.Send(new QMsg(QMsgCenter.ToId(eventId)));
    }

    public static class UIMgr
    {
        public static T OpenPanel<T>(UILevel canvasLevel = UILevel.Common) where T : UIPanel
            => UIManager.Instance.OpenUI<T>(canvasLevel);

        public static T GetPanel<T>() where T : UIPanel => UIManager.Instance.GetUI<T>();
        public static IPanel GetPanel(string panelName) => UIManager.Instance.GetUI(panelName);
    }
}
