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
    ExpressAd mBannerAd;
    bool mIsBannerShow;
    bool mIsBannerWanted;
    bool mIsBannerLoading;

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
    /// Shows the express banner, loading it first: a banner that loads while it is still wanted
    /// is announced with SpellCallBackId.AdIsLoaded, whose listener calls here again to show it.
    /// </summary>
    public void OnCallExpressBannerAd()
    {
        mIsBannerWanted = true;
        if (mBannerAd != null)
        {
            if (mIsBannerShow) return;
            mIsBannerShow = true;
            mBannerAd.ShowExpressAd();
            MyDebug.Log("Banner广告显示 " + FnSetting().Str_AdBannerId);
            return;
        }

        if (mIsBannerLoading) return;
        mIsBannerLoading = true;
        ExpressAd.Load(FnSetting().Str_AdBannerId, (ad) =>
        {
            mIsBannerLoading = false;
            mBannerAd = ad;
            if (ad != null && mIsBannerWanted) EventCenter.BroadCast((int)SpellCallBackId.AdIsLoaded, true);
        });
    }

    public void DisposeExpressBannerAd()
    {
        mIsBannerWanted = false;
        if (!mIsBannerShow) return;
        mIsBannerShow = false;
        mBannerAd.Dispose();
        mBannerAd = null;
        MyDebug.Log("Banner广告关闭");
    }
}
