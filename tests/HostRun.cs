using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;

// Runs the start (host/) in a child process with a script of commands and its own save folder.
// A script line "away" waits until the start has done the lines before it, then runs Away
// (time away from the game, e.g. a save rewritten as if the clock had moved on).
public sealed class HostRun
{
    public string SaveDir { get; } = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
    public string Output { get; private set; }
    public Action Away;

    public string Run(string script, string scene = "game", params (string, string)[] env)
    {
        var psi = new ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, "Host.dll")}\" {scene}")
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
            WorkingDirectory = AppContext.BaseDirectory,
        };
        psi.Environment["GAME_SAVE_DIR"] = SaveDir;
        foreach (var (k, v) in env) psi.Environment[k] = v;
        using var p = Process.Start(psi);
        var output = new StringBuilder();
        p.OutputDataReceived += (_, e) => { if (e.Data != null) lock (output) output.Append(e.Data).Append('\n'); };
        p.BeginOutputReadLine();
        var err = p.StandardError.ReadToEndAsync();
        int screens = 0;
        foreach (string line in script.Split('\n'))
        {
            if (line.StartsWith("screen")) screens++;
            if (line.Trim() != "away") { p.StandardInput.WriteLine(line); continue; }
            p.StandardInput.WriteLine("screen");
            p.StandardInput.Flush();
            screens++;
            while (Ends(output) <= screens) Thread.Sleep(20);
            Away();
        }
        p.StandardInput.Close();
        p.WaitForExit();
        Output = output + err.Result;
        return Output;
    }

    public string[] Screens(string script) => Run(script).Split("== screen ==");

    static int Ends(StringBuilder output)
    {
        lock (output) return output.ToString().Split("== end ==").Length;
    }

    public string Save(string name) => File.ReadAllText(Path.Combine(SaveDir, "Cache", name));

    public void WriteSave(string name, string json)
    {
        Directory.CreateDirectory(Path.Combine(SaveDir, "Cache"));
        File.WriteAllText(Path.Combine(SaveDir, "Cache", name), json);
    }
}
