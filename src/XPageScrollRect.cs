using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Horizontal paging scroll view. After each drag it snaps the content to a page index, moving at
/// most one page per drag, and keeps the index within 0..PageCount-1.
/// </summary>
public class XPageScrollRect : ScrollRect
{
    /// <summary>
    /// 开始拖拽时的回调
    /// </summary>
    private System.Action<PointerEventData, int> DelOnBeginDrag;

    /// <summary>
    ///拖拽结束时的回调
    /// </summary>
    private System.Action<PointerEventData, int> DelOnEndDrag;

    /// <summary>
    /// Velocity threshold along x, in units per second. It is read only when the drag distance
    /// alone did not already pick the page.
    /// </summary>
    private float MinSpeedToTurningPage = 300f;

    /// <summary>
    ///拖拽中的回调
    /// </summary>
    private System.Action<PointerEventData, int> DelOnDrag;

    /// <summary>
    /// 当翻页结束时的回调
    /// </summary>
    public System.Action<int> OnPageChange;

    /// <summary>
    /// 翻页移动效果
    /// </summary>
    private Tweener scrollTweener;

    /// <summary>
    /// 总页数
    /// </summary>
    private int PageCount
    { get; set; }

    /// <summary>
    /// 当前页数
    /// </summary>
    private int CurPage
    { get; set; }

    /// <summary>
    /// 每页的宽度
    /// </summary>
    private float PageWidth
    { get; set; }

    /// <summary>
    /// 翻页的最小举例
    /// </summary>
    private float MinPageMoveDis
    { get; set; }

    /// <summary>
    /// 翻页的过度所需要的时间
    /// </summary>
    private float PageMoveTime
    { get; set; }

    /// <summary>
    /// 初始位置
    /// </summary>
    private Vector2 StartPoint
    { get; set; }

    /// <summary>
    /// 结束位置
    /// </summary>
    private Vector2 EndPoint
    { get; set; }

    /// <summary>
    /// 当拖拽开始时的处理
    /// </summary>
    /// <param name="eventData"></param>
    public override void OnBeginDrag(PointerEventData eventData)
    {
        base.OnBeginDrag(eventData);
        DelOnBeginDrag?.Invoke(eventData, CurPage);

        StartPoint = eventData.position; //记录开始位置
        if (scrollTweener != null) //如果翻页的过程中就停止滚动
        {
            // Killing the running snap lets the finger take over the content partway through a
            // page turn.
            scrollTweener.Kill();
        }
    }

    /// <summary>
    /// 当拖拽结束时的处理
    /// </summary>
    /// <param name="eventData"></param>
    public override void OnEndDrag(PointerEventData eventData)
    {
        base.OnEndDrag(eventData);
        EndPoint = eventData.position;
        // Distance is checked before speed. A long slow drag turns the page, and a short drag
        // turns it only if the release velocity passes the threshold.
        if (!PageTurningByDistance())
        {
            PageTurningBySpeed();
        }
        // End listeners already see the new page index, before the snap tween starts.
        DelOnEndDrag?.Invoke(eventData, CurPage);
        TurningPage();
        StartPoint = Vector2.zero;
        EndPoint = Vector2.zero;
    }

    public override void OnDrag(PointerEventData eventData)
    {
        base.OnDrag(eventData);
        DelOnDrag?.Invoke(eventData, CurPage);
    }

    /// <summary>
    /// 根据坐标距离修正
    /// </summary>
    private bool PageTurningByDistance()
    {
        // A leftward drag (negative x) goes to the next page, because the content moves left to
        // show it. With a threshold of 360, a 400-pixel leftward drag moves page 2 to page 3.
        Vector2 drag = EndPoint - StartPoint;
        if (drag.x < -MinPageMoveDis)
        {
            CurPage = Mathf.Min(CurPage + 1, PageCount - 1);
            return true;
            //Right
        }
        if (drag.x > MinPageMoveDis)
        {
            CurPage = Mathf.Max(0, CurPage - 1);
            return true;
            // Left
        }
        return false;
    }

    /// <summary>
    /// 根据坐标速度修正
    /// </summary>
    private void PageTurningBySpeed()
    {
        if (velocity.x < -MinSpeedToTurningPage)
        {
            CurPage = Mathf.Min(CurPage + 1, PageCount - 1);
            return;
            //Right
        }
        if (velocity.x > MinSpeedToTurningPage)
        {
            CurPage = Mathf.Max(0, CurPage - 1);
            // Left
        }
    }

    /// <summary>
    /// 切换到对应页面
    /// </summary>
    private void TurningPage()
    {
        if (scrollTweener != null)
        {
            scrollTweener.Kill();
        }
        // Clears ScrollRect's inertia so its own scrolling does not fight the tween.
        StopMovement();
        // Page n sits at x = -PageWidth * n. For example, width 720 and page 2 give a target of
        // -1440.
        scrollTweener = content.DOAnchorPos(new Vector2(-PageWidth * CurPage, 0), PageMoveTime).OnComplete(() =>
        {
            scrollTweener.Kill();
        });
        // Fires when the snap starts, not when it ends, and also fires when the page index did not
        // change.
        OnPageChange?.Invoke(CurPage);
    }

    /// <summary>
    /// 指定页面滑动
    /// </summary>
    /// <param name="isLeft"></param>
    public void TuningPage(bool isLeft)
    {
        if (!isLeft)
        {
            CurPage = Mathf.Min(CurPage + 1, PageCount - 1);
        }
        else
        {
            CurPage = Mathf.Max(0, CurPage - 1);
        }
        TurningPage();
    }

    /// <summary>
    /// 添加拖拽事件的监听
    /// </summary>
    /// <param name="begin"></param>
    /// <param name="on"></param>
    /// <param name="end"></param>
    public void AddDragListener(System.Action<PointerEventData, int> begin, System.Action<PointerEventData, int> on, System.Action<PointerEventData, int> end)
    {
        DelOnBeginDrag = begin;
        DelOnEndDrag = end;
        DelOnDrag = on;
    }

    /// <summary>
    /// 设置翻页参数
    /// </summary>
    /// <param name="pageWidth">页面的宽度 </param>
    /// <param name="moveTime">切换页面所需的时间</param>
    /// <param name="pageCount">需要翻页的页数</param>
    /// <param name="minPageMoveDis">翻页起效的最短距离</param>
    public void SetTurningPage(float pageWidth, float moveTime, int pageCount, float minPageMoveDis = 0, int curPage = 0)
    {
        PageCount = pageCount;
        CurPage = curPage;
        PageWidth = pageWidth;
        PageMoveTime = moveTime;
        // In screen pixels, which matches pointer positions.
        MinPageMoveDis = minPageMoveDis;
        // Snaps to curPage at once, tweened over moveTime.
        TurningPage();
    }

    /// <summary>
    /// 设置翻页起效的最短速度
    /// </summary>
    /// <param name="speed"></param>
    public void SetTurningSpeed(float speed)
    {
        MinSpeedToTurningPage = speed;
    }
}
