/*
 * Plays one looping background clip and a set of sound effects, each effect name getting its own
 * AudioSource. Clips are loaded synchronously through a QFramework ResLoader, using the name
 * appended to an empty base path. The static Const flags B_IsBgSound and B_IsEffectSound hold the
 * on/off state. When a background clip is set, the background flag decides whether it plays or
 * stops. When an effect is requested, the effect flag decides whether its source plays. Awake must
 * run before any public call, because it creates the loader and the background source; Start then
 * applies the default background volume.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class AudioSoundManager : MonoBehaviour
{
    QFramework.ResLoader loader;

    AudioSource AudioS_Bg;


    string str_AudioBasePath = "";

    /// <summary>
    /// Keyed by clip name. Each name gets an AudioSource added to the Sound_Effect object on its
    /// first play, and later plays reuse that source. Replaying a name therefore restarts it rather
    /// than layering a second copy.
    /// </summary>
    Dictionary<string, AudioSource> Dic_EffectClip = new Dictionary<string, AudioSource>();

    GameObject obj_AudioEffect;


    void Awake()
    {
        loader = QFramework.ResLoader.Allocate();

        // Needs a child named Sound_Bg, because transform.Find returns null otherwise and reading
        // .gameObject then throws.
        AudioS_Bg = transform.Find("Sound_Bg").gameObject.AddComponent<AudioSource>();

        obj_AudioEffect = transform.Find("Sound_Effect").gameObject;
    }

    void Start()
    {
        FnSetBgVolume(Const.Flt_BgSoundDefaultVolume);
    }

    AudioClip FnLoadAudioClip(string name)
    {
        return loader.LoadSync<AudioClip>(str_AudioBasePath + name);
    }

    #region 背景声音

    /// <summary>
    /// Pause keeps the playback position, so switching on again resumes the same clip. The flag is
    /// stored so that later FnPlayBg calls follow it.
    /// </summary>
    public void FnSetBgOnOff(bool On)
    {
        if (On)
        {
            AudioS_Bg.Play();
            Const.B_IsBgSound = true;
        }
        else
        {
            AudioS_Bg.Pause();

            Const.B_IsBgSound = false;
        }
    }


    /// <summary>
    /// 播放背景声音
    /// </summary>
    /// <param name="name"></param>
    public void FnPlayBg(string name)
    {
        AudioS_Bg.clip = FnLoadAudioClip(name);
        AudioS_Bg.loop = true;

        // With background sound off, the clip is still assigned, so a later FnSetBgOnOff(true) has
        // something to play.
        if (Const.B_IsBgSound)
        {
            AudioS_Bg.Play();
        }
        else
        {
            AudioS_Bg.Stop();
        }
    }

    /// <summary>
    /// 设置声音大小
    /// </summary>
    public void FnSetBgVolume(float value, bool doTween = false)
    {
        if (doTween)
        {
            // Fades to the target over one second instead of jumping.
            AudioS_Bg.DOFade(value, 1f);
        }
        else
        {
            // Stops any running DOFade first; otherwise that tween would keep overwriting the
            // volume set on the next line.
            AudioS_Bg.DOKill();

            AudioS_Bg.volume = value;
        }
    }
    #endregion

    #region 特效声音

    /// <summary>
    /// 托管给managet
    /// </summary>
    /// <param name="On"></param>
    public void FnSetEffectOnOff(bool On)
    {

        // Turning effects on or off only changes the volume of sources that already exist. Sources
        // created later are held back by the flag check in FnPlayEffect.
        if (On)
        {
            Const.B_IsEffectSound = true;
            FnInitAllEffectVo();
        }
        else
        {
            Const.B_IsEffectSound = false;
            FnCloseAllEffectVo();
        }
    }

    /// <summary>
    /// 可选播放特效声音
    /// </summary>
    /// <param name="name"></param>
    /// <param name="loop"></param>
    public void FnPlayEffect(string name, bool loop = false)
    {

        AudioClip clip = FnLoadAudioClip(name);

        AudioSource source = null;

        if (Dic_EffectClip.ContainsKey(name))
        {
            source = Dic_EffectClip[name];
        }
        else
        {
            // A new source starts at the default effect volume, because FnSetEffectVolume only
            // changes entries that already exist.
            source = obj_AudioEffect.AddComponent<AudioSource>();

            source.volume = Const.Flt_EffectSoundDefaultVolume;

            Dic_EffectClip.Add(name, source);
        }


        source.clip = clip;

        // The clip is assigned before this check, so with effects off the source is prepared but
        // never started.
        if (Const.B_IsEffectSound == false) return;


        source.Play();

        if (loop)
        {
            source.loop = true;
        }
        else
        {
            source.loop = false;
        }
    }

    /// <summary>
    /// 停止所有的特效
    /// </summary>
    public void FnStopAllEffect()
    {
        foreach (KeyValuePair<string, AudioSource> item in Dic_EffectClip)
        {
            item.Value.Stop();
        }
    }

    /// <summary>
    /// 停止当前播放的声音
    /// </summary>
    /// <param name="name"></param>
    public void FnStopEffect(string name)
    {
        if (Dic_EffectClip.ContainsKey(name))
        {
            Dic_EffectClip[name].Stop();
        }
    }

    /// <summary>
    /// 关闭特效
    /// </summary>
    public void FnCloseAllEffectVo()
    {
        // Sets the volume to zero rather than stopping, so looping effects keep running silently
        // and come back when FnInitAllEffectVo restores the default volume.
        foreach (KeyValuePair<string, AudioSource> item in Dic_EffectClip)
        {
            item.Value.volume = 0;
        }
    }

    public void FnInitAllEffectVo()
    {
        foreach (KeyValuePair<string, AudioSource> item in Dic_EffectClip)
        {
            item.Value.volume = Const.Flt_EffectSoundDefaultVolume;
        }
    }

    /// <summary>
    /// 设置特效声音大小
    /// </summary>
    /// <param name="value"></param>
    public void FnSetEffectVolume(float value, bool tween = false)
    {
        // Only sources already in the dictionary are changed; effects played for the first time
        // afterwards use the default volume.
        foreach (KeyValuePair<string, AudioSource> item in Dic_EffectClip)
        {
            if (!tween)
            {
                item.Value.DOKill();

                item.Value.volume = value;
            }
            else
            {
                item.Value.DOFade(value, 1f);
            }

        }
    }
    #endregion
}
