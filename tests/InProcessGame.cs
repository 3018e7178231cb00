using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;

// The one game the in-process tests share (a process holds one game): the game box on, its two
// entries, and their icons served from 127.0.0.1 under the address the entries name.
public static class InProcessGame
{
    // A 3x2 PNG.
    static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAMAAAACCAIAAAASFvFNAAAAEElEQVR4nGP4z8AAQQxwFgBB0gX7h/C5SAAAAABJRU5ErkJggg==");

    public static readonly System.Collections.Concurrent.ConcurrentQueue<string> Requests = new System.Collections.Concurrent.ConcurrentQueue<string>();

    static readonly Lazy<bool> Game = new Lazy<bool>(Build);

    public static void Ensure() => _ = Game.Value;

    static bool Build()
    {
        CacheMgr.Save(new ServerCache { IsShowGameBox = true }, "ServerCache.txt");
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        var server = new HttpListener();
        server.Prefixes.Add("http://127.0.0.1:" + port + "/");
        server.Start();
        Task.Run(() =>
        {
            while (true)
            {
                HttpListenerContext c = server.GetContext();
                Requests.Enqueue(c.Request.Url.AbsolutePath);
                if (c.Request.Url.AbsolutePath == "/icon.png") c.Response.OutputStream.Write(Png);
                else c.Response.StatusCode = 404;
                c.Response.Close();
            }
        });
        Environment.SetEnvironmentVariable("GAME_HOST_MAP", "203.0.113.9=127.0.0.1:" + port);
        Const.list_postAppInfo = new List<string> { "Alpha|http://203.0.113.9/icon.png|http://203.0.113.9/alpha", "Beta|http://203.0.113.9/gone.png|http://203.0.113.9/beta" };
        new GameObject("GameLogic").AddComponent<GameLogic>();
        EngineHost.Step(2);
        return true;
    }
}
