/// <summary>
/// Why an ad is requested. SpellGameModule stores it until the ad callback grants the reward.
/// </summary>
public enum AdPurpose
{
    ForForce,       //强制广告，无奖励
    ForPower,       //恢复体力
    ForAnswer,      //解锁详解答案
    ForRecovery,    //增加次数
    ForFuHuo,       //复活
    ForJumpLevel,   //跳过关卡
}
