using System;
using System.Diagnostics;
using System.IO;

// Runs the start (host/) in a child process with a script of commands and its own save folder.
public sealed class HostRun
{
    public string SaveDir { get; } = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
    public string Output { get; private set; }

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
        p.StandardInput.Write(script + "\n");
        p.StandardInput.Close();
        var err = p.StandardError.ReadToEndAsync();
        Output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        Output += err.Result;
        return Output;
    }

    public string Save(string name) => File.ReadAllText(Path.Combine(SaveDir, "Cache", name));

    public void WriteSave(string name, string json)
    {
        Directory.CreateDirectory(Path.Combine(SaveDir, "Cache"));
        File.WriteAllText(Path.Combine(SaveDir, "Cache", name), json);
    }
}
