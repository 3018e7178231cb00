using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Game.UI;
using QFramework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// Job 1 through the start; jobs 2 and 3 build ONE game in this process (Const.list_postAppInfo is set only in code).
[Collection("Engine")]
public class GameBoxTests
{
    const string Enter = "click Toggle\nclick Btn_Start\nwait 1\nclick Icon#0\nwait 1\nclick Btn_Icon#0\nwait 1\nscreen\n";
    const string Leave = "click Btn_Stop\nwait 1\nclick Btn_Menu\nwait 1\nscreen";

    [Fact]
    public void BoxOpensOverMenuHidesInLevelAndReturnsOnlyWhenEnabled()
    {
        var on = new HostRun();
        on.WriteSave("ServerCache.txt", "{\"IsShowGameBox\":true}");
        string[] s = on.Screens("screen\n" + Enter + Leave);
        Assert.Contains("panels: UISpellMain, UITips, UIGameBox", s[1]);
        Assert.Contains("text Text_tips: 游戏盒子", s[1]);
        Assert.Contains("UISpellPlayerGame", s[2]);
        Assert.DoesNotContain("UIGameBox", s[2]);
        Assert.DoesNotContain("游戏盒子", s[2]);
        Assert.Matches("panels: UISpellMain, .*UIGameBox", s[3]);
        Assert.Contains("text Text_tips: 游戏盒子", s[3]);
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(on.Output, "UIGameBox被调用了"));

        string off = new HostRun().Run("screen\n" + Enter + Leave);
        Assert.Contains("UISpellPlayerGame", off);
        Assert.DoesNotContain("UIGameBox", off);
        Assert.DoesNotContain("游戏盒子", off);
    }

    static readonly Lazy<UIDefaultPanel> Box = new Lazy<UIDefaultPanel>(() =>
    {
        InProcessGame.Ensure();
        return ((UIPanel)UIMgr.GetPanel("UIGameBox")).GetComponent<UIDefaultPanel>();
    });

    static bool Requested(string request)
    {
        lock (InProcessGame.Server.Requests) return InProcessGame.Server.Requests.Contains(request);
    }

    static RectTransform Bind(string name) => Box.Value.GetBind(name).GetComponent<RectTransform>();

    static void Click(Component c) => ExecuteEvents.Execute(c.gameObject, new PointerEventData(null), ExecuteEvents.pointerClickHandler);

    [Fact]
    public void ArrowSlidesPanelOutAndBack()
    {
        RectTransform plane = Bind("Plane"), arrow = Bind("Btn_arrow");
        Vector2 inPos = Bind("tr_inPos").anchoredPosition, outPos = Bind("tr_outPos").anchoredPosition;
        Assert.Equal(inPos, plane.anchoredPosition);
        Assert.Equal(Bind("tr_beginpos").anchoredPosition, arrow.anchoredPosition);

        Click(arrow);
        EngineHost.Run(0.15f);
        Assert.InRange(plane.anchoredPosition.x, inPos.x + 100, outPos.x - 100);
        Assert.False(arrow.gameObject.activeSelf);
        EngineHost.Run(0.2f);
        Assert.Equal(outPos, plane.anchoredPosition);
        Assert.True(arrow.gameObject.activeSelf);
        Assert.Equal(180f, arrow.localEulerAngles.z, 3);
        Assert.Equal(Bind("tr_endpos").anchoredPosition, arrow.anchoredPosition);

        Click(arrow);
        EngineHost.Run(0.35f);
        Assert.Equal(inPos, plane.anchoredPosition);
        Assert.Equal(0f, arrow.localEulerAngles.z, 3);
        Assert.Equal(Bind("tr_beginpos").anchoredPosition, arrow.anchoredPosition);
    }

    [Fact]
    public void EntriesBecomeItemsWithFetchedIconsThatOpenTheirUrl()
    {
        Transform content = Bind("Content");
        var out0 = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            Image alpha = content.Find("0_apk").GetComponent<Image>(), beta = content.Find("1_apk").GetComponent<Image>();
            var clock = Stopwatch.StartNew();
            while ((alpha.sprite.texture == null || !Requested("GET /gone.png")) && clock.ElapsedMilliseconds < 10000)
            {
                EngineHost.Step(1);
                System.Threading.Thread.Sleep(5);
            }
            EngineHost.Step(10);
            Assert.Equal(2, content.childCount);
            Assert.False(Box.Value.GetBind("obj_game").gameObject.activeSelf);
            Assert.Equal("Alpha", alpha.transform.Find("text_game").GetComponent<Text>().text);
            Assert.Equal("Beta", beta.transform.Find("text_game").GetComponent<Text>().text);
            Assert.True(alpha.gameObject.activeSelf && beta.gameObject.activeSelf);
            Assert.Equal(3, alpha.sprite.texture.width);
            Assert.Equal(2, alpha.sprite.texture.height);
            Assert.Equal("img_youxitubiao", beta.sprite.name);

            Click(beta);
            Click(alpha);
            Assert.Contains("OpenURL: http://203.0.113.9/beta\nOpenURL: http://203.0.113.9/alpha", log.ToString().Replace("\r", ""));
        }
        finally { Console.SetOut(out0); }
    }
}
