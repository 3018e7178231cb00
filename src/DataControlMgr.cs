using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Finds every table controller through its BindType attribute, creates it and loads its table,
/// then hands out the shared instance by type.
/// </summary>
public class DataControlMgr
{
    Dictionary<Type, DataControlBase> dic_AllDataControl = new Dictionary<Type, DataControlBase>();

    public void FnInitAllDataControl()
    {
        dic_AllDataControl.Clear();
        foreach (Type tType in typeof(DataControlMgr).Assembly.GetTypes())
        {
            BindTypeAttribute tBind = tType.GetCustomAttribute<BindTypeAttribute>(false);
            if (tBind == null || !typeof(DataControlBase).IsAssignableFrom(tBind.Type))
            {
                continue;
            }

            DataControlBase tControl = (DataControlBase)Activator.CreateInstance(tBind.Type);
            tControl.InitTxtData();
            MyDebug.Log("加载数据表 " + tBind.Type.Name);
            dic_AllDataControl[tBind.Type] = tControl;
        }
    }

    /// <summary>
    /// Returns null for a type no BindType attribute names.
    /// </summary>
    public T FnGetDataControl<T>() where T : DataControlBase
    {
        DataControlBase tControl;
        dic_AllDataControl.TryGetValue(typeof(T), out tControl);
        return tControl as T;
    }
}
