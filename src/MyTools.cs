using QFramework;
using UnityEngine;

/// <summary>
/// 数据文本和按钮动画工具
/// </summary>
public static class MyTools
{
    /// <summary>
    /// The whole text of a data file: table "Path" is asset data_path in the txtdata bundle.
    /// Returns null, with an error logged, when the asset is missing.
    /// </summary>
    public static string FnReadText(string name)
    {
        string tAssetName = "data_" + name.ToLower();
        ResLoader tLoader = ResLoader.Allocate();
        TextAsset tAsset = tLoader.LoadSync<TextAsset>(tAssetName);
        string tText = tAsset != null ? tAsset.text : null;
        tLoader.Recycle2Cache();
        if (tText == null)
        {
            MyDebug.LogError("数据文件不存在: " + tAssetName);
        }

        return tText;
    }

    /// <summary>
    /// A table as rows of tab-separated cells. A final empty line is dropped and each line loses
    /// its '\r'.
    /// </summary>
    public static string[][] LoadTxt(string name)
    {
        string[] tLines = FnReadText(name).Split('\n');
        int tCount = tLines.Length;
        if (tCount > 0 && tLines[tCount - 1].TrimEnd('\r').Length == 0)
        {
            tCount--;
        }

        string[][] tRows = new string[tCount][];
        for (int i = 0; i < tCount; i++)
        {
            tRows[i] = tLines[i].TrimEnd('\r').Split('\t');
        }

        return tRows;
    }

    /// <summary>
    /// 放大形变回弹: an ease that overshoots, dips below and settles at 1.
    /// </summary>
    public static AnimationCurve GetButtonAnimCurve()
    {
        return new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.5f, 1.15f), new Keyframe(0.75f, 0.95f), new Keyframe(1f, 1f));
    }
}
