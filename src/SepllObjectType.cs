/// <summary>
/// 关卡物体类型. The level config gives it by name or by number.
/// </summary>
public enum SepllObjectType
{
    CollectSpellBall = 0,   //要击中的字球
    ErrorSpellBall = 1,     //错误的字球
    Barrier = 2,            //障碍
    ShootBall = 3,          //发射球
}
