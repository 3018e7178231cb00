using System;
using System.Collections.Generic;
using UnityEngine;

// The one game the in-process tests share (a process holds one game): the game box on, its two
// entries, and their icons served from 127.0.0.1 under the address the entries name.
public static class InProcessGame
{
    // A 3x2 PNG.
    static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAMAAAACCAIAAAASFvFNAAAAEElEQVR4nGP4z8AAQQxwFgBB0gX7h/C5SAAAAABJRU5ErkJggg==");

    public static readonly LocalServer Server = new LocalServer();

    static readonly Lazy<bool> Game = new Lazy<bool>(Build);

    public static void Ensure() => _ = Game.Value;

    static bool Build()
    {
        CacheMgr.Save(new ServerCache { IsShowGameBox = true }, "ServerCache.txt");
        Server.Files["/icon.png"] = Png;
        Environment.SetEnvironmentVariable("GAME_HOST_MAP", "203.0.113.9=127.0.0.1:" + Server.Port);
        Const.list_postAppInfo = new List<string> { "Alpha|http://203.0.113.9/icon.png|http://203.0.113.9/alpha", "Beta|http://203.0.113.9/gone.png|http://203.0.113.9/beta" };
        new GameObject("GameLogic").AddComponent<GameLogic>();
        EngineHost.Step(2);
        return true;
    }
}
