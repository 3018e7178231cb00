using System;
using System.Reflection;
using LORSAFEN.Extension;

/// <summary>
/// One row of a table. ParseData fills the public field named by each header cell, converting the
/// cell to the field's type; columns with no such field are ignored.
/// </summary>
public abstract class DataBaseClass
{
    public abstract int GetKey();

    public void ParseData(string[] keys, string[] values)
    {
        Type tType = GetType();
        for (int i = 0; i < keys.Length && i < values.Length; i++)
        {
            FieldInfo tField = tType.GetField(keys[i].Trim(), BindingFlags.Public | BindingFlags.Instance);
            if (tField != null)
            {
                tField.SetValue(this, FnConvert(values[i], tField.FieldType));
            }
        }
    }

    static object FnConvert(string value, Type type)
    {
        if (type == typeof(int)) return value.TryToIntOrZero();
        return value;
    }
}
