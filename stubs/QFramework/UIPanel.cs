// Stand-in for QFramework (UIKit): UIPanel and its life cycle, UIElement, UIPanelData, IUIData, IPanel, UILevel.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QFramework
{
    public interface IUIData { }

    public class UIPanelData : IUIData { }

    public interface IPanel
    {
        Transform Transform { get; }
    }

    /// <summary>Layers of the UI root, in draw order (later draws on top).</summary>
    public enum UILevel { Bg, Common, PopUI, Forward }

    public abstract class UIElement : QMonoBehaviour
    {
        public virtual string ComponentName => GetType().Name;
    }

    /// <summary>
    /// Life cycle driven by UIManager: open = OnInit(data), RegisterUIEvent(), OnOpen(data), OnShow();
    /// re-open of an open panel = OnOpen(data), OnShow(); hide = OnHide(); close = OnClose() then the object is
    /// destroyed, and on destruction ClearUIComponents() and OnBeforeDestroy() run.
    /// </summary>
    public abstract class UIPanel : QMonoBehaviour, IPanel
    {
        protected IUIData mUIData;
        internal string PanelName;
        internal bool Closed;

        public Transform Transform => transform;

        protected virtual void OnInit(IUIData uiData = null) { }
        protected virtual void RegisterUIEvent() { }
        protected virtual void OnOpen(IUIData uiData = null) { }
        protected virtual void OnShow() { }
        protected virtual void OnHide() { }
        protected virtual void OnClose() { }
        protected virtual void ClearUIComponents() { }

        protected void CloseSelf() => UIManager.Instance.ClosePanel(this);

        internal void DoInit(IUIData data) { mUIData = data; OnInit(data); if (!Closed) RegisterUIEvent(); }
        internal void DoOpen(IUIData data) { if (data != null) mUIData = data; OnOpen(data); }
        internal void DoShow() => OnShow();
        internal void DoHide() => OnHide();
        internal void DoClose() { Closed = true; UnRegisterAllEvent(); OnClose(); }

        internal override void BeforeTeardown()
        {
            if (!Closed) { Closed = true; UIManager.Forget(this); }
            ClearUIComponents();
        }
    }
}
