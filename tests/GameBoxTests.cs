/*
 * Checks the game box panel in two ways: through the start, run as a child process by HostRun with
 * scripted clicks and screen dumps, and in this process through the one game that InProcessGame
 * builds. The first test compares the screens of a run whose save turns the box on with a run that
 * has no such save. The second clicks the panel's arrow and steps the engine clock to follow the
 * slide. The third serves the box entries and icons from a LocalServer and checks the items, the
 * icon that fails and the URL each click opens.
 */
using System;
using System.Threading;
using Game.UI;
using QFramework;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// Opening the box and its entries through the start; its arrow in the one in-process game.
[Collection("Engine")]
public class GameBoxTests
{
    /// <summary>
    /// Leads from the menu into play, with a one-second wait after each click so panels settle, and
    /// ends on a screen dump.
    /// </summary>
    const string Enter = "click Toggle\nclick Btn_Start\nwait 1\nclick Icon#0\nwait 1\nclick Btn_Icon#0\nwait 1\nscreen\n";
    /// <summary>
    /// Stops play and goes back to the menu, ending on the last screen dump.
    /// </summary>
    const string Leave = "click Btn_Stop\nwait 1\nclick Btn_Menu\nwait 1\nscreen";

    [Fact]
    public void BoxOpensOverMenuHidesInLevelAndReturnsOnlyWhenEnabled()
    {
        var on = new HostRun();
        on.WriteSave("ServerCache.txt", "{\"IsShowGameBox\":true}");
        // Three screen commands give four parts after the split: s[0] is output before the first
        // dump, s[1] the menu, s[2] the level and s[3] the menu after leaving.
        string[] s = on.Screens("screen\n" + Enter + Leave);
        Assert.Contains("panels: UISpellMain, UITips, UIGameBox", s[1]);
        Assert.Contains("text Text_tips: 游戏盒子", s[1]);
        Assert.Contains("UISpellPlayerGame", s[2]);
        Assert.DoesNotContain("UIGameBox", s[2]);
        Assert.DoesNotContain("游戏盒子", s[2]);
        Assert.Matches("panels: UISpellMain, .*UIGameBox", s[3]);
        Assert.Contains("text Text_tips: 游戏盒子", s[3]);
        // Exactly one match over the whole output, though the panel shows both before and after
        // the level.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(on.Output, "UIGameBox被调用了"));

        // A fresh save folder with no ServerCache.txt, so the box never appears anywhere in the
        // run.
        string off = new HostRun().Run("screen\n" + Enter + Leave);
        Assert.Contains("UISpellPlayerGame", off);
        Assert.DoesNotContain("UIGameBox", off);
        Assert.DoesNotContain("游戏盒子", off);
    }

    /// <summary>
    /// Lazy, so the shared game is built and the panel looked up once, on the first test that needs
    /// it.
    /// </summary>
    static readonly Lazy<UIDefaultPanel> Box = new Lazy<UIDefaultPanel>(() =>
    {
        InProcessGame.Ensure();
        return ((UIPanel)UIMgr.GetPanel("UIGameBox")).GetComponent<UIDefaultPanel>();
    });

    static RectTransform Bind(string name) => Box.Value.GetBind(name).GetComponent<RectTransform>();

    /// <summary>
    /// Calls the click handlers on the object directly, so no raycast or rendered screen is needed.
    /// </summary>
    static void Click(Component c) => ExecuteEvents.Execute(c.gameObject, new PointerEventData(null), ExecuteEvents.pointerClickHandler);

    [Fact]
    public void ArrowSlidesPanelOutAndBack()
    {
        RectTransform plane = Bind("Plane"), arrow = Bind("Btn_arrow");
        Vector2 inPos = Bind("tr_inPos").anchoredPosition, outPos = Bind("tr_outPos").anchoredPosition;
        // The test ends back in this state, so the shared panel is left as it was found.
        Assert.Equal(inPos, plane.anchoredPosition);
        Assert.Equal(Bind("tr_beginpos").anchoredPosition, arrow.anchoredPosition);

        Click(arrow);
        // About halfway through the slide, the panel is at least 100 units from either end (with
        // out to the right of in), and the arrow is hidden while it moves.
        EngineHost.Run(0.15f);
        Assert.InRange(plane.anchoredPosition.x, inPos.x + 100, outPos.x - 100);
        Assert.False(arrow.gameObject.activeSelf);
        // 0.35 s in total is enough for the slide to finish and the arrow to come back, turned and
        // moved to tr_endpos.
        EngineHost.Run(0.2f);
        Assert.Equal(outPos, plane.anchoredPosition);
        Assert.True(arrow.gameObject.activeSelf);
        Assert.Equal(180f, arrow.localEulerAngles.z, 3);
        Assert.Equal(Bind("tr_endpos").anchoredPosition, arrow.anchoredPosition);

        Click(arrow);
        // The second click runs the slide in reverse, restoring both the angle and tr_beginpos.
        EngineHost.Run(0.35f);
        Assert.Equal(inPos, plane.anchoredPosition);
        Assert.Equal(0f, arrow.localEulerAngles.z, 3);
        Assert.Equal(Bind("tr_beginpos").anchoredPosition, arrow.anchoredPosition);
    }

    [Fact]
    public void EntriesFetchedAtStartBecomeItemsWithTheirIconsThatOpenTheirUrl()
    {
        using var server = new LocalServer();
        // Each entry holds a name, an icon URL and a game URL separated by '|'; Beta's icon is not
        // served, so it gets a 404.
        server.Files["/indieAdmin/GameBoxApps.json"] = System.Text.Encoding.UTF8.GetBytes(
            "[\"Alpha|http://203.0.113.11/icon.png|http://203.0.113.9/alpha\",\"Beta|http://203.0.113.11/gone.png|http://203.0.113.9/beta\"]");
        // A 3x2 PNG.
        server.Files["/icon.png"] = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAMAAAACCAIAAAASFvFNAAAAEElEQVR4nGP4z8AAQQxwFgBB0gX7h/C5SAAAAABJRU5ErkJggg==");
        var run = new HostRun();
        run.WriteSave("ServerCache.txt", "{\"IsShowGameBox\":true}");
        // Once both icons are asked for, a little real time for the answers to arrive.
        run.Away = () => { SpinWait.SpinUntil(() => { lock (server.Requests) return server.Requests.Count == 3; }, 10000); Thread.Sleep(300); };
        // "away" waits until the start has done the lines before it, then Away waits for three
        // requests (the list and both icons); the map sends the icon host to the local port.
        string s = run.Run("away\nwait 0.1\nscreen 0_apk 1_apk\nclick 1_apk\nclick 0_apk", "game", ("GAME_HOST_MAP", "203.0.113.11=127.0.0.1:" + server.Port));
        // The list is asked for before either icon.
        Assert.Equal("GET /indieAdmin/GameBoxApps.json", server.Requests[0]);
        Assert.Contains("text text_game#0: Alpha\ntext text_game#1: Beta\n", s);
        // The served icon becomes 0_apk's texture, at its 3x2 size.
        Assert.Matches(@"object 0_apk: #\d+ +texture 3x2 at", s);
        // With its icon failing, 1_apk keeps the default sprite.
        Assert.Matches(@"object 1_apk: #\d+ img_youxitubiao at", s);
        Assert.Contains("下载游戏盒子推广APP图标错误HTTP/1.1 404", s);
        // Clicks go to 1_apk, then 0_apk, so Beta's URL is opened first.
        Assert.Contains("OpenURL: http://203.0.113.9/beta\nOpenURL: http://203.0.113.9/alpha", s);
    }
}
