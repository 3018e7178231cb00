/*
 * Keeps UI elements clear of the device's unsafe screen edges. A lazily created NotchCheck
 * singleton survives scene loads and holds a list of registrations, each pairing an owner object,
 * an edge position and a callback. Registering runs the callback once right away, and Update
 * reruns every callback whenever Screen.safeArea changes. For each position the code works out how
 * far the safe area is inset from that edge in pixels, scales it to a 750-pixel-tall reference and
 * passes it to the callback as a Vector2.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NotchCheck : MonoBehaviour
{
    /// <summary>
    /// Corner values are sums of their two edges, e.g. TopLeft 5 = Top 1 + Left 4, but the switches
    /// below match each value as its own case; NotchFitBind relies on AnchorTop being the largest
    /// value.
    /// </summary>
    public enum ScreenFitPos {
        Top = 1,
        Bottom = 2,
        Left = 4,
        Right = 8,
        TopLeft = 5,
        BottomLeft = 6,
        TopRight = 9,
        BottomRight = 10,
        AnchorTop = 11
    }

    public class ScreenFit
    {
        public ScreenFitPos bindPos; //绑定的位置
        public System.Object bindObj; //绑定的对象
        public Action<Vector2> callBack; //缩进调用函数
    }
    /// <summary>
    /// Created on first access to Instance and set up there through Init, which creates the
    /// registration list.
    /// </summary>
    static NotchCheck instance;
    public static NotchCheck Instance
    {
        get {
            if (instance == null) {
                instance = new GameObject("NotchCheck").AddComponent<NotchCheck>();
                DontDestroyOnLoad(instance.gameObject);
                instance.Init();
            }
            return instance;
        }
    }

    /// <summary>
    /// The last safe area seen, compared field by field each frame to detect orientation or
    /// resolution changes.
    /// </summary>
    Rect ScreenSafeRect;
    List<ScreenFit> screenFitList;
    void Init()
    {
        screenFitList = new List<ScreenFit>();
        ScreenSafeRect = Screen.safeArea;
    }

    void Update()
    {
        // Callbacks run again only when the safe area changes, not every frame.
        if (ScreenSafeRect.x != Screen.safeArea.x || ScreenSafeRect.y != Screen.safeArea.y || ScreenSafeRect.width != Screen.safeArea.width || ScreenSafeRect.height != Screen.safeArea.height) {
            ScreenSafeRect = Screen.safeArea;
            DoAllFit(Screen.safeArea, Screen.width, Screen.height);
        }
    }

    //添加调整对象
    public void AddScreenFit(System.Object obj, Action<Vector2> cb, ScreenFitPos pos) {
        //先判断是否存在对象
        if (screenFitList.Find(x => x.bindObj == obj) != null) {
            // Owners are compared by reference; a second registration of the same object is logged
            // and ignored, keeping its first callback and position.
            MyDebug.LogError("同一个对象不允许重复添加2次，请检查!");
            return;
        }

        ScreenFit fitObj = new ScreenFit();
        fitObj.bindObj = obj;
        fitObj.callBack = cb;
        fitObj.bindPos = pos;
        screenFitList.Add(fitObj);
        // The new callback gets the current offsets at once, so an element is placed correctly
        // even if the safe area never changes afterwards.
        DoFit(Screen.safeArea, Screen.width, Screen.height, fitObj);
    }

    /*
     * 安全区域封装的长度，这里做安全保护
     * 因为如果top的结果刚好为0，再减variable.height还是等于Screen.height
     */
    public float CalcDeltaTop(Rect safeArea, float width, float height)
    {
        // Example: height 2436, safeArea.y 102 and safeArea.height 2202 give 2436 - 2304 = 132
        // pixels cut off at the top; Mathf.Max keeps the result from going negative.
        float top = height - (safeArea.y + safeArea.height);
        return Mathf.Max(0, top);
    }

    public float CalcDeltaBottom(Rect safeArea, float width, float height)
    {
        // Bottom and left are negated: a safe area starting at y = 102 gives -102, so callers that
        // subtract the offset move elements up or right by that amount.
        return -safeArea.y; 
    }

    public float CalcDeltaLeft(Rect safeArea, float width, float height)
    {
        return -safeArea.x;
    }

    public float CalcDeltaRight(Rect safeArea, float width, float height)
    {
        // Mirrors the top case for the right edge, clamped at zero.
        float right = width - (safeArea.x + safeArea.width);
        return Mathf.Max(0, right);
    }



    //处理所有已经记录的位置对象
    void DoAllFit(Rect safeArea, float width, float height)
    {
        // The list is rebuilt from the old one so that entries whose bindObj is null drop out,
        // while the rest are added back in their order.
        List<ScreenFit> tempScreenFitList = screenFitList;
        screenFitList = new List<ScreenFit>();
        float top = CalcDeltaTop(safeArea, width, height);
        float bottom = CalcDeltaBottom(safeArea, width, height);
        float left = CalcDeltaLeft(safeArea, width, height);
        float right = CalcDeltaRight(safeArea, width, height);
        // Every enum value has a case below, so each pass through the loop sets both x and y.
        float x = 0;
        float y = 0;

        for (int i = 0; i < tempScreenFitList.Count; i++) {
            if (tempScreenFitList[i].bindObj == null) continue;
            
            switch (tempScreenFitList[i].bindPos)
            {
                case ScreenFitPos.Left: x = left; y = 0; break;
                case ScreenFitPos.Right: x = right; y = 0; break;
                case ScreenFitPos.Top: x = 0; y = top; break;
                case ScreenFitPos.AnchorTop: x = 0; y = top; break;
                case ScreenFitPos.Bottom: x = 0; y = bottom; break;
                case ScreenFitPos.TopLeft: x = left; y = top; break;
                case ScreenFitPos.TopRight: x = right; y = top; break;
                case ScreenFitPos.BottomLeft: x = left; y = bottom; break;
                case ScreenFitPos.BottomRight: x = right; y = bottom; break;
            }
            // Unlike DoFit, this also runs when the safe area now covers the whole screen, handing
            // out zero offsets so elements return to their original places.
            tempScreenFitList[i].callBack?.Invoke(ScreenSizeToUISize(new Vector2(x,y)));
                screenFitList.Add(tempScreenFitList[i]);


        }
    }

    void DoFit(Rect safeArea, float width, float height, ScreenFit fitObj) {
        // A safe area as large as the screen means no inset, so at registration the callback is
        // not called at all.
        if (safeArea.width == width && safeArea.height == height)
        {
            return;
        }

        float top = CalcDeltaTop(safeArea, width, height);
        float bottom = CalcDeltaBottom(safeArea, width, height);
        float left = CalcDeltaLeft(safeArea, width, height);
        float right = CalcDeltaRight(safeArea, width, height);
        float x = 0;
        float y = 0;

        switch (fitObj.bindPos)
        {
            case ScreenFitPos.Left: x = left; y = 0; break;
            case ScreenFitPos.Right: x = right; y = 0; break;
            case ScreenFitPos.Top: x = 0; y = top; break;
            case ScreenFitPos.AnchorTop: x = 0; y = top; break;
            case ScreenFitPos.Bottom: x = 0; y = bottom; break;
            case ScreenFitPos.TopLeft: x = left; y = top; break;
            case ScreenFitPos.TopRight: x = right; y = top; break;
            case ScreenFitPos.BottomLeft: x = left; y = bottom; break;
            case ScreenFitPos.BottomRight: x = right; y = bottom; break;
        }
        fitObj.callBack?.Invoke(ScreenSizeToUISize(new Vector2(x, y)));
    }

    private Vector2 ScreenSizeToUISize(Vector2 screenPixel)
    {
        // Example: with Screen.height 1500, a 132-pixel inset becomes 132 × 0.5 = 66 reference
        // units.
        float scale = 750f / Screen.height;//参考分辨率
        return new Vector2(screenPixel.x * scale, screenPixel.y * scale);
    }

}
