/*
 * Drives the menus through HostRun scripts, one command a line (click, drag, wait, screen), and
 * checks each printed screen and the cache files the menus write. Each test seeds its saves with
 * WriteSave before the run, so the stars, stamina and sound settings the menus read are fixed. The
 * screen arrays are read from index 1, with s[1] being the first screen command's printout in
 * script order. The last two tests skip the scripts and call XPageScrollRect and AudioSoundManager
 * directly on new GameObjects. The Engine collection keeps this class from running in parallel
 * with the other class in that collection.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using Object = UnityEngine.Object;

// The menus (main, chapters, level pages, heads-up, settings, tips) driven through the start.
[Collection("Engine")]
public class MenuTests
{
    /// <summary>
    /// Ticks the terms toggle before pressing start. The first test shows that pressing start with
    /// it off only raises a tip, so every script that needs the chapters begins with this.
    /// </summary>
    const string ToChapters = "wait 0.5\nclick Toggle\nclick Btn_Start\nwait 1\n";

    // Chapter 1's 17 levels: the given scores, then unplayed; level 1 has the crown.
    static string Levels(params int[] scores) => "{\"1\":[" + string.Join(",", Enumerable.Range(0, 17).Select(i =>
        $"{{\"ChapterId\":1,\"LevelId\":{i + 1},\"Score\":{(i < scores.Length ? scores[i] : -1)},\"GotCrown\":{(i == 0 ? "true" : "false")}}}")) + "]}";


    [Fact]
    public void TermsToggleOffTipsAgreementOpensAndClosesToggleOnSlidesToChapters()
    {
        // Four screen commands, so s[1] to s[4]: start with the toggle off, the agreement opened
        // from the tips text, the menu after closing it, and the chapters after ticking.
        string[] s = new HostRun().Screens("click Btn_Start\nscreen\nclick Txt_Tips\nscreen\nclick Btn_Close\nwait 0.5\nscreen\n"
            + "click Toggle\nclick Btn_Start\nwait 1\nscreen");
        Assert.Contains("text Text: 请确认及勾选同意服务条款，即可进入游戏", s[1]);
        Assert.Contains("toggle Toggle: off", s[1]);
        Assert.Contains("panels: UISpellMain, UIAgreement", s[2]);
        Assert.DoesNotContain("UIAgreement", s[3]);
        // 51 is 17 levels at up to 3 stars each, and no stars are saved yet.
        Assert.Contains("text Txt_ChapterStarCount: 0/51", s[4]);
        Assert.DoesNotContain("Btn_Start", s[4]);
    }

    [Fact]
    public void ChaptersShowStarsOrLimitLockedOneTipsOpenOneSlidesToItsPages()
    {
        var host = new HostRun();
        host.WriteSave("LevelCache.txt", Levels(Enumerable.Repeat(1, 17).ToArray()));
        // Every level played with one star gives 17, over chapter 2's limit, so Icon#1 opens while
        // Icon#2 is still locked and only shows its tip.
        string[] s = host.Screens(ToChapters + "screen\nclick Icon#2\nscreen\nclick Icon#1\nwait 1\nscreen Tr_Fanye1");
        // Chapter 2 counts 0 of 9, three levels at 3 stars; the locked chapters show the star
        // counts they need, 15 and 20.
        Assert.Contains("text Txt_ChapterStarCount#0: 17/51\ntext Txt_ChapterStarCount#1: 0/9\n"
            + "text Txt_UnLockChapterStar#0: 15\ntext Txt_UnLockChapterStar#1: 20", s[1]);
        Assert.Contains("clickable: Icon#0, Icon#1, Icon#2, Icon#3, Btn_Back", s[1]); // full stamina: no add button
        Assert.Contains("text Text: 请先通关上一个章节，且星数达到15以上", s[2]);
        Assert.Contains("text Txt_LevelId: 1\n", s[3]); // chapter 2: level 1 open, 2 and 3 locked
        Assert.DoesNotContain("object Tr_Fanye1", s[3]); // one page: no dots
    }

    [Theory]
    [InlineData(17, 9, false)]  // fully played, below the limit of 10
    [InlineData(17, 10, true)]
    [InlineData(16, 48, false)] // level 17 unplayed
    public void ChapterOpensWhenPreviousFullyPlayedAndStarsReachLimit(int played, int stars, bool open)
    {
        var host = new HostRun();
        // stars - 3i clamped to 0..3 spreads the total from level 1 on: 10 gives 3, 3, 3, 1 and
        // then 0s, 9 gives 3, 3, 3, 0, and 48 over 16 levels gives sixteen 3s with level 17 left
        // at -1.
        host.WriteSave("LevelCache.txt", Levels(Enumerable.Range(0, played).Select(i => System.Math.Clamp(stars - 3 * i, 0, 3)).ToArray()));
        string s = host.Run(ToChapters + "screen");
        // When open, chapter 2 shows its own count; when locked, its limit of 10 shows as the
        // first unlock label instead.
        Assert.Equal(open, s.Contains("text Txt_ChapterStarCount#1: 0/9"));
        Assert.Equal(!open, s.Contains("text Txt_UnLockChapterStar#0: 10"));
    }

    [Fact]
    public void PagesShowLevelsTurnByDragAndByThemselvesLockedTipsOpenEnters()
    {
        var host = new HostRun();
        // Levels 1 to 15 are scored, so 16 is the first unplayed level and open, and 17 is locked;
        // level 2 has 1 star and level 16 none.
        host.WriteSave("LevelCache.txt", Levels(3, 1, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2));
        // Content's x moves by 1334 a page, so -1334 marks page 2; the second drag starts on a
        // level button and still turns the page.
        string[] s = host.Screens(ToChapters + "click Icon#0\nwait 1\nscreen Content Tr_Fanye1 Tr_Fanye2 Img_Icon3 Img_Icon2 Img_Crown Img_Lock\n"
            + "drag ScrollViewPage 200 0\nwait 1\nscreen Content Tr_Fanye1\ndrag Btn_Icon#3 -1500 0\nwait 1\nscreen Content Tr_Fanye1\n"
            + "click Btn_Icon#16\nscreen\nclick Btn_Icon#15\nwait 1\nscreen");
        Assert.Contains("text Txt_LevelId#15: 16\ntext Txt_Power", s[1]); // 16 open, 17 locked
        Assert.Matches(@"object Content: #0 at \(-1334,", s[1]); // turned to page 2, level 16's
        Assert.Matches(@"object Tr_Fanye1: .*\nobject Tr_Fanye2: ", s[1]); // two dots
        foreach (string star in new[] { "Icon3#0: #2 zj_xingxing", "Icon2#1: #1 img_xingxinghui", "Icon3#15: #2 img_xingxinghui" })
            Assert.Contains("object Img_" + star, s[1]); // 3, 1 and 0 stars
        Assert.Matches(@"object Img_Crown: .*\nobject Img_Lock: [^\n]*\n==", s[1]); // one crown, one lock
        Assert.Matches(@"object Content: #0 at \(0,.*\nobject Tr_Fanye1: #0", s[2]);
        Assert.Matches(@"object Content: #0 at \(-1334,.*\nobject Tr_Fanye1: #1", s[3]); // one page a drag
        Assert.Contains("text Text: 当前关卡未解锁!", s[4]);
        Assert.Contains("panels: UISpellPlayerGame", s[5]);
        // Entering level 16 took one stamina from 30.
        Assert.Contains("\"ResidualPower\": 29", host.Save("PhysicalCache.txt"));
    }

    [Fact]
    public void AllLevelPassedOpensOncePerChapter()
    {
        var host = new HostRun();
        // Score 0 on all 17 levels counts as played, so nothing is left to play in chapter 1.
        host.WriteSave("LevelCache.txt", Levels(Enumerable.Repeat(0, 17).ToArray()));
        string script = ToChapters + "click Icon#0\nwait 1\nscreen Content";
        string[] s = host.Screens(script + "\nclick Btn_Close\nwait 0.5\nscreen");
        Assert.Contains("panels: UISpellMain, UIAllLevelPassed", s[1]);
        Assert.Contains("object Content: #0 at (-1334,", s[1]); // the last page, nothing left to play
        Assert.DoesNotContain("UIAllLevelPassed", s[2]);
        // A second run on the same host's saves opens the chapter without the panel, so its having
        // been shown is kept between runs.
        Assert.DoesNotContain("UIAllLevelPassed", host.Run(script));
    }

    [Fact]
    public void BackStepsOutHeadsUpShowsTotalsAndAddOpensStamina()
    {
        var host = new HostRun();
        host.WriteSave("LevelCache.txt", Levels(2));
        // Two stars and the crown on level 1, and 3 stamina stamped at the current time, so none
        // has refilled when the run starts.
        host.WriteSave("PhysicalCache.txt", $"{{\"ResidualPower\":3,\"CalcTimeStamp\":{System.DateTimeOffset.UtcNow.ToUnixTimeSeconds()}}}");
        string[] s = host.Screens(ToChapters + "click Icon#0\nwait 1\nscreen\nclick Btn_Back\nwait 1\nscreen\n"
            + "click Btn_Add\nwait 1\nscreen\nclick Btn_Close\nclick Btn_Back\nwait 1\nscreen");
        Assert.Contains("text Txt_Power: 3/30\ntext Txt_Star: 2\ntext Txt_Crown: 1", s[1]);
        Assert.Contains("Btn_Add, Btn_Back", s[1]);
        Assert.Contains("text Txt_ChapterStarCount: 2/51", s[2]);
        // The stamina panel repeats the 3/30 and counts down, here 04:5x since the stamp is only
        // moments old.
        Assert.Matches(@"text Txt_Power#1: 3/30\n.*\ntext Txt_CountDown: 04:5\d\ntext Txt_PowerCount: X5", s[3]);
        // After closing the panel and pressing Back from the chapters, the main menu returns with
        // the toggle still ticked and no heads-up.
        Assert.Contains("toggle Toggle: on", s[4]);
        Assert.DoesNotContain("UISpellPower", s[4]);
        Assert.DoesNotContain("Txt_Power", s[4]);
    }

    [Fact]
    public void SettingsSlideTogglesStrikeSaveAndMusicAndHoldAfterRestart()
    {
        // look prints each button's strike-through and the music source; a strike-through only
        // shows while its sound is off.
        const string open = "wait 0.5\nclick Btn_Setting\nwait 0.5\n", look = "screen Btn_Audio/XieGan Btn_Music/XieGan Sound_Bg\n";
        var host = new HostRun();
        string[] s = host.Screens(open + look + "click Btn_Audio\nclick Btn_Music\n" + look + "click Btn_Setting\nwait 0.5\nscreen");
        Assert.Matches(@"Btn_Audio, Btn_Music, Btn_Setting\nobject Sound_Bg: .* playing", s[1]); // no strike-through
        Assert.Matches(@"object Btn_Audio/XieGan: .*\nobject Btn_Music/XieGan: .*\nobject Sound_Bg: .* silent", s[2]);
        Assert.DoesNotContain("Btn_Audio", s[3]);
        // Both flags end up true in AudioCache.txt.
        Assert.Matches(@"""IsAudioOff"": true,\s*""IsMusicOff"": true", host.Save("AudioCache.txt"));

        // A second run on the same host starts from the saved flags: both marks shown and the
        // music silent, and one click turns only the music back on.
        s = host.Screens(open + look + "click Btn_Music\n" + look);
        Assert.Matches(@"object Btn_Audio/XieGan: .*\nobject Btn_Music/XieGan: .*\nobject Sound_Bg: .* silent", s[1]);
        Assert.Matches(@"object Btn_Audio/XieGan: .*\nobject Sound_Bg: .* playing", s[2]);
        Assert.Matches(@"""IsAudioOff"": true,\s*""IsMusicOff"": false", host.Save("AudioCache.txt"));
    }

    [Fact]
    public void TipsStackFadeAndAreReused()
    {
        // Three starts with the toggle off raise three tips within 0.3 s; a fourth raises one
        // more, and after 3 s all have faded out.
        string[] s = new HostRun().Screens("click Btn_Start\nclick Btn_Start\nclick Btn_Start\nwait 0.3\nscreen Tips(Clone)\n"
            + "click Btn_Start\nwait 0.3\nscreen Tips(Clone)\nwait 3\nscreen Tips(Clone)");
        // at matches clones #0, #1 and #2 at x 667 with the given y values; the tips sit 70 apart,
        // from 375 up to 515.
        string at(int a, int b, int c) => $@"#0: #0 \S+ at \(667,{a}\)\n.*#1: #1 \S+ at \(667,{b}\)\n.*#2: #2 \S+ at \(667,{c}\)\n==";
        Assert.Matches(at(515, 445, 375), s[1]); // the newest at the bottom, older ones pushed up
        Assert.Matches(at(375, 515, 445), s[2]); // the oldest closed and reused
        Assert.DoesNotContain("Tips(Clone)", s[3]);
    }

    // XPageScrollRect: by the caller's distance, else by speed (300), one page a drag, clamped to 0..2.
    [Theory]
    [InlineData(0, -500, 0, 1)]
    [InlineData(0, -500, 0, 0, 667)] // the game's half screen
    [InlineData(1, 500, 0, 0)]
    [InlineData(0, -100, -400, 1)]
    [InlineData(1, -100, -200, 1)]
    [InlineData(1, -500, 400, 2)]
    [InlineData(2, -500, -400, 2)]
    [InlineData(0, 500, 400, 0)]
    public void PageTurnRule(int start, float dx, float speed, int page, float minDis = 444)
    {
        // A bare component with one content child is enough for the turning rule; no host run or
        // screens are involved.
        var go = new GameObject("S");
        var scroll = go.AddComponent<XPageScrollRect>();
        scroll.content = new GameObject("C").AddComponent<RectTransform>();
        scroll.content.SetParent(go.transform, false);
        int got = -1;
        // got stays -1 unless OnPageChange fires. Rows whose page does not change still expect a
        // value, so the release reports the page even when it stays the same.
        scroll.OnPageChange = p => got = p;
        // 1334 matches the page width seen in the pages test and 3 the clamp to pages 0..2; minDis
        // is the drag distance that turns a page.
        scroll.SetTurningPage(1334, 0.3f, 3, minDis, start);
        var data = new PointerEventData(null) { position = Vector2.zero };
        scroll.OnBeginDrag(data);
        // A negative drag and a negative speed both mean the next page. Example: from 0, dx -100
        // is under 444 but speed -400 is past 300, so page 1; from 1, dx -500 with speed +400
        // still turns forward to 2, because the distance decides first.
        scroll.velocity = new Vector2(speed, 0);
        data.position = new Vector2(dx, 0);
        scroll.OnEndDrag(data);
        // Row with minDis 667: the 500 drag is short of it and the speed is 0, so the page stays
        // 0.
        Assert.Equal(page, got);
        Object.Destroy(go);
    }

    [Fact]
    public void AudioManagerMutesEffectsByVolumeAndPausesMusic()
    {
        var go = new GameObject("Audio");
        var fxGo = new GameObject("Sound_Effect");
        new GameObject("Sound_Bg").transform.SetParent(go.transform, false);
        fxGo.transform.SetParent(go.transform, false);
        var audio = go.AddComponent<AudioSoundManager>();
        // Sound_Bg is the first child, and its source is read as the music; the effect sources are
        // read from fxGo afterwards.
        var bg = go.GetComponentInChildren<AudioSource>();
        try
        {
            audio.FnPlayBg("Audio_BgMain");
            audio.FnPlayEffect("Audio_Shoot");
            AudioSource shot = fxGo.GetComponent<AudioSource>();
            Assert.True(bg.isPlaying && shot.isPlaying && shot.volume == 0.8f);
            audio.FnSetEffectOnOff(false);
            // With effects off, the playing effect is muted to volume 0, and a new effect gets a
            // second source on Sound_Effect that does not play.
            audio.FnPlayEffect("Audio_Victory");
            Assert.Equal(0f, shot.volume);
            Assert.False(fxGo.GetComponents<AudioSource>()[1].isPlaying);
            audio.FnSetEffectOnOff(true);
            // Turning effects on restores 0.8 on every effect source, and a set volume applies to
            // all of them.
            Assert.All(fxGo.GetComponents<AudioSource>(), a => Assert.Equal(0.8f, a.volume));
            audio.FnSetEffectVolume(0.5f);
            Assert.All(fxGo.GetComponents<AudioSource>(), a => Assert.Equal(0.5f, a.volume));
            audio.FnSetBgOnOff(false);
            Assert.False(bg.isPlaying);
            // With music off, asking to play it does not start it; turning music back on does.
            audio.FnPlayBg("Audio_BgMain");
            Assert.False(bg.isPlaying);
            audio.FnSetBgOnOff(true);
            Assert.True(bg.isPlaying);
        }
        finally { Const.B_IsBgSound = Const.B_IsEffectSound = true; Object.Destroy(go); }
    }
}
