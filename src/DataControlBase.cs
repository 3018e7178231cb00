/// <summary>
/// A table controller. DataControlMgr creates each one named by a BindType attribute and calls
/// InitTxtData before handing it out.
/// </summary>
public abstract class DataControlBase
{
    public abstract void InitTxtData();
}
