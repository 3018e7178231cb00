/*
 * Survives scene loads and turns Unity's pause, resume and quit notifications into the matching
 * Umeng.Analytics calls.
 */
using UnityEngine;

// 与友盟SDK集成的Android安卓原生方法相对应，用来进行游戏玩家的使用时长计算
public class UmengAndroidLifeCycleCallBack : MonoBehaviour
{
    private void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);


    }

    /// <summary>
    /// Unity passes true when the app goes to the background and false when it comes back.
    /// </summary>
    void OnApplicationPause(bool isPause)
    {
        if (isPause)
        {
            Umeng.Analytics.onPause();
        }
        else
        {
            Umeng.Analytics.onResume();
        }

    }


    private void OnApplicationQuit()
    {
        Umeng.Analytics.onKillProcess();
    }

}
