using System;
using UnityEngine;

/// <summary>
/// Log output that Const.b_isDebug switches off. The members are delegates, so callers write
/// MyDebug.Log(x) or MyDebug.Log.Invoke(x).
/// </summary>
public static class MyDebug
{
    public static Action<object> Log = (message) =>
    {
        if (Const.b_isDebug) Debug.Log(message);
    };

    public static Action<object> LogError = (message) =>
    {
        if (Const.b_isDebug) Debug.LogError(message);
    };
}
