using System;
using UnityEngine;

/// <summary>
/// Plain data for one object in the spell scene. The timers hold progress through the move, scale
/// and rotate loops, and MinScale/MaxScale and MinRotateZ/MaxRotateZ bound the scale and rotation.
/// </summary>
public class SpellObject
{
    public int Index;
    /// <summary>
    /// 绑定群体 不合群则为0
    /// </summary>
    public int BindIndex;
    /// <summary>
    /// 轨迹落点
    /// </summary>
    public string MidAnPosList="";
    /// <summary>
    /// 上下移动进度
    /// </summary>
    public float MoveLoopTimer;
    /// <summary>
    /// 是否可以碰撞移动
    /// </summary>
    public bool CanMoveByCollider = true;
    /// <summary>
    /// 上下 左右? 循环
    /// </summary>
    public int MoveType;
    /// <summary>
    /// 缩放范围
    /// </summary>
    public Vector2 MinScale, MaxScale;
    /// <summary>
    /// 缩放进度
    /// </summary>
    public float ScaleLoopTimer;
    /// <summary>
    /// 旋转范围
    /// </summary>
    public float MinRotateZ, MaxRotateZ;
    /// <summary>
    /// 旋转进度
    /// </summary>
    public float RotateLoopTimer;
    /// <summary>
    /// 物体类型
    /// </summary>
    public string AssetName="" ;
    //吧字母穿过式用的
    /// <summary>
    /// 生成的ui都是穿过字母的几 
    /// </summary>
    public int ThroughId;
    /// <summary>
    /// 物体类型
    /// </summary>
    public SepllObjectType SepllObjType;
    /// <summary>
    /// 数字的文本
    /// </summary>
    public string text;
}
