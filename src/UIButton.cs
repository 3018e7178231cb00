/*
 * Gives press feedback on a UI object. Start subscribes OnDown, OnUp and onClick to
 * TouchEventTrigger, and pointer exit also counts as release. OnDown shrinks the object and, for
 * type 4, greys the Image tint; OnUp tweens back to the base scale and restores the tint; onClick
 * plays a key sound through GameLogic's audio manager. isDown ties each release to a press, so an
 * exit after release does nothing. Start forces Anim_type to 4 and time to 0.1, whatever the
 * Inspector values are.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIButton : MonoBehaviour
{
    public float suoxiao = 0.95f;
    public float time = 0.3f;
    public bool b_isShowTips;

    public int Anim_type = 4;

    /// <summary>
    /// 直接走管理器
    /// </summary>
    public bool isPlayClickSound = true;
    /// <summary>
    /// 点击音效类型
    /// </summary>
    public string BtnClickSound = "ui_click";

    public bool b_isCloseBtnEffect = false;

    /// <summary>
    /// 初始化的界面的比例
    /// </summary>
    Vector3 v3_initS;

    /// <summary>
    /// 是否使用普通回弹形变
    /// </summary>
    public bool b_isJL = false;
    /// <summary>
    /// 动画曲线
    /// </summary>
    public AnimationCurve ac;

    /// <summary>
    /// 是否按下
    /// </summary>
    public bool isDown = false;
    /// <summary>
    /// 自身图片图片
    /// </summary>
    public Image ui_Btn;

    void Start()
    {
        // Overwrites the serialized values, so the type 4 branches run: a scale of 0.9 plus a grey
        // tint.
        Anim_type = 4;
        time = 0.1f;

        if (Anim_type == 1)//放大形变回弹
        {
            suoxiao = 0.95f;
            ac = MyTools.GetButtonAnimCurve();
        }
        else if (Anim_type == 2)//缩小
        {
            suoxiao = 1.05f;
        }
        else if (Anim_type == 3)//放大形变回弹 反方向
        {
            suoxiao = 1.05f;
            ac = MyTools.GetButtonAnimCurve();
        }
        else if (Anim_type == 4)//缩小
        {
            suoxiao = 0.9f;
        }

        TouchEventTrigger.Get(this.gameObject).onDown += OnDown;
        TouchEventTrigger.Get(this.gameObject).onUp += OnUp;
        // Leaving the button counts as release, so dragging off restores the scale and tint.
        TouchEventTrigger.Get(this.gameObject).onExit += OnUp;
        TouchEventTrigger.Get(this.gameObject).onClick += onClick;
       
        // The base scale is the object's current localScale when b_isJL is set, and Vector3.one
        // otherwise.
        if (b_isJL)
        {
            v3_initS = this.transform.localScale;
        }
        else
        {
            v3_initS = Vector3.one;
        }


        ui_Btn = this.gameObject.GetComponent<Image>();
    }

    public void onClick(GameObject obj)
    {
       
        // Plays the fixed Effect_KeySound clip through the manager's per-name effect cache, so
        // rapid clicks restart a single source.
        if (isPlayClickSound && GameLogic.Instance.Cls_AudioManager != null)
        {
            GameLogic.Instance.Cls_AudioManager.FnPlayEffect("Effect_KeySound");
        }

    }

    public void OnDown(GameObject obj)
    {
        if (b_isCloseBtnEffect) return;

        isDown = true;
        if (Anim_type == 2)//缩小
        {
            // With time 0.1, the shrink takes 0.05 s and the method returns before the tint and
            // full-length scale steps.
            obj.transform.DOScale(v3_initS * suoxiao, time * 0.5f);
            return;
        }
        else if (Anim_type == 4)//缩小
        {
            if (ui_Btn != null)
            {
                // Darkens RGB to 0.8 and keeps the current alpha.
                ui_Btn.DOColor(new Color(0.8f, 0.8f, 0.8f, ui_Btn.color.a), time);
            }
            
        }

        // For type 4 this scales to 0.9 × v3_initS over 0.1 s.
        obj.transform.DOScale(v3_initS * suoxiao, time);
    }

    public void OnUp(GameObject obj)
    {
        if (b_isCloseBtnEffect) return;

        // Ignores a release or exit with no press before it, so the restore tween does not run
        // twice.
        if (!isDown) return;
        isDown = false;
        // Stored for UpBigAnim and UpBackAnim, which can be used only after at least one OnUp has
        // set it.
        up_obj = obj;
        if (Anim_type == 3 || Anim_type == 1)//放大形变回弹
        {
            obj.transform.DOScale(v3_initS, time * 1.5f).SetEase(ac);
        }
        else
        {
            if (Anim_type == 4 && ui_Btn != null)
            {
                // Restores a white tint over 0.15 s, with alpha unchanged.
                ui_Btn.DOColor(new Color(1f, 1f, 1f, ui_Btn.color.a), time * 1.5f);
            }

            obj.transform.DOScale(v3_initS, time * 1.5f).SetEase(Ease.Linear);
        }
    }
    GameObject up_obj;
    public void UpBigAnim()
    {
        // Grows to 1.05 × base scale, then UpBackAnim returns it to the base scale, each step
        // taking time seconds.
        up_obj.transform.DOScale(v3_initS * 1.05f, time).OnComplete(UpBackAnim);
    }
    public void UpBackAnim()
    {
        up_obj.transform.DOScale(v3_initS, time);
    }

    public void AddTrigger()
    {
    }
    public void RestTrigger()
    {
    }
}
