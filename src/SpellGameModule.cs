/*
 * Runs the spell game's session logic as a module. On Creat it loads config text and saved caches
 * into the shared SpellLogicData, opens the main panel and subscribes handlers to EventCenter ids.
 * Entering a level spends power, opens the play UI and starts the regeneration timer that Update
 * counts down; settlement, pause, exit, audio toggles and guide completion arrive as further
 * events. Each ad request records an AdPurpose in mAdPurpose, and the single reward callback later
 * dispatches on it to grant power, show an answer, revive or skip a level. Changes to progress,
 * power, audio, guides and recorded analytics statuses are written back through CacheMgr when they
 * happen.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using QFramework;
using QFramework.SpellGame;
using UnityEngine;
using LORSAFEN.Extension;

public class SpellGameModule : ModuleBase
{
    /// <summary>
    /// Obtained from LogicDataMgr, which hands every caller of GetLogicData&lt;SpellLogicData&gt;
    /// this same instance.
    /// </summary>
    private SpellLogicData mSpellLogicData;
    private ServerLogicData mServerLogicData;
    /// <summary>
    /// Global config lookup for max power, recovery CD, recovery amount and power cost, converted
    /// with TryToIntOrZero or TryToFloatOrZero on each use.
    /// </summary>
    private GlobalDataControl gControl;

    public override void Creat()
    {
        // gControl and mServerLogicData must be set before the reads below: FnReadPowerCache needs
        // gControl, and FnShowGameBox and FnActiveBannerAd read ServerCch.
        gControl = GameLogic.Instance.Cls_DataControlMgr.FnGetDataControl<GlobalDataControl>();
        mSpellLogicData = LogicDataMgr.GetLogicData<SpellLogicData>();
        mServerLogicData = LogicDataMgr.GetLogicData<ServerLogicData>();
        // Order matters here. The level config must build LevelCchDic before FnReadLevelCache
        // copies saved progress onto it. FnReadLevelCache must also load PlayerDataCache before
        // FnSetUMengPlayerStatus reads it.
        FnReadGuideCache();
        // Nothing is unlocked yet; FnShowDetailAnswer sets this once an answer has been shown for
        // the current level.
        IsCurLevelDetailIsGot = false;
        FnReadLevelDetailHint();
        FnReadLevelConfig();
        FnReadLevelCache();
        FnReadAudioCache();
        FnReadPowerCache();
        // Track data for SubLine objects, stored whole on SpellLogicData; this module does not
        // read it afterward.
        var tJsonStr  = MyTools.FnReadText("Path");
        mSpellLogicData.SubLineList = JsonConvert.DeserializeObject<List<SubLine>>(tJsonStr);
        // Shows the game box at start when the server cache allows it; entering a level hides it
        // and exiting shows it again.
        FnShowGameBox(true);
#region 注册事件
        // Each SpellCallBackId is routed to its handler below; the generic argument types must
        // match what broadcasters send.
        EventCenter.AddListener<ILevel>((int)SpellCallBackId.EnterGame, FnEnterGameEvent);
        EventCenter.AddListener<bool>((int)SpellCallBackId.StopGame, FnStopGameEvent);
        EventCenter.AddListener((int)SpellCallBackId.ExitGame, FnExitGameEvent);
        EventCenter.AddListener<int, bool, ILevel>((int)SpellCallBackId.GameSettlement, FnGameSettlementEvent);
        EventCenter.AddListener<bool>((int)SpellCallBackId.ChangeAudios, FnSetAudioEvent);
        EventCenter.AddListener<bool>((int)SpellCallBackId.ChangeMusics, FnSetMusicEvent);
        EventCenter.AddListener<AdPurpose>((int)SpellCallBackId.RequirementLookAd, FnRequireLookAdEvent);
        EventCenter.AddListener((int)SpellCallBackId.ReqForDetailAnswer, FnReqForDetailAnswer);
        EventCenter.AddListener<int>((int)SpellCallBackId.GuidedComplete, FnGuidedComplete);
        EventCenter.AddListener<bool>((int) SpellCallBackId.AdIsLoaded, FnActiveBannerAd);
        #endregion

        UIMgr.OpenPanel<UISpellMain>();
        // The banner goes up with the main panel, is dropped while a level is played, and is
        // restored on exit.
        FnActiveBannerAd(true);
        // Recorded once per player, because FnSetUMengPlayerStatus skips statuses already in
        // PlayerDataCache.
        FnSetUMengPlayerStatus(GameConst.UM_StartGame);
    }

    /// <summary>
    /// Regenerates one power point per recovery CD. PowerCDTimer counts down in seconds; on expiry
    /// the timestamp is reset, a point is added and saved if below max, and the timer restarts only
    /// if still below max. Example: max 5, CD 300, power 3 gives power 4 and timer 300 after 300 s,
    /// then power 5 and timer 0 after another 300 s.
    /// </summary>
    public override void Update()
    {
        if (mSpellLogicData.PowerCDTimer > 0)
        {
            mSpellLogicData.PowerCDTimer -= Time.deltaTime;
            if (mSpellLogicData.PowerCDTimer <= 0)
            {
                // Stamping the time here makes FnReadPowerCache's offline catch-up count from this
                // last recovery.
                mSpellLogicData.PowerCch.CalcTimeStamp = TimeUtil.GetTimeStamp();
                if (mSpellLogicData.PowerCch.ResidualPower < gControl.GetValueById((int) GlobalDataType.AllPowerNumMax).TryToIntOrZero())
                {
                    mSpellLogicData.PowerCch.ResidualPower ++;
                    FnSavePowerCache();
                }

                mSpellLogicData.PowerCDTimer = 0;
                if (mSpellLogicData.PowerCch.ResidualPower < gControl.GetValueById((int) GlobalDataType.AllPowerNumMax).TryToIntOrZero())
                {
                    mSpellLogicData.PowerCDTimer = gControl.GetValueById((int) GlobalDataType.PowerRecoveryCD).TryToFloatOrZero();
                }
            }
        }
    }

    /// <summary>
    /// 指引缓存读取
    /// </summary>
    void FnReadGuideCache()
    {
        // A missing file or a missing list both fall back to an empty guide list, so later
        // Contains and Add calls have a list to work on.
        var tCch = CacheMgr.Read<GuideCache>(GameConst.GuideCacheTxt);
        if (tCch == null || tCch.HadGuidedLevelIdLis == null)
        {
            tCch = new GuideCache()
            {
                HadGuidedLevelIdLis = new List<int>(),
            };
        }

        mGuideCache = tCch;
    }

    /// <summary>
    /// 读取关卡详解提示数据
    /// </summary>
    private Dictionary<int, string> mLevelDetailHintDic;

    /// <summary>
    /// Builds a map from combined level id to hint text. Each non-empty line must have exactly two
    /// '|'-separated fields; other lines are logged and skipped. The first field loses its first
    /// and last character before int conversion, so 10001 wrapped by one character on each side
    /// becomes key 10001. A repeated key makes Dictionary.Add throw.
    /// </summary>
    private void FnReadLevelDetailHint()
    {
        var tDatas = MyTools.FnReadText("SpellDetailHint").Split('\n');
        mLevelDetailHintDic = new Dictionary<int, string>();
        for (int i = 0; i < tDatas.Length; i++)
        {
            if (!string.IsNullOrEmpty(tDatas[i]))
            {
                var tMessages = tDatas[i].Split('|');

                if (tMessages.Length == 2)
                {
                    mLevelDetailHintDic.Add(tMessages[0].Substring(1, tMessages[0].Length - 2).TryToIntOrZero(), tMessages[1]);
                }
                else
                {
                    Debug.LogError("关卡详解数据出错位置 -- " + tDatas[i]);
                }
            }
        }
    }

    /// <summary>
    /// 读取所有关卡数据配置
    /// </summary>
    void FnReadLevelConfig()
    {
        // Config keys are chapterId * 10000 + levelId; each valid key yields one config entry and
        // one default LevelCache in its chapter.
        mSpellLogicData.AllLevelConfigDic = new Dictionary<int, Dictionary<int, List<SpellObject>>>();
        mSpellLogicData.LevelCchDic = new Dictionary<int, List<ILevel>>();
        var tDatas = MyTools.FnReadText("SpellLevelConfig");
        var tCfgDic = JsonConvert.DeserializeObject<Dictionary<int, List<SpellObject>>>(tDatas);
        foreach (var kt in tCfgDic)
        {
            // Keys below 10000 would give chapter 0, so they are rejected with a log.
            if (kt.Key < 10000)
            {
                Debug.LogError(kt.Key + "关卡错误");
                continue;
            }

            // Example: key 20013 gives chapter 2, level 13. Level ids must stay below 10000 for
            // this split to round-trip.
            var tChapterId = kt.Key / 10000;
            var tLevelId = kt.Key % 10000;
            Dictionary<int, List<SpellObject>> tChapterObjDic = null;
            if (!mSpellLogicData.AllLevelConfigDic.TryGetValue(tChapterId, out tChapterObjDic))
            {
                tChapterObjDic = new Dictionary<int, List<SpellObject>>();
                mSpellLogicData.AllLevelConfigDic.Add(tChapterId, tChapterObjDic);
            }

            tChapterObjDic.Add(tLevelId, kt.Value);

            List<ILevel> tLvCchList = null;
            if (!mSpellLogicData.LevelCchDic.TryGetValue(tChapterId, out tLvCchList))
            {
                tLvCchList = new List<ILevel>();
                mSpellLogicData.LevelCchDic.Add(tChapterId, tLvCchList);
            }

            // Score -1 marks a level as never played. FnReadLevelCache overwrites these defaults
            // from the save.
            ILevel tCurLevel = new LevelCache()
            {
                ChapterId = tChapterId,
                LevelId = tLevelId,
                Score = -1,
                GotCrown = false,
                RetryTime = 0,
            };
            // Levels are chained in the order the deserialized dictionary enumerates its keys,
            // each new level linked to the previous one in its chapter; these links are marked
            // NonSerialized.
            if (tLvCchList.Count > 0)
            {
                tCurLevel.lastLevel = tLvCchList[tLvCchList.Count - 1];
                tLvCchList[tLvCchList.Count - 1].nextLevel = tCurLevel;
            }
            
            tLvCchList.Add(tCurLevel);
        }
    }

    /// <summary>
    /// 看广告恢复体力
    /// </summary>
    void FnRecoveryPowerByLookAd()
    {
        // Adds PowerRecoveryNum points clamped to max and saves; once full, the timer is stopped.
        // Example: max 5, power 2, recovery 5 gives power 5 and timer 0. At full power nothing is
        // added and only the timestamp is refreshed.
        mSpellLogicData.PowerCch.CalcTimeStamp = TimeUtil.GetTimeStamp();
        var tMaxPower = gControl.GetValueById((int) GlobalDataType.AllPowerNumMax).TryToIntOrZero();
        if (mSpellLogicData.PowerCch.ResidualPower < tMaxPower)
        {
            mSpellLogicData.PowerCch.ResidualPower += gControl.GetValueById((int) GlobalDataType.PowerRecoveryNum).TryToIntOrZero();
            mSpellLogicData.PowerCch.ResidualPower = Mathf.Min(mSpellLogicData.PowerCch.ResidualPower, tMaxPower);
            FnSavePowerCache();
        }

        if (mSpellLogicData.PowerCch.ResidualPower >= tMaxPower)
        {
            mSpellLogicData.PowerCDTimer = 0;
        }
    }

    /// <summary>
    /// 暂停进入
    /// </summary>
    /// <param name="pause"></param>
    public override void OnApplicationPause(bool pause)
    {
        // On resume the power cache is reread and catch-up is applied for the time spent in the
        // background.
        if (!pause)
        {
            FnReadPowerCache();
        }
    }

    #region 游戏流程

    /// <summary>
    /// 游戏进入
    /// </summary>
    void FnEnterGameEvent(ILevel levelCache)
    {
        // Entry needs at least one power point, otherwise the power panel opens instead. The cost
        // is PowerConsumption, and the timer restarts at the full CD whenever power is below max.
        if (mSpellLogicData.PowerCch.ResidualPower > 0)
        {
            mSpellLogicData.PowerCch.ResidualPower -= gControl.GetValueById((int) GlobalDataType.PowerConsumption).TryToIntOrZero();
            mSpellLogicData.PowerCch.CalcTimeStamp = TimeUtil.GetTimeStamp();
            if (mSpellLogicData.PowerCch.ResidualPower < gControl.GetValueById((int) GlobalDataType.AllPowerNumMax).TryToIntOrZero())
            {
                mSpellLogicData.PowerCDTimer = gControl.GetValueById((int) GlobalDataType.PowerRecoveryCD).TryToFloatOrZero();
            }

            FnSavePowerCache();

            mSpellLogicData.GameStatus = SpellGameStatus.Play;
            // Requires config for the level's chapter and level id; the dictionary indexer throws
            // KeyNotFoundException otherwise.
            var tObjList = mSpellLogicData.AllLevelConfigDic[levelCache.ChapterId][levelCache.LevelId];
            // Earlier game, guide, pause and settlement panels are closed so a retry starts from a
            // fresh play view.
            UIManager.Instance.CloseUI<UISpellPlayerGame>();
            UIManager.Instance.CloseUI<UISpellGameGuide>();
            UIManager.Instance.CloseUI<UISpellStop>();
            UIManager.Instance.CloseUI<UISpellSettlement>();
            // Cleared on each entry; set to true only by the revive reward in
            // FnRewardAdPlayOverCallBack.
            mSpellLogicData.CurLevelHasRecovery = false;
            UIManager.Instance.OpenUI<UISpellPlayerGame>(data: new UISpellPlayerGameData()
            {
                ObjList = tObjList,
                CurLevelCache = levelCache,
            });
            UIManager.Instance.HideUI<UISpellMain>();
            FnActiveBannerAd(false);
            //新手指引
            var tLevelId = levelCache.ChapterId * 10000 + levelCache.LevelId;
            if (tLevelId == 10001 || tLevelId == 10002 || tLevelId == 40001 || tLevelId == 40013)
            {
                if (!mGuideCache.HadGuidedLevelIdLis.Contains(tLevelId))
                {
                    UIManager.Instance.OpenUI<UISpellGameGuide>(UILevel.Forward, data: new UISpellGameGuideData()
                    {
                        Id = tLevelId,
                    });
                }
            }
            // Reaching the first two levels is reported as analytics statuses, each sent at most
            // once.
            switch (tLevelId)
            {
                case 10001:
                    FnSetUMengPlayerStatus(GameConst.UM_InTheFirstPass);
                    break;
                case 10002:
                    FnSetUMengPlayerStatus(GameConst.UM_InTheSecondPass);
                    break;
            }

            mCurLevelCache = levelCache;
            IsCurLevelDetailIsGot = false;
            FnShowGameBox(false);
            // Every entry counts as a try and is saved right away with the rest of the level
            // progress.
            levelCache.RetryTime++;
            FnSaveLevelCache();
        }
        else
        {
            UIManager.Instance.OpenUI<UISpellPower>(UILevel.Forward);
        }
    }

    /// <summary>
    /// 暂停游戏
    /// </summary>
    /// <param name="stop"></param>
    void FnStopGameEvent(bool stop)
    {
        // Only switches status; Update's power timer keeps running either way.
        mSpellLogicData.GameStatus = stop ? SpellGameStatus.Stop : SpellGameStatus.Play;
    }

    /// <summary>
    /// 退出游戏
    /// </summary>
    void FnExitGameEvent()
    {
        // Returns to the lobby: closes play and settlement, shows the hidden main panel, and
        // forgets the current level so no detail answer can be shown for it.
        mSpellLogicData.GameStatus = SpellGameStatus.Wait;
        UIManager.Instance.CloseUI<UISpellPlayerGame>();
        UIManager.Instance.CloseUI<UISpellSettlement>();
        UIManager.Instance.ShowUI<UISpellMain>();
        mCurLevelCache = null;
        IsCurLevelDetailIsGot = false;
        FnShowGameBox(true);
        FnActiveBannerAd(true);
    }

    /// <summary>
    /// 游戏结算
    /// </summary>
    /// <param name="score"></param>
    /// <param name="gotCrown"></param>
    void FnGameSettlementEvent(int score, bool gotCrown, ILevel levelCache)
    {
        // Requested on every settlement; FnSetUMengPlayerStatus sends it only the first time.
        FnSetUMengPlayerStatus(GameConst.UM_FinishFirstPass);
        mSpellLogicData.GameStatus = SpellGameStatus.Settlement;
        // The best score is kept: 80 replaces a stored 60, but 40 does not; a stored -1 is beaten
        // by any score of 0 or more.
        if (levelCache.Score < score)
        {
            levelCache.Score = score;
        }

        // A crown, once won, stays won.
        if (!levelCache.GotCrown)
        {
            levelCache.GotCrown = gotCrown;
        }

        // The counter wraps: at 9999 it resets to 0 instead of incrementing.
        if (mSpellLogicData.PlayerDataCache.TotalGameNum == 9999)
        {
            mSpellLogicData.PlayerDataCache.TotalGameNum = 0;
        }
        else
        {
            mSpellLogicData.PlayerDataCache.TotalGameNum++;
        }

        FnSaveLevelCache();
    }

    /// <summary>
    /// 改变音效设置
    /// </summary>
    /// <param name="ison"></param>
    void FnSetAudioEvent(bool ison)
    {
        // Flips the stored off flag, then passes its negation to the audio manager as the
        // effects-on state.
        mSpellLogicData.AudioCch.IsAudioOff = !mSpellLogicData.AudioCch.IsAudioOff;
        GameLogic.Instance.Cls_AudioManager.FnSetEffectOnOff(!mSpellLogicData.AudioCch.IsAudioOff);
        FnSaveAudioCache();
    }

    /// <summary>
    /// 改变音乐设置
    /// </summary>
    /// <param name="ison"></param>
    void FnSetMusicEvent(bool ison)
    {
        // Same flip-and-apply steps as FnSetAudioEvent, for background music.
        mSpellLogicData.AudioCch.IsMusicOff = !mSpellLogicData.AudioCch.IsMusicOff;
        GameLogic.Instance.Cls_AudioManager.FnSetBgOnOff(!mSpellLogicData.AudioCch.IsMusicOff);
        FnSaveAudioCache();
    }

    /// <summary>
    /// 请求获取详解答案
    /// </summary>
    void FnReqForDetailAnswer()
    {
        FnActiveBannerAd(true);
        // With ad platform 0, answers are free. Otherwise an answer already unlocked for this
        // level is shown again, and only a locked one opens the get panel.
        if (mServerLogicData.ServerCch.AdPlatform == 0)
        {
            FnShowDetailAnswer();
        }
        else
        {
            if (IsCurLevelDetailIsGot)
            {
                FnShowDetailAnswer();
            }
            else
            {
                UIManager.Instance.OpenUI<UISpellDetailGet>(UILevel.Forward);
            }
        }
    }

    /// <summary>
    /// 指引完成
    /// </summary>
    /// <param name="levelId"></param>
    void FnGuidedComplete(int levelId)
    {
        // Each id is recorded once; a repeat completion skips the save.
        if (mGuideCache.HadGuidedLevelIdLis.Contains(levelId))
        {
            return;
        }

        mGuideCache.HadGuidedLevelIdLis.Add(levelId);
        CacheMgr.Save(mGuideCache, GameConst.GuideCacheTxt);
    }

    /// <summary>
    /// Banner广告开启关闭
    /// </summary>
    /// <param name="active"></param>
    void FnActiveBannerAd(bool active)
    {
        // Ad platform 0 turns every call here into a no-op.
        if (mServerLogicData.ServerCch.AdPlatform == 0)
            return;
        if (active)
        {
            GameLogic.Instance.Cls_Advertising.OnCallExpressBannerAd();
        }
        else
        {
            GameLogic.Instance.Cls_Advertising.DisposeExpressBannerAd();
        }
    }

    #endregion

    #region 广告相关

    /// <summary>
    /// Set by each ad request and read when the reward callback fires, so only the most recent
    /// purpose is granted.
    /// </summary>
    private AdPurpose mAdPurpose;

    /// <summary>
    /// 请求播放广告
    /// </summary>
    void FnRequireLookAdEvent(AdPurpose adPps)
    {
        mAdPurpose = adPps;
        // ForForce plays a full-screen ad with no reward; every other purpose goes through the
        // reward flow.
        if (adPps == AdPurpose.ForForce)
        {
            FnForceAd();
        }
        else
        {
            FnAdReward();
        }
    }

    /// <summary>
    /// 广告奖励
    /// </summary>
    void FnAdReward()
    {
        // With no ad platform, the reward is granted at once. Otherwise an offline request shows a
        // tip and stops; AdType 1 loads a rewarded video and 2 a full-screen video, each behind a
        // loading mask; any other AdType grants the reward directly.
        if (mServerLogicData.ServerCch.AdPlatform == 0)
        {
            FnRewardAdPlayOverCallBack();
            UIManager.Instance.CloseUI<UISpellPower>();
        }
        else
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                UIManager.Instance.CloseUI<UISpellPower>();
                UIManager.Instance.OpenUI<UIInfoTips>(UILevel.Forward, data: new UIInfoTipsData()
                {
                    Content = "网络异常，获取广告失败！"
                });
                return;
            }

            var adType = mServerLogicData.ServerCch.AdType;
            //激励性广告
            switch (adType)
            {
                case 1:
                    UIManager.Instance.CloseUI<UISpellPower>();
                    UIManager.Instance.OpenUI<UILoadingMask>(UILevel.Forward, data: new UILoadingMaskData()
                    {
                        Content = "加载中",
                        Delay = 6,
                    });
                    // The mask stays until the load callback closes it; the reward comes only from
                    // the play-over callback.
                    GameLogic.Instance.Cls_Advertising.LoadRewardAd(FnLoadRewardAdCallBack);
                    MyDebug.Log("----------加载激励性广告");
                    break;
                //强制性广告
                case 2:
                    UIManager.Instance.CloseUI<UISpellPower>();
                    UIManager.Instance.OpenUI<UILoadingMask>(UILevel.Forward, data: new UILoadingMaskData()
                    {
                        Content = "加载中",
                        Delay = 6,
                    });
                    GameLogic.Instance.Cls_Advertising.LoadFullScreenVideoAd(FnLoadFullScreenRewardAdCallBack);
                    MyDebug.Log("-----------加载强制性广告");
                    break;
                default:
                    FnRewardAdPlayOverCallBack();
                    MyDebug.Log("无广告配置 = " + adType);
                    break;
            }
        }
    }

    void FnForceAd()
    {
        // Skipped silently with no ad platform or no network, and no reward callback is attached.
        if (mServerLogicData.ServerCch.AdPlatform == 0)
            return;
        if (Application.internetReachability == NetworkReachability.NotReachable)
            return;
        UIManager.Instance.OpenUI<UILoadingMask>(UILevel.Forward, data: new UILoadingMaskData()
        {
            Content = "加载中",
            Delay = 3,
        });
        // The ad is shown only if loading produced one; a null ad ends the request here.
        GameLogic.Instance.Cls_Advertising.LoadFullScreenVideoAd((ad) =>
        {
            if (ad != null)
                GameLogic.Instance.Cls_Advertising.ShowFullScreenVideoAd();
        });
    }

    /// <summary>
    /// 激励性广告加载完毕
    /// </summary>
    /// <param name="ad"></param>
    void FnLoadRewardAdCallBack(ByteDance.Union.RewardVideoAd ad)
    {
        // A null ad means none was available, so a tip is shown instead; the loading mask is
        // closed in both branches.
        if (ad != null)
        {
            GameLogic.Instance.Cls_Advertising.ShowRewardAd(FnRewardAdPlayOverCallBack);
        }
        else
        {
            UIManager.Instance.OpenUI<UIInfoTips>(UILevel.Forward, data: new UIInfoTipsData()
            {
                Content = "当前无广告，请稍后再试！"
            });
        }

        UIManager.Instance.CloseUI<UILoadingMask>();
    }

    /// <summary>
    /// 显示详解答案
    /// </summary>
    void FnShowDetailAnswer()
    {
        // Does nothing outside a level. The hint is looked up by combined id (chapter 1, level 2
        // gives 10002) and must exist in mLevelDetailHintDic.
        if (mCurLevelCache != null)
        {
            string tContent = mLevelDetailHintDic[mCurLevelCache.ChapterId * 10000 + mCurLevelCache.LevelId];
            UIManager.Instance.OpenUI<UISpellDetailAnswer>(UILevel.Forward, data: new UISpellDetailAnswerData()
            {
                DetailHint = tContent
            });
            // Marks the answer as unlocked, so FnReqForDetailAnswer can show it again without an
            // ad until the level is exited or entered again.
            IsCurLevelDetailIsGot = true;
        }
    }

    /// <summary>
    /// 激励广告播放结束回调
    /// </summary>
    void FnRewardAdPlayOverCallBack()
    {
        // Grants whatever mAdPurpose the last request recorded. Revive and skip need a current
        // level: revive resumes play and marks recovery as used, while skip turns an unplayed -1
        // score into 0 and broadcasts ExitGame, which runs FnExitGameEvent.
        switch (mAdPurpose)
        {
            case AdPurpose.ForPower:
                FnRecoveryPowerByLookAd();
                break;
            case AdPurpose.ForAnswer:
                FnShowDetailAnswer();
                break;
            case AdPurpose.ForRecovery:
                UIManager.Instance.SendEvent(QSpellGameEventId.Recovery);
                break;
            case AdPurpose.ForFuHuo:
                if (mCurLevelCache != null)
                {
                    mSpellLogicData.CurLevelHasRecovery = true;
                    mSpellLogicData.GameStatus = SpellGameStatus.Play;
                    FnSaveLevelCache();
                    UIManager.Instance.SendEvent(QSpellGameEventId.FuHuo);
                }
                break;
            case AdPurpose.ForJumpLevel:
                if (mCurLevelCache != null)
                {
                    mSpellLogicData.GameStatus = SpellGameStatus.Wait;
                    if (mCurLevelCache.Score == -1)
                    {
                        mCurLevelCache.Score = 0;
                        mCurLevelCache.GotCrown = false;
                    }
                    // The save after this broadcast writes LevelCchDic and does not read
                    // mCurLevelCache, which the exit handler clears.
                    EventCenter.BroadCast((int)SpellCallBackId.ExitGame);
                    FnSaveLevelCache();
                }
                break;

        }
        UIManager.Instance.CloseUI<UILoadingMask>();
    }

    /// <summary>
    /// 全屏视频广告加载完毕
    /// </summary>
    /// <param name="ad"></param>
    void FnLoadFullScreenRewardAdCallBack(ByteDance.Union.FullScreenVideoAd ad)
    {
        // Same handling as the rewarded-video callback, reached through AdType 2; the reward still
        // comes from FnRewardAdPlayOverCallBack.
        if (ad != null)
        {
            GameLogic.Instance.Cls_Advertising.ShowFullScreenVideoAd(FnRewardAdPlayOverCallBack);
        }
        else
        {
            UIManager.Instance.OpenUI<UIInfoTips>(UILevel.Forward, data: new UIInfoTipsData()
            {
                Content = "当前无广告，请稍后再试！"
            });
        }

        UIManager.Instance.CloseUI<UILoadingMask>();
    }

    #endregion

    #region  数据存储读取

    /// <summary>
    /// 读取关卡进度数据
    /// </summary>
    void FnReadLevelCache()
    {
        // Player data falls back to a new instance, so settlement and analytics code always find
        // one.
        mSpellLogicData.PlayerDataCache = CacheMgr.Read<PlayerDataCache>(GameConst.PlayerOtherDataTxt) ?? new PlayerDataCache() {TotalGameNum = 0};
        // Saved progress is merged onto the config-built levels by chapter and level id. Saved
        // entries with no config level are dropped, and config levels with no saved entry keep
        // score -1.
        var tCchsDic = CacheMgr.Read<Dictionary<int, List<LevelCache>>>(GameConst.LevelCacheTxt);
        if (tCchsDic != null)
        {
            foreach (var tKt in mSpellLogicData.LevelCchDic)
            {
                List<LevelCache> tLvCchList = null;
                if (tCchsDic.TryGetValue(tKt.Key, out tLvCchList))
                {
                    foreach (var tLevel in tKt.Value)
                    {
                        var tLvCch = tLvCchList.Find((x) => x.ChapterId == tLevel.ChapterId && x.LevelId == tLevel.LevelId);
                        if (tLvCch != null)
                        {
                            tLevel.Score = tLvCch.Score;
                            tLevel.GotCrown = tLvCch.GotCrown;
                            tLevel.RetryTime = tLvCch.RetryTime;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 读取游戏音效设置数据
    /// </summary>
    void FnReadAudioCache()
    {
        // A missing file creates defaults with both flags false (effects and music on) and saves
        // them; the audio manager is synced in either case.
        mSpellLogicData.AudioCch = CacheMgr.Read<AudioCache>(GameConst.AudioCacheTxt);
        if (mSpellLogicData.AudioCch == null)
        {
            mSpellLogicData.AudioCch = new AudioCache();
            FnSaveAudioCache();
        }

        GameLogic.Instance.Cls_AudioManager.FnSetEffectOnOff(!mSpellLogicData.AudioCch.IsAudioOff);
        GameLogic.Instance.Cls_AudioManager.FnSetBgOnOff(!mSpellLogicData.AudioCch.IsMusicOff);
    }

    /// <summary>
    /// 读取游戏体力设置数据
    /// </summary>
    void FnReadPowerCache()
    {
        // The timer and cache are cleared first, so a reread on resume starts from the file alone.
        mSpellLogicData.PowerCDTimer = 0;
        mSpellLogicData.PowerCch = null;
        var tPowerMaxNum = gControl.GetValueById((int) GlobalDataType.AllPowerNumMax).TryToIntOrZero();
        var tPowerCD = gControl.GetValueById((int) GlobalDataType.PowerRecoveryCD).TryToIntOrZero();
        var tStaminaCch = CacheMgr.Read<PowerCache>(GameConst.PowerCacheTxt);
        if (tStaminaCch != null)
        {
            if (tStaminaCch.ResidualPower < tPowerMaxNum)
            {
                //当时时间减去计算时间
                var tTimeDelta = Mathf.Max(0, TimeUtil.GetTimeStamp() - tStaminaCch.CalcTimeStamp);
                // Catch-up example: max 5, CD 300, saved power 2, 700 elapsed gives 2 points, so
                // power is 4, the timer is 300 - 100 = 200, and the timestamp moves on by 600 so
                // the leftover 100 still counts next time.
                var tRecoveryPoint = tTimeDelta / tPowerCD;
                tStaminaCch.ResidualPower = Mathf.Min(tPowerMaxNum, tStaminaCch.ResidualPower + tRecoveryPoint);
                if (tStaminaCch.ResidualPower < tPowerMaxNum)
                {
                    mSpellLogicData.PowerCDTimer = tPowerCD - tTimeDelta % tPowerCD;
                    mSpellLogicData.PowerCDTimer = mSpellLogicData.PowerCDTimer != 0 ? mSpellLogicData.PowerCDTimer : tRecoveryPoint;
                }

                tStaminaCch.CalcTimeStamp += tRecoveryPoint * tPowerCD;
            }

            mSpellLogicData.PowerCch = tStaminaCch;
        }

        // With no saved file, the player starts at full power.
        if (mSpellLogicData.PowerCch == null)
        {
            mSpellLogicData.PowerCch = new PowerCache() {ResidualPower = tPowerMaxNum};
        }

        // Saved on every read, so the advanced timestamp and new power persist.
        FnSavePowerCache();
    }

    /// <summary>
    /// 存储游戏关卡进度
    /// </summary>
    void FnSaveLevelCache()
    {
        // Level progress and player data are always written together.
        CacheMgr.Save(mSpellLogicData.LevelCchDic, GameConst.LevelCacheTxt);
        CacheMgr.Save(mSpellLogicData.PlayerDataCache, GameConst.PlayerOtherDataTxt);
    }

    /// <summary>
    /// 存储游戏音效设置
    /// </summary>
    void FnSaveAudioCache()
    {
        CacheMgr.Save(mSpellLogicData.AudioCch, GameConst.AudioCacheTxt);
    }

    /// <summary>
    /// 存储游戏体力数据
    /// </summary>
    void FnSavePowerCache()
    {
        CacheMgr.Save(mSpellLogicData.PowerCch, GameConst.PowerCacheTxt);
    }

    #endregion
    #region 友盟信息收集发送

    /// <summary>
    /// 发送玩家状态进度
    /// </summary>
    /// <param name="umengStatus"></param>
    private void FnSetUMengPlayerStatus(string umengStatus)
    {
        // Each status is sent once: the string is recorded in UmRecordStrList and persisted right
        // after sending. PlayerDataCache must already be loaded by FnReadLevelCache.
        if (!mSpellLogicData.PlayerDataCache.UmRecordStrList.Contains(umengStatus))
        {

            Umeng.Analytics.Event(umengStatus);
            MyDebug.Log("发送友盟数据 = " + umengStatus);
            mSpellLogicData.PlayerDataCache.UmRecordStrList.Add(umengStatus);
            CacheMgr.Save<PlayerDataCache>(mSpellLogicData.PlayerDataCache,GameConst.PlayerOtherDataTxt);
        }
    }

    #endregion
    
    #region  其他数据

    /// <summary>
    /// Null while no level is active; set on entry and cleared on exit.
    /// </summary>
    private ILevel mCurLevelCache;
    private GuideCache mGuideCache;

    /// <summary>
    /// Whether the current level's answer has been unlocked; reset on start, entry and exit.
    /// </summary>
    private bool IsCurLevelDetailIsGot;

    #endregion

    void FnShowGameBox(bool isShow)
    {
        // The panel is touched only when the server cache enables it; the default cache built in
        // ServerLogicData leaves it off.
        if(mServerLogicData.ServerCch.IsShowGameBox)
        {
            if (isShow)
                UIManager.Instance.OpenUI("UIGameBox", UILevel.Forward);
            else
                UIManager.Instance.HideUI("UIGameBox");
        }
    }

}
