using Xunit;

public class StartTests
{
    [Fact]
    public void StartShowsMainMenuAndSendsStartGameOncePerSave()
    {
        var host = new HostRun();
        string first = host.Run("screen");
        Assert.Contains("panels: UISpellMain, UITips", first);
        Assert.Matches(@"text Txt_Version: V\.\d", first);
        Assert.Contains("toggle Toggle: off", first);
        Assert.Matches(@"clickable: .*Btn_Start", first);
        Assert.Contains("[Umeng] Event StartGame", first);
        Assert.Contains("StartGame", host.Save("PlayerData.txt"));

        string second = host.Run("screen");
        Assert.Contains("panels: UISpellMain", second);
        Assert.DoesNotContain("[Umeng] Event StartGame", second);
    }
}
