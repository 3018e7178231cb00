/*
 * Keeps one lazily created instance per LogicData subtype in a static map; the first request
 * constructs it and runs Creat.
 */
using System;
using System.Collections.Generic;
using Umeng;
using LORSAFEN.Extension;

public abstract class LogicData
{
    public virtual void Creat()
    {
    }
}

public class LogicDataMgr
{
    private static Dictionary<Type, LogicData> mLogicData = new Dictionary<Type, LogicData>();

    public static T GetLogicData<T>() where T : LogicData, new()
    {
        LogicData tLogic;
        if (mLogicData.TryGetValue(typeof(T), out tLogic))
        {
            return tLogic as T;
        }

        // Creat runs before the instance is registered, so a Creat that throws leaves nothing
        // cached for that type.
        tLogic = new T();
        tLogic.Creat();
        mLogicData.Add(typeof(T), tLogic);
        UnityEngine.Debug.Log("创建新数据 " + typeof(T));
        return tLogic as T;
    }
}
