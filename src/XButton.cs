/*
 * Extends the UI Button with press feedback: a key sound on every press, then DOTween scale and
 * colour tweens that shrink or dim the button on press and restore it on release. Start fixes the
 * animation type and duration and picks the press scale; the isDown flag pairs each release
 * animation with a press animation.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class XButton : Button
{
    public float suoxiao = 0.95F;
    public float time = 0.3f;
    public bool isPlayClickSound = true;
    public string BtnClickSound = "ui_click";
    public int Anim_type =4;

    public bool b_isShowTips;
    public bool b_isCloseBtnEffect = false;

    private Vector3 v3_initS;
    public bool b_isJL = false;

    public AnimationCurve ac;

    protected override void Start()
    {
        // These override any inspector values, so the press scales to 0.9 in 0.1 seconds and the
        // release restores in 0.15 seconds.
        Anim_type = 4;
        time = 0.1f;

        //根据btn类型自动调节缩放动画参数
        if (Anim_type == 1)
        {
            suoxiao = 0.95F;
            ac = MyTools.GetButtonAnimCurve();
        }
        else if (Anim_type == 2)
        {
            suoxiao = 1.05F;
        }
        else if (Anim_type == 3)
        {
            suoxiao = 1.05F;
            ac = MyTools.GetButtonAnimCurve();
        }
        else if (Anim_type == 4) //变暗Btn
        {
            suoxiao = 0.9f;
        }

        // Restores to the scale set in the scene when b_isJL is true, otherwise to one.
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

    public override void OnPointerDown(PointerEventData eventData)
    {
        base.OnPointerDown(eventData);

        //全部Btn点击音效都播放
        GameLogic.Instance.Cls_AudioManager.FnPlayEffect("Effect_KeySound", false);

        if (b_isCloseBtnEffect)
        {
            return;
        }
        isDown = true;

        if (Anim_type == 2)
        {
            this.transform.DOScale(v3_initS * suoxiao, this.time * 0.5f);
        }
        else
        {
            if (this.Anim_type == 4 && this.ui_Btn != null)
            {
                // Dims RGB to 0.8 while keeping the current alpha; release tweens back to white.
                this.ui_Btn.DOColor(new Color(0.8f, 0.8f, 0.8f, this.ui_Btn.color.a), this.time);
            }
            this.transform.DOScale(v3_initS * suoxiao, this.time);
        }
    }

    public bool isDown = false;
    public Image ui_Btn;

    public override void OnPointerUp(PointerEventData eventData)
    {
        base.OnPointerUp(eventData);

        if (b_isCloseBtnEffect)
        {
            return;
        }
        // Skips the restore when no animated press came first.
        if (!isDown)
        {
            return;
        }

        isDown = false;

        if (Anim_type == 3 || Anim_type == 1)
        {
            this.transform.DOScale(v3_initS, this.time*1.5f).SetEase(ac);
        }
        else
        {
            if (this.Anim_type == 4 && this.ui_Btn != null)
            {
                this.ui_Btn.DOColor(new Color(1f, 1f, 1f, this.ui_Btn.color.a), this.time * 1.5f);
            }
            this.transform.DOScale(v3_initS, this.time * 1.5f).SetEase(Ease.Linear);
        }
    }
}
