/*
 * Holds the spell game's shared runtime state and the plain cache classes written to storage.
 * Creat seeds only status, audio, power and an empty level map, leaving the rest for
 * SpellGameModule to fill.
 */
using System.Collections.Generic;

/// <summary>
/// 魔法之语逻辑数据
/// </summary>
public class SpellLogicData : LogicData
{
    public SpellGameStatus GameStatus; //游戏状态
    public AudioCache AudioCch; //音效数据缓存
    public PowerCache PowerCch; //体力数据缓存
    public Dictionary<int, List<ILevel>> LevelCchDic; //关卡数据缓存
    public Dictionary<int, Dictionary<int, List<SpellObject>>> AllLevelConfigDic; //全部关卡的配置数据
    /// <summary>
    /// Seconds until the next power point; 0 means no regeneration is pending.
    /// </summary>
    public float PowerCDTimer; //恢复体力的CD时间
    public PlayerDataCache PlayerDataCache; //玩家数据
    public List<SubLine> SubLineList; //模拟轨道的轨迹数据
    public bool CurLevelHasRecovery; //当前关卡是否已经回退过

    public override void Creat()
    {
        GameStatus = SpellGameStatus.Wait;
        AudioCch = new AudioCache();
        PowerCch = new PowerCache();
        LevelCchDic = new Dictionary<int, List<ILevel>>();
    }
}

public class AudioCache
{
    public bool IsAudioOff;
    public bool IsMusicOff;
}

/// <summary>
/// 体力缓存
/// </summary>
public class PowerCache
{
    public int ResidualPower; //剩余体力
    /// <summary>
    /// Time of the last counted recovery, in the same unit as the recovery CD it is divided by.
    /// </summary>
    public int CalcTimeStamp; //计算时间戳
}

/// <summary>
/// 指引缓存配置
/// </summary>
public class GuideCache
{
    public List<int> HadGuidedLevelIdLis; //指引过的关卡ID
}

public class PlayerDataCache
{
    /// <summary>
    /// Initialized so a new instance always has a list to check.
    /// </summary>
    public List<string> UmRecordStrList = new List<string>(); //友盟发送到服务器的列表
    public int TotalGameNum; //游戏总次数
}
