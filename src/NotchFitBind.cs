/*
 * Registers its RectTransform with NotchCheck on Awake and moves it away from the chosen edge
 * whenever offsets arrive. Positions below AnchorTop shift anchoredPosition from a stored origin;
 * AnchorTop lowers the top edge by reducing offsetMax.y, so the bottom edge stays put.
 */
using UnityEngine;

public class NotchFitBind : MonoBehaviour
{
    [SerializeField]
    NotchCheck.ScreenFitPos FitPos = NotchCheck.ScreenFitPos.TopRight; //自定义该物体的适配位置
    Vector2 oriAnchorPos;
    RectTransform rectTrans;
    Vector2 offsetMax;
    Vector2 offsetMin;
    void Awake()
    {
        rectTrans = GetComponent<RectTransform>();
        offsetMax = rectTrans.offsetMax;
        offsetMin = rectTrans.offsetMin;
        RefreshOriPos();
        // Relies on AnchorTop being the largest enum value, so every other position takes the
        // anchoredPosition path.
        if (FitPos < NotchCheck.ScreenFitPos.AnchorTop)
        {
            NotchCheck.Instance.AddScreenFit(this, ScreenFitCallBack, FitPos);
        }
        else
        {
            NotchCheck.Instance.AddScreenFit(this, ScreenAnchorFitCallBack, FitPos);
        }
    }
    void ScreenFitCallBack(Vector2 v)
    {
        rectTrans.anchoredPosition = oriAnchorPos - v;
    }

    void ScreenAnchorFitCallBack(Vector2 v)
    {
        this.GetComponent<RectTransform>().offsetMax = offsetMax - new Vector2(0, v.y);
    }

    /// <summary>
    /// 更新初始位置
    /// </summary>
    public void RefreshOriPos()
    {
        // Call after moving the element by other means, so later offsets apply to the new position
        // instead of restoring the old one.
        oriAnchorPos = rectTrans.anchoredPosition;
    }
}
