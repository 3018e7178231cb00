using System;
using ByteDance.Union;

/// <summary>
/// 广告管理 over the Pangle SDK, with the ad unit ids of GameLogic's PlatformSetting. A load calls
/// back with the ad, or with null when it fails; the loaded ad is kept for the next Show, which
/// plays it once.
/// </summary>
public class AdvertisingMgr
{
    RewardVideoAd mRewardAd;
    FullScreenVideoAd mFullScreenAd;
    bool mIsBannerShow;

    PlatformSetting FnSetting()
    {
        return GameLogic.Instance.Cls_PlatformSetting;
    }

    public void LoadRewardAd(Action<RewardVideoAd> callBack)
    {
        RewardVideoAd.Load(FnSetting().Str_AdRewardId, (ad) =>
        {
            if (mRewardAd != null) mRewardAd.Dispose();
            mRewardAd = ad;
            if (callBack != null) callBack(ad);
        });
    }

    /// <summary>
    /// onReward runs when the video has played through.
    /// </summary>
    public void ShowRewardAd(Action onReward)
    {
        RewardVideoAd tAd = mRewardAd;
        mRewardAd = null;
        if (tAd == null)
        {
            MyDebug.LogError("激励视频广告未加载");
            return;
        }

        tAd.ShowRewardVideoAd(onReward, tAd.Dispose);
    }

    public void LoadFullScreenVideoAd(Action<FullScreenVideoAd> callBack)
    {
        FullScreenVideoAd.Load(FnSetting().Str_AdFullId, (ad) =>
        {
            if (mFullScreenAd != null) mFullScreenAd.Dispose();
            mFullScreenAd = ad;
            if (callBack != null) callBack(ad);
        });
    }

    /// <summary>
    /// onOver runs when the video has played through; without it the ad is only shown.
    /// </summary>
    public void ShowFullScreenVideoAd(Action onOver = null)
    {
        FullScreenVideoAd tAd = mFullScreenAd;
        mFullScreenAd = null;
        if (tAd == null)
        {
            MyDebug.LogError("全屏视频广告未加载");
            return;
        }

        tAd.ShowFullScreenVideoAd(onOver, tAd.Dispose);
    }

    /// <summary>
    /// Shows the express banner. The SDK stand-in has no banner ad, so nothing loads and
    /// SpellCallBackId.AdIsLoaded is never broadcast; the banner is only marked shown.
    /// </summary>
    public void OnCallExpressBannerAd()
    {
        if (mIsBannerShow) return;
        mIsBannerShow = true;
        MyDebug.Log("Banner广告显示 " + FnSetting().Str_AdBannerId);
    }

    public void DisposeExpressBannerAd()
    {
        if (!mIsBannerShow) return;
        mIsBannerShow = false;
        MyDebug.Log("Banner广告关闭");
    }
}
