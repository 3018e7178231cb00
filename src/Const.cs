using System.Collections.Generic;

/// <summary>
/// Static settings shared at runtime. AudioSoundManager reads and writes the sound flags and
/// volumes here.
/// </summary>
public class Const
{
    /// <summary>
    /// 当前版本
    /// </summary> 
    public static string Str_Version = "";

    /// <summary>
    /// 安装app信息 每次启动获取 获取一次 减少后台采集请求 但当sdk没有等待初始化完成码转 请求频繁 这个在继续改进！！
    /// </summary>
    public static List<string> list_postAppInfo;

    public const string AppName = "lorsafen";
    /// <summary>
    /// Extensions include the leading dot so they can be appended straight to a name.
    /// </summary>
    public const string ExtName = ".unity3d";   //asset Bundle
    public const string ZipExtName = ".zip";
    public const string DownAssetPath = "StreamingAssets/Icon"; //下载存储AB包目录

    public const int LOADING_STATE_START = 0;
    public const int LOADING_STATE_END = 1;

    /// <summary>
    /// 文本加星星
    /// </summary>
    public static string Color_Star = "<color=#ffffff>";
    /// <summary>
    /// 文本加星星
    /// </summary>
    public static string Color_End = "</color>";
    /// <summary>
    /// 用于debug打印日志等
    /// </summary>
    public static bool b_isDebug = true;
    /// <summary>
    /// 是否适用上次加载的时间时间
    /// </summary>
    public static bool is_NeedPackageTime = true;

    /// <summary>
    /// 用于点击事件 打开页面后一小段时间里 禁止点击
    /// </summary>
    public static float flt_ClickWaitTime = 0.2f;
    /// <summary>
    /// 上次UI点击调用时间
    /// </summary>
    public static float flt_ClickLastTime = 0;
    /// <summary>
    /// 相机镜头的大小 真实世界
    /// </summary>
    public static float flt_CameraFieldOfView = 60;
    /// <summary>
    /// 相机是否开启动态适配
    /// </summary>
    public static bool Is_OpenCameraScale = true;

    /// <summary>
    /// 是否播放背景声音
    /// </summary>
    public static bool B_IsBgSound = true;
    /// <summary>
    /// 是否播放特效声音
    /// </summary>
    public static bool B_IsEffectSound = true;
    /// <summary>
    /// 背景声音默认大小
    /// </summary>
    public static float Flt_BgSoundDefaultVolume = 0.1f;

    /// <summary>
    /// 特效声音默认大小
    /// </summary>
    public static float Flt_EffectSoundDefaultVolume = 0.8f;
    /// <summary>
    /// 挂载播放器的进度条的值
    /// </summary>
    public static float flt_Progress = 0;

    /// <summary>
    /// The camera view starts in CameraLock.
    /// </summary>
    public static CameraViewState enum_CameraView = CameraViewState.CameraLock;

    /// <summary>
    /// 副本成功或失败请求TaskState对应数字
    /// </summary>
    public static int TaskType = 3000;

    /// <summary>
    /// Values are set explicitly, so reordering members does not change their numbers.
    /// </summary>
    public enum GameQuailtyType
    {
        LOW = 0,
        MID = 1,
        HIGHT = 2
    }

    /// <summary>
    /// 1:普通地图，2：野外地图，3：单人副本(挑战)， 4：多人副本(挑战) ,其它
    /// </summary>
    public enum MapType
    {
        CITY = 0,
        FIELD = 1,
        SINGLEDUNGEON = 2,
        MULTIDUNGEON = 3,
    }

    public enum ActorType
    {
        PLAYER = 0, PET, OTHER, MONSTER, NPC
    }
    public enum CamFieldOfViewType
    {
        Far = 0, Near
    }

    /// <summary>
    /// Members have no explicit values and number 0 to 2 in order, so CameraLock is 2.
    /// </summary>
    public enum CameraViewState
    {
        CameraFree,//自由
        CameraAuto,//转视角
        CameraLock//约束角度
    }

    /// <summary>
    /// 任务开启状态
    /// </summary>
    public enum TaskState
    {
        Begion,
        Doing,
        Finish
    }
}
