using UnityEngine;

public class GlobalData  : DataBaseClass
{
    /// <summary>
    /// 编号
    /// </summary>
    public int Int_id;
    /// <summary>
    /// 描述
    /// </summary>
    public string Str_name;
    /// <summary>
    /// 值
    /// </summary>
    public string Str_value;
    

    /// <summary>
    /// The id is the key under which GlobalDataControl stores each row.
    /// </summary>
    public override int GetKey()
    {
        return Int_id;
    }
}
