using UnityEngine;

/// <summary>
/// File names for local cache data and custom event names. Changing a string changes the file or
/// event name used.
/// </summary>
public class GameConst
{
    //本地数据文件名字
    public const string LevelCacheTxt = "LevelCache.txt";


    /// <summary>
    /// 音乐设置
    /// </summary>
    public const string AudioCacheTxt = "AudioCache.txt";

    /// <summary>
    /// The power cache file is named PhysicalCache.txt.
    /// </summary>
    public const string PowerCacheTxt = "PhysicalCache.txt";

    public const string ServerCacheTxt = "ServerCache.txt";

    public const string GuideCacheTxt = "GuideCache.txt";

    public const string PlayerOtherDataTxt = "PlayerData.txt";

    //自定义类型
    /// <summary>
    /// 开始游戏
    /// </summary>
    public const string UM_StartGame = "StartGame";
    /// <summary>
    /// 二次开始游戏
    /// </summary>
    public const string UM_InTheSecondPass = "InTheSecondPass";
    /// <summary>
    /// 一次开始游戏
    /// </summary>
    public const string UM_FinishFirstPass = "FinishFirstPass";
    /// <summary>
    /// 类型
    /// </summary>
    public const string UM_InTheFirstPass = "InTheFirstPass";
}
