/*
 * Loads the "Global" text table into a dictionary of GlobalData keyed by id. Lookups return null
 * for an unknown id. GetFloatValueBySplit splits a row's value first on '|' and then on a given
 * character, and appends the parsed floats to a list the caller passes in. InitTxtData must run
 * first, because the dictionary stays null until then.
 */
using System.Collections.Generic;
using System;
using LORSAFEN.Extension;

[BindType(typeof(GlobalDataControl))]
public class GlobalDataControl : DataControlBase
{
    Dictionary<int, GlobalData> dic_AllGlobalData;

    public override void InitTxtData()
    {
        string[][] fileData = MyTools.LoadTxt("Global");
        // Row 0 holds the column keys. Data starts at row 2, so row 1 is never parsed.
        string[] keys = fileData[0];

        dic_AllGlobalData = new Dictionary<int, GlobalData>();
        dic_AllGlobalData.Clear();

        for (int i = 2; i < fileData.Length; i++)
        {
            string[] values = fileData[i];
            GlobalData dataClass = new GlobalData();
            dataClass.ParseData(keys, values);
            // Dictionary.Add throws if two rows share an id.
            dic_AllGlobalData.Add(dataClass.GetKey(), dataClass);
        }
    }

    public GlobalData FnGetDataById(int id)
    {
        GlobalData globalData;

        if (dic_AllGlobalData.TryGetValue(id, out globalData))
        {
            return globalData;
        }

        return null;
    }

    public string GetValueById(int id)
    {
        GlobalData globalData = FnGetDataById(id);

        if (globalData != null)
        {
            return globalData.Str_value;
        }

        return null;
    }

    /// <summary>
    /// For example, with value "1,2|3,4,5", index 1, ',' and count 3, the method appends 3, 4 and 5
    /// and returns true. With count 2 it logs an error and returns false. The list is appended to,
    /// not cleared.
    /// </summary>
    public bool GetFloatValueBySplit(int id, int index, char splitChar, List<float> outData, int count = 0)
    {
        string value = GetValueById(id);
        string[] groups = value != null ? value.Split('|') : null;

        if (groups != null)
        {
            if (index < groups.Length)
            {
                string[] parts = groups[index].Split(splitChar);

                if (parts.Length == count || count == 0)
                {
                    for (int i = 0; i < parts.Length; i++)
                    {
                        outData.Add(parts[i].TryToFloatOrZero());
                    }

                    return true;
                }
            }
        }

        MyDebug.LogError("读取的数据索引不存在，请检查！id = " + id + "数组索引index = " + index);

        return false;
    }
}
