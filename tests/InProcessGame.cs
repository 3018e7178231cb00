using System;
using UnityEngine;

// The one game the in-process tests share (a process holds one game), with the game box on.
public static class InProcessGame
{
    static readonly Lazy<bool> Game = new Lazy<bool>(Build);

    public static void Ensure() => _ = Game.Value;

    static bool Build()
    {
        CacheMgr.Save(new ServerCache { IsShowGameBox = true }, "ServerCache.txt");
        new GameObject("GameLogic").AddComponent<GameLogic>();
        EngineHost.Step(2);
        return true;
    }
}
