using System;
using System.Collections.Generic;

/// <summary>
/// Event bus keyed by int. A broadcast calls the listeners of its key at once, in the order they
/// were added; it reaches them only when its argument types match the ones they were added with.
/// A key with no listener does nothing.
/// </summary>
public static class EventCenter
{
    static Dictionary<int, Delegate> dic_AllEvent = new Dictionary<int, Delegate>();

    static void FnAdd(int key, Delegate callBack)
    {
        Delegate tOld;
        dic_AllEvent.TryGetValue(key, out tOld);
        dic_AllEvent[key] = Delegate.Combine(tOld, callBack);
    }

    static T FnGet<T>(int key) where T : Delegate
    {
        Delegate tEvent;
        if (!dic_AllEvent.TryGetValue(key, out tEvent))
        {
            return null;
        }

        T tCallBack = tEvent as T;
        if (tCallBack == null)
        {
            MyDebug.LogError("事件" + key + "的参数类型不一致: " + tEvent.GetType() + " / " + typeof(T));
        }

        return tCallBack;
    }

    public static void AddListener(int key, Action callBack)
    {
        FnAdd(key, callBack);
    }

    public static void AddListener<T>(int key, Action<T> callBack)
    {
        FnAdd(key, callBack);
    }

    public static void AddListener<T, X, Y>(int key, Action<T, X, Y> callBack)
    {
        FnAdd(key, callBack);
    }

    public static void BroadCast(int key)
    {
        FnGet<Action>(key)?.Invoke();
    }

    public static void BroadCast<T>(int key, T arg)
    {
        FnGet<Action<T>>(key)?.Invoke(arg);
    }

    public static void BroadCast<T>(EventID key, T arg)
    {
        BroadCast((int)key, arg);
    }

    public static void BroadCast<T>(UIEvent key, T arg)
    {
        BroadCast((int)key, arg);
    }

    public static void BroadCast<T>(EventType key, T arg)
    {
        BroadCast((int)key, arg);
    }

    public static void BroadCast<T, X, Y>(int key, T arg1, X arg2, Y arg3)
    {
        FnGet<Action<T, X, Y>>(key)?.Invoke(arg1, arg2, arg3);
    }
}
