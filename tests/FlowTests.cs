/*
 * Each test plays whole game sessions through HostRun scripts of waits, clicks, drags, pause and
 * resume, first seeding save files through Host and then reading them back. Assertions match the
 * text of screen dumps, which Screens splits per dump, together with log lines in the output.
 * Stamina stamps are built relative to the current clock so that recovery depends on how many
 * seconds ago the stamp was written. Passing adType, levels, power or guides selects which saves
 * exist before the run starts.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Stamina, ads, hints, extra shots, revive, skip, forced ads, guides and analytics, driven through the start.
public class FlowTests
{
    /// <summary>
    /// Chapters opens the chapter list; Level1 goes on to open the first level of the first
    /// chapter.
    /// </summary>
    const string Chapters = "wait 0.5\nclick Toggle\nclick Btn_Start\nwait 1\n";
    const string Level1 = Chapters + "click Icon#0\nwait 1\nclick Btn_Icon#0\nwait 1\n";
    /// <summary>
    /// Each shot drags the player and waits 4.5 s for it to finish; five such shots end a level in
    /// the tests below.
    /// </summary>
    static string Miss(int shots) => string.Concat(Enumerable.Repeat("drag Rt_Player -10 100\nwait 4.5\n", shots)) + "wait 1\n";
    /// <summary>
    /// Lists the guide levels as already shown so that no guide interrupts a test.
    /// </summary>
    const string NoGuides = "{\"HadGuidedLevelIdLis\":[10001,10002,40001,40013]}";

    /// <summary>
    /// Only the given saves are written; adType above 0 adds a server cache with that ad type, and
    /// guides: null leaves the guide save out so guides open.
    /// </summary>
    static HostRun Host(int adType = 0, string levels = null, string power = null, string guides = NoGuides)
    {
        var host = new HostRun();
        if (adType > 0) host.WriteSave("ServerCache.txt", "{\"AdPlatform\":1,\"AdType\":" + adType + "}");
        if (levels != null) host.WriteSave("LevelCache.txt", levels);
        if (power != null) host.WriteSave("PhysicalCache.txt", power);
        if (guides != null) host.WriteSave("GuideCache.txt", guides);
        return host;
    }

    /// <summary>
    /// The stamp lies secondsAgo before now, so recovery credits that elapsed time.
    /// </summary>
    static string Power(int points, int secondsAgo) =>
        $"{{\"ResidualPower\":{points},\"CalcTimeStamp\":{DateTimeOffset.UtcNow.ToUnixTimeSeconds() - secondsAgo}}}";

    static string Level1Cache(int score, int retries) =>
        $"{{\"1\":[{{\"ChapterId\":1,\"LevelId\":1,\"Score\":{score},\"RetryTime\":{retries}}}]}}";


    /// <summary>
    /// Strips all whitespace so the save checks do not depend on how the JSON is formatted.
    /// </summary>
    static string Flat(string save) => Regex.Replace(save, @"\s", "");

    [Fact]
    public void StaminaRecoversInPlayCreditsTheSavedStampOnStartAndResumeCappedAtMax()
    {
        // 890 s is 2 × 300 + 290, so two points are credited at start and the third is due 10 s
        // later.
        var host = Host(power: Power(10, 890)); // 2 points away, the third 10 s on
        // Runs while the game is paused: 610 s is two more 300 s intervals on 13 points, giving
        // 15.
        host.Away = () => host.WriteSave("PhysicalCache.txt", Power(13, 610)); // 2 points away
        string[] s = host.Screens(Chapters + "screen\nclick Btn_Add\nwait 10\nscreen\nwait 100\nscreen\npause\naway\nresume\nscreen");
        Assert.Contains("text Txt_Power: 12/30", s[1]);
        Assert.Matches(@"Txt_Power#1: 13/30\n.*\ntext Txt_CountDown: 04:5\d", s[2]);
        Assert.Contains("text Txt_CountDown: 03:", s[3]);
        Assert.Contains("Txt_Power#1: 15/30", s[5]); // the time away credited on resume
        Assert.Contains("\"ResidualPower\":15", Flat(host.Save("PhysicalCache.txt")));

        // 3000 s would give ten points on 28, so the value caps at 30.
        var full = Host(power: Power(28, 3000));
        s = full.Screens(Chapters + "screen\nclick Icon#0\nwait 1\nclick Btn_Icon#0\nwait 1\nclick Btn_Stop\nclick Btn_Menu\nwait 1\nclick Btn_Add\nscreen");
        Assert.Contains("text Txt_Power: 30/30", s[1]);
        Assert.DoesNotContain("Btn_Add", s[1]);
        // Starting the level spends one point, and being one below the maximum starts the
        // countdown.
        Assert.Matches(@"Txt_Power#1: 29/30\n.*\ntext Txt_CountDown: 04:5\d", s[2]); // one below the max counts down
    }

    /// <summary>
    /// Covers reward video, full-screen video, an unconfigured type, and simulated no-ad and
    /// no-network settings, each adding 5 points or none, capped at 30.
    /// </summary>
    [Theory]
    [InlineData(1, null, 10, "UILoadingMask|[Ad] reward video completed", 15)]
    [InlineData(2, null, 28, "UILoadingMask|[Ad] full screen video completed", 30)]
    [InlineData(3, null, 10, "无广告配置 = 3", 15)]
    [InlineData(1, "GAME_NO_AD", 10, "[Ad] reward video failed to load|当前无广告，请稍后再试！", 10)]
    [InlineData(1, "GAME_NO_NETWORK", 10, "网络异常，获取广告失败！|banner failed to load", 10)]
    [InlineData(0, null, 10, "no active object Btn_Look", 10)] // ads off: no watch button
    public void StaminaByAdPlaysTheConfiguredAdThenAddsCappedOrSaysWhy(int adType, string setting, int before, string seen, int after)
    {
        var host = Host(adType, power: Power(before, 0));
        // An environment setting passed to the run makes the ad request fail in the named way.
        var env = setting == null ? new (string, string)[0] : new[] { (setting, "1") };
        string out_ = host.Run(Chapters + "click Btn_Add\nwait 0.2\nclick Btn_Look\nscreen\nwait 0.2\nscreen", "game", env);
        foreach (string part in seen.Split('|')) Assert.Contains(part, out_);
        Assert.Contains($"\"ResidualPower\":{after}", Flat(host.Save("PhysicalCache.txt")));
    }

    [Fact]
    public void HintShowsAtOnceWithAdsOffAfterOneAdWithAdsOnThenFree()
    {
        // Ads are off by default, so the hint opens with no ad.
        string[] s = Host().Screens(Level1 + "click Btn_Detail\nscreen");
        Assert.Matches(@"UISpellDetailAnswer\n(.*\n)*text Txt_Content: 静止的“静”读 jìng\\n\\n不动的样子", s[1]);

        var host = Host(1);
        // With ads on, the first hint needs a confirmed ad, and reopening it later plays none.
        s = host.Screens(Level1 + "click Btn_Detail\nscreen\nclick Btn_Confirm\nwait 0.2\nscreen\nclick Btn_Close\nclick Btn_Detail\nscreen");
        Assert.Contains("观看一段广告即可查看本关的详细解析", s[1]);
        Assert.Contains("[Ad] reward video completed", s[1]);
        Assert.Contains("panels: UISpellPlayerGame, UITips, UISpellDetailAnswer", s[2]);
        Assert.Contains("panels: UISpellPlayerGame, UITips, UISpellDetailAnswer", s[3]);
        Assert.DoesNotContain("[Ad]", s[3]);
    }

    [Fact]
    public void ExtraShotsByAdAddTheLevelsCountAndHideTheButton()
    {
        string[] s = Host(1).Screens(Level1 + "click Btn_AddTime\nscreen\nclick Btn_Confirm\nwait 0.2\nscreen");
        Assert.Contains("text Txt_Content: 观看广告可增加3次挑战机会", s[1]);
        Assert.Contains("[Ad] reward video completed", s[1]);
        // The level's 5 shots plus the 3 granted give 8.
        Assert.Contains("text Txt_Time: 8", s[2]);
        Assert.DoesNotContain("Btn_AddTime", s[2]);
    }

    [Fact]
    public void ReviveOnAPlayedLevelAddsShotsOnceThenOffersNothing()
    {
        // Score 1 with one retry marks a played level: five misses offer a revive, and three more
        // misses end it with no offer.
        string[] s = Host(1, Level1Cache(1, 1)).Screens(Level1 + Miss(5) + "screen\nclick Btn_Recovery\nwait 0.2\nscreen\n"
            + Miss(3) + "screen");
        Assert.Contains("text Txt_Recovery: 观看广告可额外获得3次挑战机会", s[1]);
        Assert.DoesNotContain("Btn_JumpLevel", s[1]);
        Assert.Matches(@"panels: UISpellPlayerGame, UITips\n(.*\n)*text Txt_Time: 3", s[2]);
        Assert.Contains("闯关失败", s[3]);
        Assert.DoesNotMatch("Btn_Recovery|Btn_JumpLevel", s[3]);
        // The first two games of the run never reach the full-screen threshold.
        Assert.DoesNotContain("full screen", string.Concat(s)); // games 1 and 2: no forced ad
    }

    [Fact]
    public void SkipAfterEnoughRetriesScoresZeroReturnsToMenuAndOpensTheNextLevel()
    {
        // Score -1 with two retries makes this failure the third retry, which offers the skip
        // instead of a revive.
        var host = Host(levels: Level1Cache(-1, 2));
        string[] s = host.Screens(Level1 + Miss(5) + "screen\nclick Btn_JumpLevel\nwait 0.2\nscreen\nclick Btn_Icon#1\nwait 1\nscreen");
        Assert.Contains("text Txt_Recovery: 观看广告可暂时跳过此关", s[1]);
        Assert.DoesNotContain("Btn_Recovery", s[1]);
        Assert.Matches(@"panels: UISpellMain, UITips\n(.*\n)*text Txt_LevelId#1: 2", s[2]);
        Assert.Contains("panels: UISpellPlayerGame", s[3]);
        Assert.Contains("\"LevelId\":1,\"Score\":0,\"GotCrown\":false,\"RetryTime\":3", Flat(host.Save("LevelCache.txt")));
    }

    [Fact]
    public void EveryFifthGameShowsAFullScreenAdWithoutRewardAndTheBannerIsOffInLevels()
    {
        var host = Host(1);
        // TotalGameNum 4 makes this game the fifth, which shows a full-screen ad with no reward.
        host.WriteSave("PlayerData.txt", "{\"UmRecordStrList\":[],\"TotalGameNum\":4}");
        string out_ = host.Run(Level1 + Miss(5) + "click Btn_Exit\nwait 3\nscreen");
        Assert.Matches(@"Banner广告显示[\s\S]*Banner广告关闭[\s\S]*\[Ad\] full screen video shown[\s\S]*Banner广告显示", out_);
        Assert.DoesNotContain("reward", out_);
        Assert.Matches(@"panels: UISpellMain, UITips\n(.*\n)*text Txt_Power: 29/30", out_);
        Assert.Contains("\"TotalGameNum\":5", Flat(host.Save("PlayerData.txt")));
    }

    [Fact]
    public void GuidesStepByTapsAndRealShotsPointAtTheirObjectsAndOpenOnce()
    {
        // The backreference requires the finger to stand at the same screen position as the named
        // object.
        const string Finger = @"object Tr_Finger3: #\d+ \S+ at (\(\d+,\d+\))\nobject {0}: #\d+ \S+ at \1";
        var host = Host(guides: null);
        string[] s = host.Screens(Level1 + "screen\nclick Img_Mask\ndrag Img_OpArea -50 0\nwait 3\nscreen\nclick Img_Mask\nwait 2\n"
            + "click Btn_Next\nwait 1\nclick Img_Mask\ndrag Img_OpArea -50 0\nwait 5.6\nscreen\nclick Img_Mask\ndrag Img_OpArea -50 0\n"
            + "wait 4.6\nclick Img_Mask\nclick Img_Mask\nscreen Tr_Finger3 Btn_CrownSpec\nclick Img_Mask\nwait 2\nclick Btn_Retry\nwait 1\nscreen");
        Assert.Contains("panels: UISpellPlayerGame, UITips, UISpellGameGuide", s[1]);
        Assert.Contains("向后拉动炮管，发射子弹射击小球", s[1]);
        Assert.Contains("射击方向 = (-1000.00, -100.00)", s[1]); // the guide's drag fires a shot that hits
        Assert.Matches(@"Txt_Time: 4\n(.*\n)*.*小球被成功", s[2]);
        Assert.Contains("再重新试一试吧", s[3]);
        Assert.Matches(string.Format(Finger, "Btn_CrownSpec"), s[4]);
        Assert.Contains("新手引导结束", s[4]);
        Assert.DoesNotContain("UISpellGameGuide", s[5]);
        Assert.Contains("[10001,10002]", Flat(host.Save("GuideCache.txt")));

        // Builds chapters of 17, 3, 3 and 13 levels all scored 3, except chapter 4 levels 1 and 13
        // (l % 12 == 1), which are left at -1 so their guides open.
        string levels = "{" + string.Join(",", new[] { (1, 17), (2, 3), (3, 3), (4, 13) }.Select(c => $"\"{c.Item1}\":[" + string.Join(",",
            Enumerable.Range(1, c.Item2).Select(l => $"{{\"ChapterId\":{c.Item1},\"LevelId\":{l},\"Score\":{(c.Item1 == 4 && l % 12 == 1 ? -1 : 3)}}}")) + "]")) + "}";
        host = Host(levels: levels, guides: null);
        s = host.Screens(Chapters + "click Icon#3\nwait 1\nclick Btn_Icon#0\nwait 1\nscreen Tr_Finger3 SpellBarrier7(Clone)\nclick Img_Mask\n"
            + "drag Img_OpArea -50 0\nwait 2.1\nscreen\nclick Img_Mask\nwait 3\nclick Btn_Exit\nwait 1\nclick Btn_Icon#12\nwait 1\n"
            + "screen Tr_Finger3 SpellBarrier8(Clone)\nclick Img_Mask\ndrag Img_OpArea -50 0\nwait 3.1\nscreen\nclick Img_Mask\nclick Img_Mask");
        Assert.Matches(string.Format(Finger, @"SpellBarrier7\(Clone\)"), s[1]);
        Assert.Contains("射击方向 = (-440.00, -143.00)", s[1]);
        Assert.Matches(@"Txt_Time: 4\n(.*\n)*.*弹簧可让子弹", s[2]);
        Assert.Matches(string.Format(Finger, @"SpellBarrier8\(Clone\)#0"), s[3]);
        Assert.Contains("传送门可以将子弹进行双向传送", s[4]);
        Assert.Contains("[40001,40013]", Flat(host.Save("GuideCache.txt")));
    }

    [Fact]
    public void AnalyticsSendsEachProgressEventOnceASaveAndForwardsTheLifeCycle()
    {
        // With no power save written, a fresh stamina save starts full.
        var host = Host(levels: Level1Cache(1, 1));
        string script = Chapters + "screen\nclick Icon#0\nwait 1\nclick Btn_Icon#0\nwait 1\n" + Miss(5)
            + "click Btn_Exit\nwait 1\nclick Btn_Icon#1\nwait 1\npause\nresume";
        string first = host.Run(script);
        Assert.Contains("text Txt_Power: 30/30", first); // a new stamina save starts full
        foreach (string e in new[] { "StartGame", "InTheFirstPass", "FinishFirstPass", "InTheSecondPass" })
            Assert.Single(Regex.Matches(first, @"\[Umeng\] Event " + e + "\n"));
        Assert.EndsWith("[Umeng] onPause\n[Umeng] onResume\n[Umeng] onKillProcess\n", first);
        // A second run on the same saves sends no progress events.
        Assert.DoesNotContain("[Umeng] Event", host.Run(script));
    }
}
