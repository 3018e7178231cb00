using System.Collections.Generic;

[BindType(typeof(FBDataControl))]
public class FBDataControl : DataControlBase
{
    Dictionary<int, FBData> dic_AllFBData;

    public override void InitTxtData()
    {
        // Same layout as the Global table: row 0 names the columns, row 1 is skipped.
        string[][] fileData = MyTools.LoadTxt("FB");
        string[] keys = fileData[0];

        dic_AllFBData = new Dictionary<int, FBData>();

        for (int i = 2; i < fileData.Length; i++)
        {
            FBData dataClass = new FBData();
            dataClass.ParseData(keys, fileData[i]);
            dic_AllFBData.Add(dataClass.GetKey(), dataClass);
        }
    }

    /// <summary>
    /// Returns null for an id the table lacks.
    /// </summary>
    public FBData FnGetDataById(int id)
    {
        FBData fbData;
        dic_AllFBData.TryGetValue(id, out fbData);
        return fbData;
    }
}
