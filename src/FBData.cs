/// <summary>
/// One row of the FB table: the syllable clip of a level, keyed by chapter * 10000 + level.
/// </summary>
public class FBData : DataBaseClass
{
    /// <summary>
    /// 编号
    /// </summary>
    public int Int_id;
    /// <summary>
    /// 读音音频
    /// </summary>
    public string SpeakAsset;

    public override int GetKey()
    {
        return Int_id;
    }
}
