using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading.Tasks;

// A small local stand-in for the game's server (tests only), on 127.0.0.1 and a free port: serves the files it is
// given by path, with Content-Length, an ETag, and "Range: bytes=N-" answered with 206 (unless IgnoreRange). It records each request
// as "METHOD path [range]".
public sealed class LocalServer : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
    public readonly List<string> Requests = new List<string>();
    public readonly int Port;
    public bool IgnoreRange;

    public LocalServer()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
        listener.Start();
        Task.Run(async () => { while (true) Serve(await listener.GetContextAsync()); });
    }

    public static string ETag(byte[] body) => "\"" + Convert.ToHexString(MD5.HashData(body)) + "\"";

    void Serve(HttpListenerContext c)
    {
        string path = c.Request.Url.AbsolutePath, range = c.Request.Headers["Range"];
        lock (Requests) Requests.Add((c.Request.HttpMethod + " " + path + " " + range).Trim());
        if (IgnoreRange) range = null;
        if (!Files.TryGetValue(path, out byte[] body)) { c.Response.StatusCode = 404; c.Response.Close(); return; }
        int from = range != null && range.StartsWith("bytes=") ? int.Parse(range.Substring(6).TrimEnd('-')) : 0;
        if (range != null) { c.Response.StatusCode = 206; c.Response.Headers["Content-Range"] = $"bytes {from}-{body.Length - 1}/{body.Length}"; }
        c.Response.Headers["ETag"] = ETag(body);
        c.Response.ContentLength64 = body.Length - from;
        if (c.Request.HttpMethod != "HEAD") c.Response.OutputStream.Write(body, from, body.Length - from);
        c.Response.Close();
    }

    public void Dispose() => listener.Close();
}
