using System;
using Newtonsoft.Json;

/// <summary>
/// 关卡结构
/// </summary>
[Serializable]
public abstract class ILevel
{
    public int ChapterId; //章节Id
    public int LevelId; //关卡Id
    /// <summary>
    /// The value -1 means never played. A skip or a finished run raises it to 0 or more.
    /// </summary>
    public int Score; //获得的分数--1：未获得 0：从未完成
    public bool GotCrown; //是否获得皇冠
    public int RetryTime; //重试次数
    /// <summary>
    /// These links are not meant for saving. FnReadLevelConfig rebuilds them in config order on
    /// every load.
    /// </summary>
    [NonSerialized] public ILevel lastLevel;
    [NonSerialized] public ILevel nextLevel;
}

/// <summary>
/// 关卡缓存
/// </summary>
[Serializable]
public class LevelCache : ILevel
{
}
