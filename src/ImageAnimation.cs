/*
 * Plays a sprite-frame animation on a UI Image. Update adds up deltaTime and, every flt_speed
 * seconds, advances curFrame through Play(int). Play(int) shows that sprite at native size, then
 * at the end either wraps to 0 or stops and, if isVanish is set, deactivates the object. isOnAwake
 * controls both the first Play in Start and whether Update advances frames.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 特效动画
/// </summary>
public class ImageAnimation : MonoBehaviour
{
    public float flt_speed = 0.05f;
    public bool isLoop = true;
    public bool isOnAwake = true;
    public bool isVanish = false; //播放一次后自动消失
    public bool isShowEnable = false; //脚本启用时自动播放一次
    public bool isSort = true; //是否排序

    public List<Sprite> lSprites;
    private GameObject Parent;
    private Image shower;

    public int FrameCount
    {
        get { return lSprites.Count; }
    }

    public float showerWidth
    {
        get
        {
            if (shower == null) return 0;
            return shower.rectTransform.rect.width;
        }
    }

    public float showerHeight
    {
        get
        {
            if (shower == null) return 0;
            return shower.rectTransform.rect.height;
        }
    }

    /// <summary>
    /// 如些_1_1，排序，按最后的序号来；如果是数字, 按数字大小来
    /// </summary>
    public void Sort()
    {
        if (lSprites.Count < 1) return;
        lSprites.Sort(delegate(Sprite x, Sprite y)
        {
            // Sorts by the integer after the first underscore. For example, "fx_12" sorts as 12
            // and "a_1_3" as 1. A name with no underscore, or a non-numeric second part, makes the
            // sort throw.
            int xIndex = int.Parse(x.name.Split('_')[1]);
            int yIndex = int.Parse(y.name.Split('_')[1]);
            if (xIndex != yIndex)
                return xIndex.CompareTo(yIndex);
            else
                return 0;
        }); //使用lamda表达式，排序的另一种表示方法
    }

    void Awake()
    {
        shower = GetComponent<Image>();
        if (isSort) Sort();
    }

    void Start()
    {
        if (isOnAwake) Play(curFrame);
    }

    void OnEnable()
    {
        // Each time the object is enabled, the animation starts again from the first frame.
        curFrame = 0;
        if (isShowEnable) Play(curFrame);
    }

    public void Play(List<Sprite> sps)
    {
        lSprites = sps;
        curFrame = 0;
        Play(curFrame);
        // Setting this makes Update advance the newly given frames.
        isOnAwake = true;
    }

    public void Play(int iFrame)
    {
        if (!shower.enabled)
        {
            shower.enabled = true;
        }
        // With 3 sprites, frame 3 becomes 0 when looping. Otherwise Play returns and the last
        // sprite stays visible; Update keeps incrementing curFrame, so every later call also ends
        // here.
        if (iFrame >= FrameCount)
        {
            if (isLoop)
            {
                iFrame = 0;
            }
            else
            {
                if (isVanish)
                {
                    if (Parent == null)
                        Parent = this.gameObject;
                    Parent.SetActive(false);
                }
                return;
            }
        }
        shower.sprite = lSprites[iFrame];
        curFrame = iFrame;
        shower.SetNativeSize();
    }

    private int curFrame = 0;
    float fDelta = 0f;

    void Update()
    {
        if (!isOnAwake) return;
        fDelta += Time.deltaTime;
        // The timer resets to 0 instead of subtracting flt_speed, so leftover time is dropped and
        // each frame lasts a whole number of rendered frames.
        if (fDelta > flt_speed)
        {
            fDelta = 0;
            curFrame += 1;
            Play(curFrame);
        }
    }
}
