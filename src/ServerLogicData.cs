/*
 * Loads the server settings cache on creation. When nothing is saved, it falls back to defaults
 * taken from global config.
 */
using LORSAFEN.Extension;

public class ServerLogicData :LogicData
{
    public ServerCache ServerCch;

    public override void Creat()
    {
        GlobalDataControl gControl = GameLogic.Instance.Cls_DataControlMgr.FnGetDataControl<GlobalDataControl>();
        ServerCch = CacheMgr.Read<ServerCache>(GameConst.ServerCacheTxt);
        if (ServerCch == null)
        {
            ServerCch = new ServerCache();
            ServerCch.AdPlatform = gControl.GetValueById((int) GlobalDataType.CurrentAdType).TryToIntOrZero();
            ServerCch.AdType = gControl.GetValueById((int)GlobalDataType.CurrentAdSubtype).TryToIntOrZero();
            ServerCch.IsShowGameBox = false;
            // Example: post platform id 3 gives version 1.1.0.3. The default cache is not written
            // back here.
            ServerCch.Version = "1.1.0." + GameLogic.Instance.Cls_PlatformSetting.Int_PostPlatformId;
        }
    }
}

public class ServerCache
{
    public int AdType;
    public int AdPlatform;
    public string Version;
    public bool IsShowGameBox;
}
