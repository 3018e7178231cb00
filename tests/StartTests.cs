/*
 * Starts the game with no saves and checks the first screen: the main menu with its version, the
 * terms toggle off, a clickable start, and the StartGame event logged and saved.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void StartShowsMainMenuAndSendsStartGame()
    {
        var host = new HostRun();
        string first = host.Run("screen");
        Assert.Contains("panels: UISpellMain, UITips", first);
        Assert.Matches(@"text Txt_Version: V\.\d", first);
        Assert.Contains("toggle Toggle: off", first);
        Assert.Matches(@"clickable: .*Btn_Start", first);
        Assert.Contains("[Umeng] Event StartGame", first);
        Assert.Contains("StartGame", host.Save("PlayerData.txt"));
    }
}
