// Stand-in for QFramework (UIKit core): QMonoBehaviour, QMsg and the message routing that delivers
// SendEvent/SendMsg to ProcessMsg of every behaviour that registered the event id.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QFramework
{
    public class QMsg
    {
        public int EventID { get; set; }
        public QMsg() { }
        public QMsg(int eventId) { EventID = eventId; }
    }

    /// <summary>Event id → registered listeners (panels and elements).</summary>
    internal static class QMsgCenter
    {
        static readonly Dictionary<int, List<QMonoBehaviour>> listeners = new Dictionary<int, List<QMonoBehaviour>>();

        internal static int ToId<T>(T id) => Convert.ToInt32(id);

        internal static void Register(int id, QMonoBehaviour b)
        {
            if (!listeners.TryGetValue(id, out var list)) listeners[id] = list = new List<QMonoBehaviour>();
            if (!list.Contains(b)) list.Add(b);
        }

        internal static void UnRegisterAll(QMonoBehaviour b)
        {
            foreach (var list in listeners.Values) list.Remove(b);
        }

        internal static void Send(QMsg msg)
        {
            if (msg == null || !listeners.TryGetValue(msg.EventID, out var list)) return;
            foreach (var b in list.ToArray())
                if (b != null && list.Contains(b)) b.Receive(msg.EventID, msg);
        }
    }

    public abstract class QMonoBehaviour : MonoBehaviour
    {
        protected virtual void ProcessMsg(int eventId, QMsg msg) { }
        internal void Receive(int eventId, QMsg msg) => ProcessMsg(eventId, msg);

        protected void RegisterEvent<T>(T eventId) => QMsgCenter.Register(QMsgCenter.ToId(eventId), this);
        protected void UnRegisterAllEvent() => QMsgCenter.UnRegisterAll(this);

        public void SendEvent<T>(T eventId) => QMsgCenter.Send(new QMsg(QMsgCenter.ToId(eventId)));
        public void SendMsg(QMsg msg) => QMsgCenter.Send(msg);

        protected virtual void OnBeforeDestroy() { }

        internal virtual void BeforeTeardown() { }

        /// <summary>Engine message: the object really goes (end of the frame after Destroy); the engine sends it at most once.</summary>
        private void OnDestroy()
        {
            BeforeTeardown();
            UnRegisterAllEvent();
            OnBeforeDestroy();
        }
    }
}
