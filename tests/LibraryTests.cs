/*
 * Tests library code inside the test process: JSON and binary saves, ConsoleCenter message
 * routing, MonoObjectPool, singletons and data holders, GlobalDataControl table lookups, the
 * SQLite connection, ILRuntime bindings, version info and downloads. A module initializer fixes
 * one save folder before any test touches CacheMgr. Logged captures console output so tests can
 * assert log lines, and Mapped also routes the code's server host to a LocalServer. RunFrames
 * steps the engine until a coroutine is done, and Hook sets DownLoadFile's static events so the
 * download test can count them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using LORSAFEN;
using QFramework;
using QFramework.SpellGame;
using SQLite4Unity3d;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

// In-process tests of the library parts; run apart from the parallel classes (shared static state).
[Collection("Engine")]
public class LibraryTests
{
    /// <summary>
    /// A new temp folder for each run, so saves from other runs never leak in.
    /// </summary>
    static readonly string Root = Path.Combine(Path.GetTempPath(), "game-lib-" + Guid.NewGuid().ToString("N"));

    // One save folder for the run; CacheMgr keeps the folder it first sees, so it is fixed here too.
    [ModuleInitializer]
    internal static void SaveDir()
    {
        Environment.SetEnvironmentVariable("GAME_SAVE_DIR", Root);
        // The result is dropped; only the call matters, so CacheMgr settles on Root before any
        // test reads or saves.
        CacheMgr.Read<object>("-");
    }

    /// <summary>
    /// Empty component used as the pooled type and as the host for coroutines.
    /// </summary>
    public sealed class Probe : MonoBehaviour { }
    /// <summary>
    /// Counts Creat calls, so the test can see that a data holder is made only once.
    /// </summary>
    sealed class Counted : LogicData { public static int Creats; public override void Creat() => Creats++; }
    /// <summary>
    /// Private constructor, which SingletonCreater accepts; Inits counts OnSingletonInit calls.
    /// </summary>
    sealed class Hidden : LORSAFEN.Singleton<Hidden> { public int Inits; Hidden() { } public override void OnSingletonInit() => Inits++; }
    /// <summary>
    /// Public constructor, which SingletonCreater rejects.
    /// </summary>
    sealed class Open : LORSAFEN.Singleton<Open> { public Open() { } }

    static string Logged(Action a)
    {
        // Console.Out is put back in finally, so a throwing action doesn't leave output captured.
        TextWriter old = Console.Out, w = new StringWriter();
        Console.SetOut(w);
        try { a(); } finally { Console.SetOut(old); }
        return w.ToString();
    }

    // Maps the code's server addresses to the local server while a runs.
    static string Mapped(LocalServer s, Action a)
    {
        // Appends ",mine" to any map already set and later removes just that part, so other
        // entries survive; with no map set, the value is ",mine" while a runs and "" afterwards.
        string mine = $"203.0.113.10=127.0.0.1:{s.Port}", map = Environment.GetEnvironmentVariable("GAME_HOST_MAP");
        Environment.SetEnvironmentVariable("GAME_HOST_MAP", map + "," + mine);
        try { return Logged(a); }
        finally { Environment.SetEnvironmentVariable("GAME_HOST_MAP", Environment.GetEnvironmentVariable("GAME_HOST_MAP").Replace("," + mine, "")); }
    }

    static void RunFrames(IEnumerator routine, Func<bool> done)
    {
        // A throwaway object hosts the coroutine; destroying it afterwards stops the routine if it
        // is still running.
        var go = new GameObject("I8Runner");
        go.AddComponent<Probe>().StartCoroutine(routine);
        // At most 2000 frames, with 2 ms of real time each so network answers can arrive; the loop
        // stops as soon as done is true.
        for (int i = 0; i < 2000 && !done(); i++) { EngineHost.Step(); Thread.Sleep(2); }
        UnityEngine.Object.Destroy(go);
    }

    // Sets one of DownLoadFile's internal events (its backing field) to d.
    static void Hook(string evt, Delegate d) => typeof(DownLoadFile).GetField(evt, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, d);

    [Fact]
    public void SavesRoundTripAndDropCorruptFiles()
    {
        string dir = Root + "/Cache/";
        var lv = new LevelCache { ChapterId = 2, LevelId = 7, Score = 3, GotCrown = true };
        CacheMgr.Save(new Dictionary<int, List<LevelCache>> { [2] = new List<LevelCache> { lv } }, "I8Level.txt");
        // The JSON text is written with a space after the colon.
        Assert.Contains("\"LevelId\": 7", File.ReadAllText(dir + "I8Level.txt"));
        LevelCache back = CacheMgr.Read<Dictionary<int, List<LevelCache>>>("I8Level.txt")[2].Single();
        Assert.Equal((2, 7, 3, true), (back.ChapterId, back.LevelId, back.Score, back.GotCrown));
        Assert.Null(CacheMgr.Read<PlayerDataCache>("I8Missing.txt"));
        File.WriteAllText(dir + "I8Bad.txt", "{not json");
        // Unparsable JSON reads as null, and the file is deleted.
        Assert.Null(CacheMgr.Read<PlayerDataCache>("I8Bad.txt"));
        Assert.False(File.Exists(dir + "I8Bad.txt"));

        var bin = new BinaryCache();
        bin.Save(new Dictionary<int, List<LevelCache>> { [2] = new List<LevelCache> { lv } }, dir + "I8Level.bin");
        int BinLevel() => ((Dictionary<int, List<LevelCache>>)bin.Read<Dictionary<int, List<LevelCache>>>(dir + "I8Level.bin"))[2][0].LevelId;
        Assert.Equal(7, BinLevel());
        // A MemoryStream can't be serialized; the save logs a failure and leaves the existing file
        // unchanged.
        Assert.Contains("保存失败", Logged(() => bin.Save(new MemoryStream(), dir + "I8Level.bin")));
        Assert.Equal(7, BinLevel()); // a failed save keeps the old one
        bin.Save(new System.Text.StringBuilder("x"), dir + "I8Other.bin");
        Assert.Throws<System.Runtime.Serialization.SerializationException>(() => bin.Read<LevelCache>(dir + "I8Other.bin")); // not a save's type
        // A folder that does not exist makes the save fail with a log, not an exception.
        Assert.Contains("保存失败", Logged(() => bin.Save(lv, dir + "none/x.bin")));
        Assert.Contains("存档文件不存在", Logged(() => Assert.Null(bin.Read<LevelCache>(dir + "none.bin"))));
        // PlayerPrefCache does not support Read.
        Assert.Throws<NotSupportedException>(() => new PlayerPrefCache().Read<LevelCache>("x"));
    }

    [Fact]
    public void ConsoleCenterRoutesBySegmentKeyAndOwner()
    {
        ConsoleCenter.Clear();
        var calls = new List<string>();
        object a = new object(), b = new object(), c = new object();
        // Clears calls before each send, so every result lists only the handlers run by that send.
        string[] Send(int key, params object[] args) { calls.Clear(); ConsoleCenter.SendMsg(key, args); return calls.ToArray(); }
        string log = Logged(() =>
        {
            ConsoleCenter.RigisterMsg(3005, a, x => calls.Add("old a"));
            ConsoleCenter.RigisterMsg(3005, b, x => calls.Add("b" + x.Length));
            ConsoleCenter.RigisterMsg(3005, null, x => calls.Add("no owner"));
            ConsoleCenter.RigisterMsg(3005, c, null);
            // Registering the same owner and key again logs a duplicate; the send below runs only
            // the newer handler for a, after b's.
            ConsoleCenter.RigisterMsg(3005, a, x => calls.Add("a" + string.Join(",", x)));
            ConsoleCenter.RigisterMsg(-5, b, x => calls.Add("b-5"));
            Assert.Equal(new[] { "b2", "a1,x" }, Send(3005, 1, "x"));
            // Negative keys are routed like any other.
            Assert.Equal(new[] { "b-5" }, Send(-5));
            ConsoleCenter.UnRigisterMsg(3005, a); // the owner-less entry comes first and is the one removed
            Assert.Equal(new[] { "b0", "a" }, Send(3005));
            ConsoleCenter.UnRigisterMsg(3005, a);
            Assert.Equal(new[] { "b0" }, Send(3005));
            ConsoleCenter.UnRigisterMsg(b);
            // After b's entries are removed, no key runs anything; keys 3001 and 6001 log their
            // own lines, checked below.
            Assert.Empty(Send(3005).Concat(Send(-5)).Concat(Send(3001)).Concat(Send(6001)));
            ConsoleCenter.Clear();
            // A send after Clear logs a line for -5 with the "[Log]" prefix.
            Send(-5);
        });
        // Counts the log line for entries that can't run, across all the 3005 sends.
        Assert.Equal(4, Regex.Matches(log, "消息类型3005所在对象已经被删除无法运行").Count);
        foreach (string s in new[] { "3005重复添加", "类型3001不存在", "6001所在字段", "\n[Log] -5所在字段" }) Assert.Contains(s, log);
    }

    [Fact]
    public void MonoPoolPrewarmsReusesAndDisposes()
    {
        int made = 0;
        var recycled = new List<Probe>();
        // Prewarming with 2 creates both objects at once and recycles them, so both counts are 2
        // before anything is allocated.
        var pool = new MonoObjectPool<Probe>(() => new GameObject("I8Pooled" + made++).AddComponent<Probe>(), p => { recycled.Add(p); p.gameObject.SetActive(false); }, 2);
        Assert.Equal((2, 2), (made, recycled.Count));
        Probe first = pool.Allocate();
        // The last object recycled is handed out first, and Allocate turns it back on.
        Assert.Same(recycled[1], first);
        Assert.True(first.gameObject.activeSelf);
        pool.Recycle(first);
        Assert.Same(first, pool.Allocate());
        Probe second = pool.Allocate(), third = pool.Allocate();
        // second takes the other prewarmed object and third has to be made, so made goes from 2 to
        // 3.
        Assert.Equal(3, made);
        pool.Recycle(third);
        pool.Dispose();
        // Destroy happens at the end of a frame, so one step is needed before the objects compare
        // null; second is destroyed too, though it was never recycled.
        EngineHost.Step();
        Assert.True(first == null && second == null && third == null);
    }

    [Fact]
    public void SingletonsAndDataHoldersAreMadeOnce()
    {
        Assert.Equal(1, SingletonCreater.CreateSingleton<Hidden>().Inits);
        Assert.Same(Hidden.Instance, Hidden.Instance);
        // A public constructor is refused with an exception.
        Assert.Contains("Non-Public Constructor() not found", Assert.Throws<Exception>(() => SingletonCreater.CreateSingleton<Open>()).Message);
        Assert.Same(LogicDataMgr.GetLogicData<Counted>(), LogicDataMgr.GetLogicData<Counted>());
        Assert.Equal(1, Counted.Creats);

        var global = new GlobalDataControl();
        global.InitTxtData();
        var got = new List<float>();
        // Row 1 of id 1016 is "1_11_17_6"; four values are needed, so 1, 11, 17 and 6 are appended
        // to got.
        Assert.True(global.GetFloatValueBySplit(1016, 1, '_', got, 4)); // "1_1_10_5|1_11_17_6|..."
        // Index 2 of "0|10|15|20" is "15", appended after the four above.
        Assert.True(global.GetFloatValueBySplit(1014, 2, ',', got)); // "0|10|15|20"
        // Each call has to return false for the whole expression to reach the next one, so all
        // three run: index past the end, a count of 3 for a four-value row, and an unknown id; got
        // stays as it was.
        string log = Logged(() => Assert.False(global.GetFloatValueBySplit(1016, 5, '_', got) || global.GetFloatValueBySplit(1016, 0, '_', got, 3)
            || global.GetFloatValueBySplit(999, 0, '_', got)));
        Assert.Equal(new float[] { 1, 11, 17, 6, 15 }, got);
        Assert.Equal(new[] { "1016数组索引index = 5", "1016数组索引index = 0", "999数组索引index = 0" }, Regex.Matches(log, @"\d+数组索引index = \d").Select(m => m.Value));
    }

    [Fact]
    public void SqliteConnectionIsCreatedOnceUnderTheSaveFolder()
    {
        SQLiteConnection db = SqliteLoder.Connection;
        Assert.Equal(Application.persistentDataPath + "/Database.db", db.DatabasePath);
        Assert.True(File.Exists(db.DatabasePath));
        // GameData holds a single row with Id 1.
        Assert.Equal("1/1", db.ExecuteScalar<string>("select count(*) || '/' || max(Id) from GameData"));
    }

    /// <summary>
    /// For the anchoredPosition setter this gives "RectTransform.set_anchoredPosition(Vector2)",
    /// used in failure messages and to pick the Vector2 members.
    /// </summary>
    static string Key(MethodBase m) => m.DeclaringType.Name + "." + m.Name + "(" + string.Join(",", m.GetParameters().Select(p => p.ParameterType.Name)) + ")";

    [Fact]
    public void EveryBindingDoesWhatTheDirectCallDoes()
    {
        // One pass with the Vector2 value-type binder registered and one without.
        foreach (bool binder in new[] { true, false })
        {
            var app = new AppDomain();
            if (binder) app.RegisterValueTypeBinder(typeof(Vector2), new ValueTypeBinder<Vector2>());
            // Calls the generated Initialize by reflection, which registers the bindings in app.
            typeof(SqliteLoder).Assembly.GetType("ILRuntime.Runtime.Generated.CLRBindings").GetMethod("Initialize").Invoke(null, new object[] { app });
            // Runs the redirection registered for m the way the interpreter would, with self as
            // the instance.
            object C(MethodBase m, object self, params object[] a) => ILIntepreter.CallRedirection(app, m, self, a);
            var go = new GameObject("I8Bound", typeof(RectTransform));
            var rt = (RectTransform)go.transform;
            rt.anchoredPosition = new Vector2(7, 8);
            var tex = new Texture2D(8, 4);
            var rect = new Rect(0, 0, 8, 4);
            Sprite sp = Sprite.Create(tex, rect, new Vector2(0.5f, 0.25f));
            Image img = go.AddComponent<Image>();
            Button btn = go.AddComponent<Button>();
            Scrollbar bar = go.AddComponent<Scrollbar>();
            Slider sl = go.AddComponent<Slider>();
            Transform kid = new GameObject("Kid").transform;
            object got = null;
            bar.onValueChanged.AddListener(v => got = v);
            // The slider stores the negated value, so its event can't be mistaken for the
            // scrollbar's.
            sl.onValueChanged.AddListener(v => got = -v);
            MethodBase P(Type t, string name, bool set = false) => set ? t.GetProperty(name).SetMethod : t.GetProperty(name).GetMethod;
            var checks = new Dictionary<MethodBase, Func<MethodBase, (object, object)>>
            {
                // Each check maps a bound member to a pair: the result of the direct call, then
                // the result through the binding.
                [P(typeof(SqliteLoder), "Connection")] = m => (SqliteLoder.Connection, C(m, null)),
                [typeof(Action<ILTypeInstance>).GetMethod("Invoke")] = m => { var i = new ILTypeInstance(); C(m, new Action<ILTypeInstance>(x => got = x), i); return (i, got); },
                [typeof(Action<object>).GetMethod("Invoke")] = m => { Assert.Throws<NullReferenceException>(() => C(m, null, "s")); C(m, new Action<object>(x => got = x), "s"); return ("s", got); },
                [typeof(Action<int, int>).GetMethod("Invoke")] = m => { C(m, new Action<int, int>((x, y) => got = (x, y)), 3, 4); return ((3, 4), got); },
                [((Func<Type, object[], object>)Activator.CreateInstance).Method] = m => (rect, C(m, null, typeof(Rect), new object[] { 0f, 0f, 8f, 4f })),
                [((Func<ILTypeInstance>)Activator.CreateInstance<ILTypeInstance>).Method] = m => (typeof(ILTypeInstance), C(m, null).GetType()),
                [((Func<Type, object>)Activator.CreateInstance).Method] = m => (typeof(List<int>), C(m, null, typeof(List<int>)).GetType()),
                [((Func<object[]>)Array.Empty<object>).Method] = m => (Array.Empty<object>(), C(m, null)),
                [typeof(Rect).GetConstructor(new[] { typeof(float), typeof(float), typeof(float), typeof(float) })] = m => (rect, C(m, null, 0f, 0f, 8f, 4f)),
                [P(typeof(RectTransform), "anchoredPosition")] = m => (new Vector2(7, 8), C(m, rt)),
                [P(typeof(RectTransform), "anchoredPosition", true)] = m => { C(m, rt, new Vector2(5, 6)); return (new Vector2(5, 6), rt.anchoredPosition); },
                [((Func<Texture2D, Rect, Vector2, Sprite>)Sprite.Create).Method] = m => { var s = (Sprite)C(m, null, tex, rect, new Vector2(0.5f, 0.25f)); return ((tex, rect, sp.pivot), (s.texture, s.rect, s.pivot)); },
                [P(typeof(Texture), "width")] = m => (8, C(m, tex)),
                [P(typeof(Texture), "height")] = m => (4, C(m, tex)),
                [typeof(Texture2D).GetConstructor(new[] { typeof(int), typeof(int) })] = m => { var t = (Texture2D)C(m, null, 3, 5); return ((3, 5), (t.width, t.height)); },
                [((Action<Transform, bool>)kid.SetParent).Method] = m => { C(m, kid, rt, false); return (rt, kid.parent); },
                [((Func<string, Transform>)kid.Find).Method] = m => (kid, C(m, rt, "Kid")),
                [P(typeof(Button), "onClick")] = m => (btn.onClick, C(m, btn)),
                [P(typeof(Graphic), "rectTransform")] = m => (rt, C(m, img)),
                [P(typeof(Image), "sprite", true)] = m => { C(m, img, sp); return (sp, img.sprite); },
                [P(typeof(Scrollbar), "onValueChanged")] = m => (bar.onValueChanged, C(m, bar)),
                [P(typeof(Scrollbar), "value", true)] = m => { C(m, bar, 0.25f); return ((0.25f, (object)0.25f), (bar.value, got)); },
                [P(typeof(Slider), "onValueChanged")] = m => (sl.onValueChanged, C(m, sl)),
                [P(typeof(Slider), "value", true)] = m => { C(m, sl, 0.5f); return ((0.5f, (object)-0.5f), (sl.value, got)); },
            };
            // Only the Vector2 bindings read the binder: the pass without it checks just those.
            foreach (var (m, check) in checks)
                if (binder || Key(m).Contains("Vector2") || m is MethodInfo i && i.ReturnType == typeof(Vector2))
                {
                    var (want, had) = check(m);
                    // Equals on the tuples compares item by item, so one differing field fails
                    // with the member's key.
                    Assert.True(Equals(want, had), Key(m) + ": " + want + " != " + had);
                }
            // Each pass creates its own objects, so both are destroyed before the next pass.
            UnityEngine.Object.Destroy(go);
            UnityEngine.Object.Destroy(kid.gameObject);
        }
    }

    [Fact]
    public void VersionInfoComesFromStreamingAssetsAndTheServer()
    {
        // Local version: ver 1 and ad "0", read without any request.
        LocalVersionDll.Got();
        VersionDll v = LocalVersionDll.localVersionDll;
        Assert.Equal((1f, "http://203.0.113.10/HotFixAssetBandle/", "0"), (v.ver, v.http, v.ad));
        using var server = new LocalServer();
        server.Files["/"] = System.Text.Encoding.UTF8.GetBytes("{\"ver\":1.2,\"http\":\"http://203.0.113.10/HotFixAssetBandle/\",\"ad\":\"1\"}");
        // One GET of the root, giving ver 1.2 and ad "1".
        Mapped(server, ServerVersionDll.Got);
        Assert.Equal((1.2f, "1"), (ServerVersionDll.serverVersionDll.ver, ServerVersionDll.serverVersionDll.ad));
        Assert.Equal(new[] { "GET /" }, server.Requests);
    }

    [Fact]
    public void DownloadsFillNewFoldersResumeByRangeKeepWholeFilesAndLogMissingOnes()
    {
        const string url = "http://203.0.113.10/HotFixAssetBandle/hotfix.dll";
        // The added i/256 term shifts the pattern each 256 bytes, so data written at a wrong
        // offset won't match.
        byte[] body = Enumerable.Range(0, 50000).Select(i => (byte)(i * 7 + i / 256)).ToArray();
        using var server = new LocalServer();
        server.Files["/HotFixAssetBandle/hotfix.dll"] = body;
        // file starts with the first 10000 bytes, to be resumed; fresh sits in a folder that does
        // not exist yet.
        string file = Path.Combine(Application.persistentDataPath, "I8Down", "hotfix.dll"), other = file + ".u";
        string fresh = Path.Combine(Application.persistentDataPath, "I8New", "hotfix.dll");
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllBytes(file, body.Take(10000).ToArray());
        var progress = new List<string>();
        int done = 0;
        // done counts completes by 1 and the hooked unzip event by 100, so its value shows which
        // events fired: 103 after the failing download means three completes plus one unzip event.
        Hook("OnDownloadProgressEvent", (Action<string>)progress.Add);
        Hook("OnDownloadCompleteEvent", (Action)(() => done++));
        Hook("OnUnZipCompletedEvent", (Action)(() => done += 100));
        try
        {
            // New file: a HEAD, then a GET from byte 0, and the log shows the server's ETag as the
            // hash.
            string log = Mapped(server, () => RunFrames(DownLoadFile.DownLoad(url, fresh), () => done == 1));
            Assert.Equal(body, File.ReadAllBytes(fresh));
            Assert.Contains("云端资源hash:" + LocalServer.ETag(body), log);
            // Resume: the GET asks from byte 10000.
            Mapped(server, () => RunFrames(DownLoadFile.DownLoad(url, file), () => done == 2));
            Assert.Equal(body, File.ReadAllBytes(file));
            Assert.Equal(5, progress.Count);
            // 50000 bytes show as 0.05M; the decimal mark may be '.' or ',' depending on culture.
            Assert.Matches(@"已下载 0[.,]05M / 0[.,]05M", progress[4]);
            // Already whole: only a HEAD is sent, and no progress is reported.
            Mapped(server, () => RunFrames(DownLoadFile.DownLoad(url, file), () => done == 3));
            Assert.Equal(5, progress.Count);
            // Opening the file proves no handle to it is left open.
            File.Open(file, FileMode.Open).Dispose(); // released
            // The 404 is logged as a network error without an exception and raises the event
            // hooked to OnUnZipCompletedEvent.
            log = Mapped(server, () => RunFrames(DownLoadFile.DownLoad(url + ".gone", file + ".gone"), () => done == 103));
            Assert.Contains("网络错误", log);
            Assert.DoesNotContain("Exception", log);

            // DownLoadUnity sends a single GET, with no HEAD and no range.
            Mapped(server, () => RunFrames(DownLoadFile.DownLoadUnity(url, other), () => done == 104));
            Assert.Equal(body, File.ReadAllBytes(other));
            File.WriteAllBytes(other, new byte[] { 1, 2, 3 });
            // An existing file is kept as it is, with no request at all, even though it differs
            // from the server's file.
            Mapped(server, () => RunFrames(DownLoadFile.DownLoadUnity(url, other), () => done == 105));
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(other));
            Mapped(server, () => RunFrames(DownLoadFile.DownLoadUnity(url + ".gone", other + ".gone"), () => done == 205));
            // A failed download leaves no file behind.
            Assert.False(File.Exists(other + ".gone"));
            File.WriteAllBytes(file, body.Take(10000).ToArray());
            // A partial file and a 200 with the whole body: the result equals the body, so the
            // file is rewritten from the start, not appended to.
            server.IgnoreRange = true; // answers 200 with the whole file
            Mapped(server, () => RunFrames(DownLoadFile.DownLoad(url, file), () => done == 206));
            Assert.Equal(body, File.ReadAllBytes(file));
            string h = "HEAD /HotFixAssetBandle/hotfix.dll", g = "GET /HotFixAssetBandle/hotfix.dll";
            // The requests of every step above, in order; the two DownLoadUnity entries come after
            // the HEAD for ".gone".
            Assert.Equal(new[] { h, g + " bytes=0-", h, g + " bytes=10000-", h, h + ".gone", g, g + ".gone", h, g + " bytes=10000-" }, server.Requests);
        }
        finally { Hook("OnDownloadProgressEvent", null); Hook("OnDownloadCompleteEvent", null); Hook("OnUnZipCompletedEvent", null); }
    }
}
