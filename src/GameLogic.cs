using System.Collections.Generic;
using QFramework;
using QFramework.SpellGame;
using UnityEngine;

/// <summary>
/// The start class. Awake builds what the scene holds (data tables, audio, ads, platform setting,
/// hot-fix domain, tips panel), fetches the game box's list, then creates the game modules; Update
/// and OnApplicationPause are forwarded to them.
/// </summary>
public class GameLogic : MonoBehaviour
{
    public static GameLogic Instance { get; private set; }

    public DataControlMgr Cls_DataControlMgr;
    public AudioSoundManager Cls_AudioManager;
    public PlatformSetting Cls_PlatformSetting;
    public AdvertisingMgr Cls_Advertising;
    /// <summary>
    /// 热更域, with the generated CLR bindings registered.
    /// </summary>
    public ILRuntime.Runtime.Enviorment.AppDomain Cls_AppDomain;

    List<ModuleBase> list_Module = new List<ModuleBase>();

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);

        Cls_DataControlMgr = new DataControlMgr();
        Cls_DataControlMgr.FnInitAllDataControl();

        // AudioSoundManager finds its two children in its Awake, which runs inside AddComponent.
        GameObject tAudioGo = new GameObject("AudioSoundManager");
        tAudioGo.transform.SetParent(transform, false);
        new GameObject("Sound_Bg").transform.SetParent(tAudioGo.transform, false);
        new GameObject("Sound_Effect").transform.SetParent(tAudioGo.transform, false);
        Cls_AudioManager = tAudioGo.AddComponent<AudioSoundManager>();

        Cls_PlatformSetting = new PlatformSetting("SpellGame", 1, 1, "SpellRewardAd", "SpellFullAd", "SpellBannerAd");
        Cls_Advertising = new AdvertisingMgr();

        Cls_AppDomain = new ILRuntime.Runtime.Enviorment.AppDomain();
        ILRuntime.Runtime.Generated.CLRBindings.Initialize(Cls_AppDomain);

        new GameObject("UmengAndroidLifeCycleCallBack").AddComponent<UmengAndroidLifeCycleCallBack>();

        UIMgr.OpenPanel<UITips>(UILevel.Forward);

        // Once a start, from the admin backend (DownLoadFile's indieAdmin base): a JSON list of
        // "name|icon|url"; null when the fetch fails.
        Const.list_postAppInfo = SerializeHelper.LoadJson<List<string>>("http://203.0.113.11/indieAdmin/GameBoxApps.json");

        FnAddModule(new SpellGameModule());
    }

    void FnAddModule(ModuleBase module)
    {
        list_Module.Add(module);
        module.Creat();
    }

    void Update()
    {
        for (int i = 0; i < list_Module.Count; i++)
        {
            list_Module[i].Update();
        }
    }

    void OnApplicationPause(bool pause)
    {
        for (int i = 0; i < list_Module.Count; i++)
        {
            list_Module[i].OnApplicationPause(pause);
        }
    }
}
