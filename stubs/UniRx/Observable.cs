// Stand-in for UniRx (neuecc): the operators, subscriptions and UI/component observables the game calls,
// handing the Rx work on to System.Reactive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using UnityEngine;
using UnityEngine.UI;
using Rx = System.Reactive.Linq.Observable;

namespace UniRx
{
    /// <summary>The "nothing" value of UniRx streams.</summary>
    [Serializable]
    public struct Unit : IEquatable<Unit>
    {
        public static readonly Unit Default = new Unit();
        public bool Equals(Unit other) => true;
        public override bool Equals(object obj) => obj is Unit;
        public override int GetHashCode() => 0;
        public override string ToString() => "()";
    }

    public static class Observable
    {
        public static IObservable<T> Where<T>(this IObservable<T> source, Func<T, bool> predicate) => Rx.Where(source, predicate);
        public static IObservable<T> StartWith<T>(this IObservable<T> source, T value) => Rx.StartWith(source, value);
        public static IObservable<T> DistinctUntilChanged<T>(this IObservable<T> source) => Rx.DistinctUntilChanged(source);

        /// <summary>Completes the stream when the component's GameObject gets OnDisable.</summary>
        public static IObservable<T> TakeUntilDisable<T>(this IObservable<T> source, Component target) =>
            Rx.TakeUntil(source, ObservableDisableTrigger.Get(target.gameObject).OnDisableAsObservable());

        /// <summary>Runs the coroutine on the hidden dispatcher object when subscribed; emits one Unit when it ends.</summary>
        public static IObservable<Unit> FromCoroutine(Func<IEnumerator> coroutine) =>
            Rx.Create<Unit>(observer =>
            {
                var cancel = new BooleanDisposable();
                MainThreadDispatcher.Instance.StartCoroutine(Run(coroutine(), observer, cancel));
                return cancel;
            });

        static IEnumerator Run(IEnumerator e, IObserver<Unit> observer, BooleanDisposable cancel)
        {
            while (!cancel.IsDisposed)
            {
                bool next;
                try { next = e.MoveNext(); }
                catch (Exception ex) { observer.OnError(ex); yield break; }
                if (!next) break;
                yield return e.Current;
            }
            if (cancel.IsDisposed) yield break;
            observer.OnNext(Unit.Default);
            observer.OnCompleted();
        }
    }

    public static class ObservableExtensions
    {
        /// <summary>
        /// Both overloads log an error with Debug.LogException and then stop the subscription
        /// without throwing. UniRx's own Subscribe overloads that take no onError rethrow the error
        /// instead.
        /// </summary>
        public static IDisposable Subscribe<T>(this IObservable<T> source) => source.Subscribe(new System.Reactive.AnonymousObserver<T>(_ => { }, ex => Debug.LogException(ex), () => { }));
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext) => source.Subscribe(new System.Reactive.AnonymousObserver<T>(onNext, ex => Debug.LogException(ex), () => { }));
    }

    public static class DisposableExtensions
    {
        /// <summary>Disposes the subscription when the component's GameObject is destroyed.</summary>
        public static T AddTo<T>(this T disposable, Component component) where T : IDisposable
        {
            if (component == null) { disposable.Dispose(); return disposable; }
            ObservableDestroyTrigger.Get(component.gameObject).Add(disposable);
            return disposable;
        }
    }

    public static class UnityUIComponentExtensions
    {
        public static IObservable<Unit> OnClickAsObservable(this Button button) =>
            Rx.Create<Unit>(o =>
            {
                UnityEngine.Events.UnityAction a = () => o.OnNext(Unit.Default);
                button.onClick.AddListener(a);
                return Disposable.Create(() => button.onClick.RemoveListener(a));
            });

        /// <summary>Emits the current value on subscribe, then every change.</summary>
        public static IObservable<bool> OnValueChangedAsObservable(this Toggle toggle) =>
            Rx.Create<bool>(o =>
            {
                o.OnNext(toggle.isOn);
                UnityEngine.Events.UnityAction<bool> a = o.OnNext;
                toggle.onValueChanged.AddListener(a);
                return Disposable.Create(() => toggle.onValueChanged.RemoveListener(a));
            });

        public static IObservable<string> OnEndEditAsObservable(this InputField inputField) =>
            Rx.Create<string>(o =>
            {
                UnityEngine.Events.UnityAction<string> a = o.OnNext;
                inputField.onEndEdit.AddListener(a);
                return Disposable.Create(() => inputField.onEndEdit.RemoveListener(a));
            });
    }

    /// <summary>Hidden per-GameObject trigger: fires when the object gets OnDisable.</summary>
    public class ObservableDisableTrigger : MonoBehaviour
    {
        Subject<Unit> mOnDisable = new Subject<Unit>();

        internal static ObservableDisableTrigger Get(GameObject go)
        {
            var t = go.GetComponent<ObservableDisableTrigger>();
            return t != null ? t : go.AddComponent<ObservableDisableTrigger>();
        }

        internal IObservable<Unit> OnDisableAsObservable() => mOnDisable;

        private void OnDisable()
        {
            var s = mOnDisable;
            mOnDisable = new Subject<Unit>();
            s.OnNext(Unit.Default);
            s.OnCompleted();
        }
    }

    /// <summary>Hidden per-GameObject trigger: disposes what AddTo gave it when the object is destroyed.</summary>
    public class ObservableDestroyTrigger : MonoBehaviour
    {
        readonly CompositeDisposable mDisposables = new CompositeDisposable();

        internal static ObservableDestroyTrigger Get(GameObject go)
        {
            var t = go.GetComponent<ObservableDestroyTrigger>();
            return t != null ? t : go.AddComponent<ObservableDestroyTrigger>();
        }

        internal void Add(IDisposable d) => mDisposables.Add(d);

        private void OnDestroy() => mDisposables.Dispose();
    }

    /// <summary>Hidden "MainThreadDispatcher" object that runs FromCoroutine's coroutines.</summary>
    public class MainThreadDispatcher : MonoBehaviour
    {
        static MainThreadDispatcher mInstance;

        internal static MainThreadDispatcher Instance
        {
            get
            {
                if (mInstance == null) mInstance = new GameObject("MainThreadDispatcher").AddComponent<MainThreadDispatcher>();
                return mInstance;
            }
        }
    }
}
