/*
 * Shows a countdown as MM:SS on a Text component. StartCountDown sets the seconds and the
 * callback. Update subtracts frame time and rewrites the text as each whole second passes. On
 * reaching zero, or on ClearCountDown, it shows 00:00 and invokes the callback. The public text
 * setter only logs an error, so only these methods change what is shown.
 */
using UnityEngine.UI;
using UnityEngine;

public class XCountDownText : Text
{
    private System.Action mCountDownCallback;  //倒计时结束后回调
    private float mTimer;    //定时器
    private int mNextTimeUpdate;    //下次UI更新的时间

    // 使外部无法修改文本
    public override string text
    {
        get
        {
            return base.text;
        }

        set
        {
            MyDebug.LogError("倒计时文本组件不能直接通过外部复制，请调用 StartCountDown() ");
        }
    }

    /// <summary>
    /// 添加倒计时结束回调
    /// </summary>
    /// <param name="act"></param>
    public void AddListener(System.Action act)
    {
        this.mCountDownCallback += act;
    }

    /// <summary>
    /// 清空结束回调
    /// </summary>
    public void ClearListener()
    {
        this.mCountDownCallback = null;
    }

    /// <summary>
    /// 强行结束
    /// </summary>
    public void ClearCountDown()
    {
        this.mTimer = 0f;
        this.mCountDownCallback?.Invoke();
        base.text = "00:00";
    }

    /// <summary>
    /// 设置倒计时（与回调）
    /// </summary>
    /// <param name="secondTime"></param>
    /// <param name="callback"></param>
    public void StartCountDown(int secondTime, System.Action callback = null)
    {
        mTimer = secondTime;
        // This is the next whole second to display. StartCountDown(90) shows 01:30, then 01:29
        // once mTimer drops to 89 or below.
        mNextTimeUpdate = secondTime - 1;
        base.text = GetTwo(secondTime / 60) + ":" + GetTwo(secondTime % 60);
        // Assigning here replaces any listeners added through AddListener, even when callback is
        // null.
        mCountDownCallback = callback;
    }

    private string GetTwo(int data)
    {
        // Pads 0 to 9 to two digits, while 100 minutes or more print as three digits.
        if (data <= 9)
            return "0" + data;
        return data.ToString();
    }

    private void Update()
    {
        if (mTimer > 0)
        {
            mTimer -= Time.deltaTime;

            if (mTimer <= 0)
            {
                base.text = "00:00";
                mTimer = 0f;
                mCountDownCallback?.Invoke();
            }
            else if (mTimer <= mNextTimeUpdate)
            {
                base.text = GetTwo(mNextTimeUpdate / 60) + ":" + GetTwo(mNextTimeUpdate % 60);
                mNextTimeUpdate--;
            }
        }
    }
}
