/*
 * Holds six platform values: an analytics key, two backend ids and three ad unit ids. They are set
 * only in the constructor and exposed through get-only properties, so nothing shown can change
 * them later.
 */
using UnityEngine;

/// <summary>
/// 平台的特殊定义
///     比如广告集成，统计参数
/// </summary>
public class PlatformSetting : MonoBehaviour
{

    /// <summary>
    /// 友盟平台下不同游戏统计的Key
    /// </summary>
    string str_UMengPlatform;

    /// <summary>
    /// 后台游戏Id
    /// </summary>
    int int_PostGameId;
    /// <summary>
    /// 后台平台Id(当前需要与平台名相同 预防分包 母包)
    /// </summary>
    int int_PostPlatformId;


    /// <summary>
    /// 激励视频广告Id
    /// </summary>
    string str_AdRewardId;
    /// <summary>
    /// 全屏广告Id
    /// </summary>
    string str_AdFullId;
    /// <summary>
    /// BannerId
    /// </summary>
    string str_AdBannerId;




    /// <summary>
    /// Copies each argument into its matching private field; no value is checked.
    /// </summary>
    public PlatformSetting(string UMengPlatform, int PostGameId, int PostPlatformId, string AdRewardId, string AdFullId, string AdBannerId)
    {
        str_UMengPlatform = UMengPlatform;
        int_PostGameId = PostGameId;
        int_PostPlatformId = PostPlatformId;
        str_AdRewardId = AdRewardId;
        str_AdFullId = AdFullId;
        str_AdBannerId = AdBannerId;

    }

    //友盟
    public string Str_UMengPlatform
    {
        // Returns the analytics key passed to the constructor.
        get
        {

            return str_UMengPlatform;
        }
    }

    //后台
    public int Int_PostGameId
    {
        // Returns the backend game id.
        get
        {
            return int_PostGameId;

        }
    }

    public int Int_PostPlatformId
    {
        // Returns the backend platform id given at construction.
        get
        {

            return int_PostPlatformId;
        }
    }


    //广告

    public string Str_AdRewardId
    {
        // Returns the rewarded-video ad id.
        get
        {
            return str_AdRewardId;

        }
    }

    public string Str_AdFullId
    {
        // Returns the full-screen ad id.
        get
        {
            return str_AdFullId;

        }
    }
    public string Str_AdBannerId
    {
        // Returns the banner ad id.
        get
        {
            return str_AdBannerId;

        }
    }
}
