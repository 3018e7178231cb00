/// <summary>
/// 游戏状态
/// </summary>
public enum SpellGameStatus
{
    Wait,
    Play,
    Stop,
    Settlement,
}
