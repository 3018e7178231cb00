/*
 * Plays levels end to end through HostRun scripts. Host seeds the guide and level saves, the
 * scripts enter a level from the pages and fire with drags on Rt_Player, and the asserts read
 * screens, where lines and the flattened save files. Hit, Miss and ToMenu are reusable script
 * pieces, and Track samples moving objects over several levels in one run. Where turns where lines
 * into numbers, so motion can be checked by distance and order. PlayRuleTests instead runs
 * in-process, sending pointer events and stepping the engine by hand to hold a ball at rest, which
 * the scripts cannot do.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Playing a level from the start, level 3 of chapter 1 unless said. Its shot "-200 -60" hits 冰块
// in 0.7 s; "-300 0" flies under the barrier and off the screen.
public class PlayTests
{
    /// <summary>
    /// From the main menu to chapter 1's pages, ticking the terms toggle on the way.
    /// </summary>
    const string Pages = "wait 0.5\nclick Toggle\nclick Btn_Start\nwait 1\nclick Icon#0\nwait 1\n";
    const string Hit = "drag Rt_Player -200 -60\n";
    const string Miss = "drag Rt_Player -300 0\nwait 4.1\n"; // recycled by its 4 s fuse
    /// <summary>
    /// Pauses, then leaves for the menu from the pause panel.
    /// </summary>
    const string ToMenu = "click Btn_Stop\nclick Btn_Menu\nwait 1\n";
    /// <summary>
    /// Level n is button n-1 on the pages; the script waits half a second after entering.
    /// </summary>
    static string Level(int n) => Pages + $"click Btn_Icon#{n - 1}\nwait 0.5\n";

    // The chapters before `chapters` wholly played, and its first `played` levels, all with `score` stars.
    static HostRun Host(int played = 2, int score = 1, int chapters = 1)
    {
        var host = new HostRun();
        // Marks these guide ids as already had.
        host.WriteSave("GuideCache.txt", "{\"HadGuidedLevelIdLis\":[10001,10002,40001,40013]}");
        // Chapters hold 17, 3, 3 and 13 levels. Example: Host(12, 3, 4) writes chapters 1 to 3
        // whole and levels 1 to 12 of chapter 4, all at 3 stars, so level 13 of chapter 4 is the
        // first open one. The default writes levels 1 and 2 of chapter 1 at one star, leaving
        // level 3 open.
        host.WriteSave("LevelCache.txt", "{" + string.Join(",", new[] { 17, 3, 3, 13 }.Take(chapters).Select((n, c) => $"\"{c + 1}\":["
            + string.Join(",", Enumerable.Range(1, c + 1 < chapters ? n : played).Select(l =>
                $"{{\"ChapterId\":{c + 1},\"LevelId\":{l},\"Score\":{score}}}")) + "]")) + "}");
        return host;
    }

    /// <summary>
    /// Whitespace is removed so the asserts can match the JSON however it was indented.
    /// </summary>
    static string Flat(HostRun host, string save) => Regex.Replace(host.Save(save), @"\s", "");
    /// <summary>
    /// The first LevelId 3 record up to its closing brace, or an empty string when none is saved.
    /// </summary>
    static string Level3(HostRun host) => Regex.Match(Flat(host, "LevelCache.txt"), "\"LevelId\":3,[^}]*").Value;

    [Fact]
    public void EnteringSpendsAndSavesStaminaCountsTheTryAndHidesTheMenuOrOpensPowerWhenEmpty()
    {
        var host = Host();
        // Entering level 3 shows the goal tip over the game, with five shots.
        string s = host.Run(Level(3) + "screen");
        Assert.Contains("panels: UISpellPlayerGame, UITips\ntext Text#0: <color=#fdff72>冰</color>块", s);
        Assert.Contains("text Txt_Time: 5", s);
        // One stamina is taken from 30, and the record gets score -1 and a first try before any
        // shot.
        Assert.Contains("\"ResidualPower\":29", Flat(host, "PhysicalCache.txt"));
        Assert.Equal("\"LevelId\":3,\"Score\":-1,\"GotCrown\":false,\"RetryTime\":1", Level3(host));

        var empty = Host();
        // With no stamina the start is refused: the stamina panel opens over the main menu and no
        // level 3 record is written.
        empty.WriteSave("PhysicalCache.txt", $"{{\"ResidualPower\":0,\"CalcTimeStamp\":{DateTimeOffset.UtcNow.ToUnixTimeSeconds()}}}");
        s = empty.Run(Level(3) + "screen");
        Assert.Contains("panels: UISpellMain, UITips, UISpellPower", s);
        Assert.Contains("text Txt_Power#1: 0/30", s);
        Assert.Equal("", Level3(empty)); // not entered
    }

    [Fact]
    public void DragAimsAndDrawsTheTrackReleaseFiresByLengthThenReloads()
    {
        // Eight screens: the name letters, the longest aim with its track, the barrel before and
        // after reload, a steep aim as soon as pressed and a second later, the state after a
        // rightward drag and a tiny drag, and an aim toward the barrier.
        string[] s = Host().Screens(Level(3) + "screen b(Clone) ī(Clone) n(Clone) g(Clone)\n"
            + "drag Rt_Player -600 0 hold\nwhere Tr_PaoGan\nscreen Img_Dian Img_Dian(Clone)\nrelease\nwait 0.2\nwhere ShootBall(Clone)\nwhere Sound_Effect\n"
            + "screen shootBall1\nwait 0.9\nscreen shootBall1\nwait 3\n"
            + "drag Rt_Player -40 120 hold\nwhere Tr_PaoGan\nscreen Img_Dian(Clone)\nwait 1\nscreen Img_Dian(Clone)\nrelease\nwait 0.2\nwhere shootBall1\n"
            + "wait 1\ndrag Rt_Player 100 -50\ndrag Rt_Player -10 -10\nwait 1\nscreen\ndrag Rt_Player -270 -25 hold\nwait 1\nscreen Img_Dian(Clone)");
        Assert.Matches(@"font_b at \(119,175\)\n.* font_i1 at \(135,175\)\n.* font_n at \(143,175\)\n.* font_g at \(159,175\)", s[1]); // bīng, centred
        Assert.Contains("where Tr_PaoGan: at (147,175) rot 0 scale (1,1) size (50,24)", s[1]); // longest barrel
        // #0 plus 14 clones makes 15 dots.
        Assert.Matches(@"object Img_Dian: #0 img_dian at \(909,86\)\n(object Img_Dian\(Clone\)[^\n]*\n){14}", s[2]); // the stored track at once
        Assert.Contains("where ShootBall(Clone): at (476,163) ", s[2]); // the top speed
        Assert.DoesNotContain("shootBall1", s[3]);
        Assert.Contains("object shootBall1: #4 at (147,175)", s[4]); // loaded 1 s after the shot
        Assert.Contains("where Tr_PaoGan: at (147,175) rot 330 scale (1,1) size (31,24)", s[4]); // clamped at 30° down
        Assert.DoesNotContain("Img_Dian", s[5]); // no stored track: simulated over frames
        Assert.Matches(@"(object Img_Dian\(Clone\)#\d: [^\n]*\n){8}== end", s[6]);
        Assert.Contains("where shootBall1: at (339,52) ", s[6]); // slower
        Assert.Contains("text Txt_Time: 3", s[7]); // the right and the short drag fire nothing
        Assert.DoesNotMatch(@"img_dian at \((7[4-9]|[89]\d)\d,", s[8]); // none in the barrier (x 738..978): bounced as the shot
    }

    [Theory]
    [InlineData(0, 3, true)]
    [InlineData(1, 2, false)]
    [InlineData(2, 1, false)]
    public void HittingTheLastCorrectBallSettlesWithStarsByShotsLeftAndCrownForThree(int misses, int stars, bool crown)
    {
        var host = Host();
        // Each Miss uses one shot and waits out the 4 s fuse, so the next drag fires a loaded
        // ball; two misses take 8.2 s, well inside the crown's minute.
        string[] s = host.Screens(Level(3) + string.Concat(Enumerable.Repeat(Miss, misses)) + Hit
            + "wait 0.8\nscreen boom(Clone)\nwhere Sound_Effect\nwait 2\nscreen Img_Score1 Img_Score2 Img_Score3 Rt_Crown successeffect(Clone)");
        Assert.Matches(@"object boom\(Clone\): #\d+ boom_\d at \(858,304\)", s[1]);
        Assert.DoesNotContain("冰", s[1]);
        // One star fewer for each miss: 0, 1 and 2 misses before the hit give 3, 2 and 1.
        Assert.Contains("playing bing1 playing Audio_CollisionBall\n[Log] 得分 = " + stars, s[1]);
        for (int i = 1; i <= 3; i++) Assert.Contains($"object Img_Score{i}: #{i - 1} " + (i <= stars ? "js_xingxing " : "js_xingxinghui"), s[2]);
        Assert.Equal(crown, s[2].Contains("object Rt_Crown"));
        Assert.Contains("object successeffect(Clone)", s[2]);
        // The record keeps a single try and the stars; the crown is only set with three.
        Assert.Equal($"\"LevelId\":3,\"Score\":{stars},\"GotCrown\":{crown.ToString().ToLower()},\"RetryTime\":1", Level3(host));
        Assert.Contains("\"TotalGameNum\":1", Flat(host, "PlayerData.txt"));
    }

    [Fact]
    public void ShotsUsedUpWithNothingInFlightFailWithAPetAndTheReviveOffer()
    {
        // Five shots in all. The first is watched at 3.9 s and 4.1 s after release, three Misses
        // follow, and the last is still flying at 3.5 s, so the failure panel only comes a second
        // later.
        string[] s = Host().Screens(Level(3) + "drag Rt_Player -300 0\nwait 3.9\nscreen\nwait 0.2\nscreen xiaoqiu(Clone)\nwait 0.1\n"
            + string.Concat(Enumerable.Repeat(Miss, 3)) + "drag Rt_Player -300 0\nwait 3.5\nscreen\nwait 1\nscreen img_failpet1 img_failpet2 Img_Score1\nclick Btn_Retry\n" + Hit + "screen");
        Assert.DoesNotContain("object xiaoqiu", s[1]);
        Assert.Contains("object xiaoqiu(Clone)", s[2]); // the flown ball recycled at its 4 s fuse
        Assert.Contains("text Txt_Time: 0", s[3]);
        Assert.DoesNotContain("UISpellSettlement", s[3]); // the last ball still flies
        Assert.Contains("text Label#0: 闯关失败\ntext Txt_Recovery: 观看广告可额外获得3次挑战机会\ntext Label#1: 看广告复活", s[4]);
        Assert.Matches(@"object img_failpet\d: #\d img_failpet\d at .*\nobject Img_Score1: #0 js_xingxinghui", s[4]);
        Assert.Contains("text Txt_Time: 4", s[5]); // the retry plays
    }

    /// <summary>
    /// Each where line becomes x, y, rotation and x scale, in output order, so samples of one name
    /// from several levels line up one after another.
    /// </summary>
    static float[][] Where(string o, string name) => Regex.Matches(o, "where " + Regex.Escape(name) + @": at \((-?\d+),(-?\d+)\) rot (\d+) scale \(([\d.]+)")
        .Select(m => Enumerable.Range(1, 4).Select(g => float.Parse(m.Groups[g].Value, CultureInfo.InvariantCulture)).ToArray()).ToArray();
    static float Dist(float[] p, float x, float y) => MathF.Sqrt((p[0] - x) * (p[0] - x) + (p[1] - y) * (p[1] - y));
    /// <summary>
    /// Enters the level, samples the named objects every 0.97 s, n times, then leaves through the
    /// pause panel for the next Track.
    /// </summary>
    static string Track(int level, int n, params string[] names) => $"click Btn_Icon#{level - 1}\nwait 0.5\n"
        + string.Concat(Enumerable.Repeat("wait 0.97\n" + string.Concat(names.Select(x => $"where {x}\n")), n)) + ToMenu;

    [Fact]
    public void LevelObjectsMoveScaleTurnRideBounceSpringAndCarry()
    {
        // Host(16) opens all of chapter 1. pp gathers SubBall#1 from level 4 (5 samples) and then
        // level 10 (3). rider gathers SubBall#0 from level 12 (4), level 11 (2) and level 2 (1),
        // which is why the asserts slice them with Take and Skip.
        string o = Host(16).Run(Pages + Track(4, 5, "SubBall(Clone)#1") + Track(12, 4, "SpellBarrier1(Clone)", "SubBall(Clone)#0") + Track(10, 3, "SubBall(Clone)#1")
            + Track(11, 2, "SubBall(Clone)#0") + Track(8, 2, "SpellBarrier6(Clone)") + Track(6, 2, "SpellBarrier4(Clone)")
            + "click Btn_Icon#1\nwait 0.5\ndrag Rt_Player -100 -100\nwait 1.5\nwhere SubBall(Clone)#0\nwhere ShootBall(Clone)");
        var pp = Where(o, "SubBall(Clone)#1"); // level 4: down and up a path
        // Level 4: x stays at 467 and y within 525..675, falling between samples 1 and 2 and
        // rising between samples 3 and 4.
        Assert.True(pp.Take(5).All(p => p[0] == 467 && p[1] >= 525 && p[1] <= 675) && pp[2][1] < pp[1][1] && pp[4][1] > pp[3][1], o);
        var bar = Where(o, "SpellBarrier1(Clone)"); var rider = Where(o, "SubBall(Clone)#0"); // level 12: a closed loop in 3 s, a ball on it
        Assert.True(Dist(bar[1], bar[0][0], bar[0][1]) > 50 && Dist(bar[3], bar[0][0], bar[0][1]) < 15, o);
        // At each of the four samples, the ball rides 60 above the barrier's point.
        for (int i = 0; i < 4; i++) Assert.True(Dist(rider[i], bar[i][0], bar[i][1] + 60) < 5, o);
        Assert.All(pp.Skip(5), p => Assert.InRange(Dist(p, 817, 575), 98, 102)); // level 10: an arc about its centre, within 90°
        Assert.True(pp[5][0] != pp[6][0] && pp.Skip(5).All(p => p[0] >= 815 && p[1] >= 573), o);
        Assert.All(rider.Skip(4).Take(2), p => Assert.InRange(Dist(p, 811, 423), 28, 32)); // level 11: a circle
        var scale = Where(o, "SpellBarrier6(Clone)"); var turn = Where(o, "SpellBarrier4(Clone)");
        Assert.True(scale[0][3] != scale[1][3] && scale.All(p => p[3] >= 0.8f && p[3] <= 1.2f), o);
        Assert.True(turn[0][2] != turn[1][2] && turn.All(p => p[2] <= 40), o);
        Assert.Equal(new float[] { 763, 473 }, rider[6].Take(2)); // level 2: cannot be pushed, the shot bounced back
        Assert.True(Where(o, "ShootBall(Clone)")[0][0] < 690, o);

        // Chapters 1 to 3 are whole and chapter 4 has 12 levels at three stars; Btn_Icon#4 and #12
        // are its levels 5 and 13, named 40005 and 40013 below.
        o = Host(12, 3, 4).Run(Pages.Replace("Icon#0", "Icon#3") + "click Btn_Icon#4\nwait 0.5\ndrag Rt_Player -440 -143\nwait 0.3\nwhere ShootBall(Clone)\nwait 0.2\n"
            + "where ShootBall(Clone)\nwait 2.5\nclick Btn_Exit\nwait 1\nclick Btn_Icon#12\nwait 0.5\ndrag Rt_Player -1000 0\nwait 0.2\nwhere ShootBall(Clone)\nwait 2.5\nscreen");
        // ball[0] and ball[1] are level 5 at 0.3 and 0.5 s after the shot; ball[2] is level 13 at
        // 0.2 s.
        var ball = Where(o, "ShootBall(Clone)");
        Assert.True(ball[1][0] < ball[0][0] && ball[1][1] > ball[0][1] + 100, o); // 40005: the spring threw it up along its up
        Assert.InRange(ball[2][1], 430, 500); // 40013: carried from the portal at y 170 to the one at y 435
        Assert.Matches("(?s)得分 = 3.*得分 = 3", o); // both won
        Assert.DoesNotContain("Btn_Next", o); // the last level
    }

    [Fact]
    public void CrownTimerCountsDownGreysTheCrownAndItsButtonTogglesTheExplanation()
    {
        var host = Host();
        // Three presses of the crown button show, hide and show the explanation; 60 s of waits
        // then run the crown timer out before the winning shot.
        string[] s = host.Screens(Level(3) + "click Btn_CrownSpec\nscreen\nclick Btn_CrownSpec\nscreen\nclick Btn_CrownSpec\nclick Rt_Player\nscreen\n"
            + "wait 30\nscreen\nwait 30\nscreen\nwhere Img_Crown\n" + Hit + "wait 3\nscreen Rt_Crown");
        Assert.Contains("text Txt_CrownTime: 00:59\ntext Txt_CrownSpec: 倒计时结束前三星通关\\n即可获得特别皇冠奖励", s[1]);
        Assert.DoesNotContain("Txt_CrownSpec", s[2]);
        Assert.DoesNotContain("Txt_CrownSpec", s[3]); // a press on the play area hides it
        Assert.Contains("text Txt_CrownTime: 00:29", s[4]);
        Assert.Matches(@"(?s)Txt_CrownTime: 00:00\n.*where Img_Crown: .* material ObveDex/UI/Area", s[5]); // greyed
        // s[5] runs up to the next screen, so it also holds the where line and the hit's score
        // log.
        Assert.Contains("[Log] 得分 = 3", s[5]);
        Assert.DoesNotContain("Rt_Crown", s[6]); // three stars too late
        Assert.Contains("\"Score\":3,\"GotCrown\":false", Level3(host));
    }

    [Fact]
    public void StopPausesContinueResumesRetryReentersMenuLeavesAndSoundsToggle()
    {
        var host = Host();
        // The stop panel is opened before the hit, so the drag fires nothing; both sounds are
        // turned off from that panel and both marks show.
        string[] s = host.Screens(Level(3) + "click Btn_Stop\nwait 3\nscreen Xiegan\n" + Hit + "wait 1\nwhere Sound_Bg\nclick Btn_Audio\nclick Btn_Music\n"
            + "screen Xiegan\nwhere Sound_Bg\nclick Btn_Continue\nwait 1\nscreen\nclick Btn_Stop\nclick Btn_Retry\nwait 0.5\nscreen\n" + ToMenu + "screen");
        Assert.Matches(@"(?s)UISpellStop\n.*Txt_CrownTime: 00:59\n.*playing Audio_BgMain", s[1]); // the time stopped
        Assert.DoesNotContain("Xiegan", s[1]);
        Assert.Matches(@"object Xiegan#0: .*\nobject Xiegan#1: ", s[2]);
        Assert.DoesNotContain("playing", s[2]);
        Assert.Contains("\"IsAudioOff\":true,\"IsMusicOff\":true", Flat(host, "AudioCache.txt"));
        Assert.Contains("text Txt_Time: 5\ntext Txt_CrownTime: 00:58", s[3]); // nothing fired while stopped; time runs again
        Assert.Contains("text Txt_CrownTime: 00:59", s[4]); // a new game
        Assert.Contains("panels: UISpellMain, UITips", s[5]);
        // Two entries of level 3, the first and the retry; leaving for the menu adds none.
        Assert.Contains("\"RetryTime\":2", Level3(host));
    }

    [Fact]
    public void SettlementRetriesExitsToPagesWithTheBestStarsAndNextEntersTheNextLevel()
    {
        var host = Host();
        // Three entries of level 3: a hit for three stars and the crown, then Retry with two
        // misses and a hit for one star and Exit, then the level again with a hit and Next.
        string[] s = host.Screens(Level(3) + Hit + "wait 3\nclick Btn_Retry\nwait 0.5\nscreen\n" + Miss + Miss + Hit + "wait 3\nclick Btn_Exit\nwait 1\n"
            + "screen Img_Icon3 Img_Crown\nclick Btn_Icon#2\nwait 0.5\n" + Hit + "wait 3\nclick Btn_Next\nwait 0.5\nscreen");
        Assert.Contains("panels: UISpellPlayerGame, UITips\ntext Text#0: <color=#fdff72>冰</color>块", s[1]);
        Assert.Contains("text Txt_LevelId#3: 4\n", s[2]); // level 4 opened
        Assert.Contains("text Txt_Star: 5\ntext Txt_Crown: 1", s[2]); // 1 + 1 + the best 3, not the last 1; the crown kept
        Assert.Contains("object Img_Icon3#2: #2 zj_xingxing", s[2]);
        Assert.Contains("object Img_Crown: #3 img_huangguan", s[2]);
        Assert.Contains("panels: UISpellPlayerGame, UITips\ntext Text#0: <color=#fdff72>晶</color>莹", s[3]);
        Assert.Contains("\"Score\":3,\"GotCrown\":true,\"RetryTime\":3", Level3(host));
    }
}

// The rest rule in-process: the stand-in physics never brings a shot ball to rest in a shipped level.
[Xunit.Collection("Engine")]
public class PlayRuleTests
{
    [Fact]
    public void AShotBallAtRestForTwoSecondsIsRecycledBeforeItsFuse()
    {
        // Starts the game in this process and enters a level by broadcasting EnterGame with the
        // cached level at index 2 under chapter key 1.
        InProcessGame.Ensure();
        EventCenter.BroadCast((int)SpellCallBackId.EnterGame, LogicDataMgr.GetLogicData<SpellLogicData>().LevelCchDic[1][2]);
        // Gives the level 1.5 s of engine time before the press.
        UnityEngine.EngineHost.Run(1.5f);
        var player = UnityEngine.GameObject.Find("Rt_Player");
        var data = new UnityEngine.EventSystems.PointerEventData(null) { position = new UnityEngine.Vector2(667, 375), pressPosition = new UnityEngine.Vector2(667, 375) };
        UnityEngine.EventSystems.ExecuteEvents.Execute(player, data, UnityEngine.EventSystems.ExecuteEvents.pointerDownHandler);
        UnityEngine.EventSystems.ExecuteEvents.Execute(player, data, UnityEngine.EventSystems.ExecuteEvents.beginDragHandler);
        // Six moves of 50 to the left, one frame each, drag the aim 300 left of the centre, as far
        // as Miss does.
        for (int i = 1; i <= 6; i++)
        {
            data.position += new UnityEngine.Vector2(-50, 0);
            UnityEngine.EventSystems.ExecuteEvents.Execute(player, data, UnityEngine.EventSystems.ExecuteEvents.dragHandler);
            UnityEngine.EngineHost.Step(1);
        }
        UnityEngine.EventSystems.ExecuteEvents.Execute(player, data, UnityEngine.EventSystems.ExecuteEvents.endDragHandler);
        UnityEngine.EngineHost.Run(0.2f);
        // Single throws unless exactly one body has gravity and is moving, so this picks the fired
        // ball.
        var ball = UnityEngine.GameObject.Find("Rt_Objects").GetComponentsInChildren<UnityEngine.Rigidbody2D>().Single(b => b.gravityScale > 0 && b.velocity.sqrMagnitude > 1);
        ball.gravityScale = 0;
        ball.velocity = UnityEngine.Vector2.zero; // held at rest in mid-air
        // After 1.9 s at rest, short of 2 s, the ball is still active.
        UnityEngine.EngineHost.Run(1.9f);
        Assert.True(ball.gameObject.activeSelf);
        // 0.2 + 1.9 + 0.3 is 2.4 s after release, well before the fuse.
        UnityEngine.EngineHost.Run(0.3f); // 2 s at rest, while the 4 s fuse (Global 1024) still runs
        Assert.False(ball.gameObject.activeSelf);
        // Recycling leaves the xiaoqiu effect, as the fuse does in the scripts.
        Assert.NotNull(UnityEngine.GameObject.Find("xiaoqiu(Clone)"));
        // Leaves the game and runs one more second before the test ends.
        EventCenter.BroadCast((int)SpellCallBackId.ExitGame);
        UnityEngine.EngineHost.Run(1);
    }
}
