/// <summary>
/// Ids of the Global table, read through GlobalDataControl.GetValueById.
/// </summary>
public enum GlobalDataType
{
    AllPowerNumMax = 1001,      //体力上限
    PowerRecoveryCD = 1002,     //恢复一点体力的秒数
    PowerConsumption = 1003,    //进入关卡消耗体力
    PowerRecoveryNum = 1004,    //看广告恢复体力
    CurrentAdType = 1011,       //广告平台，0 = 关闭广告
    CurrentAdSubtype = 1012,    //广告类型，1 激励视频，2 全屏视频
}
