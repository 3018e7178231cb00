/*
 * Moves a UI element along a polyline of anchored positions at constant speed, in unscaled time so
 * it keeps moving while Time.timeScale is zero. FnInit parses the path and must run before the
 * first Update; Update steps toward the current target, snaps when it reaches or passes it, then
 * picks the next one. A path whose last point equals its first loops forward; any other path goes
 * out and back.
 */
using System.Collections.Generic;
using UnityEngine;
using LORSAFEN.Extension;

public class UIAnchorMoveLoop : MonoBehaviour
{
    [Header("循环一个周期的时间")]
    private RectTransform mSelfRect;

    private List<Vector2> mTransitionPosList;

    private float mSpeed;

    private int mDesIndex;

    private Vector2 mDir;

    private bool mIsForward;

    private bool mIsClosedLoop;

    private void Awake()
    {
        mSelfRect = GetComponent<RectTransform>();
    }

    /// <summary>
    /// Expects "x,y" pairs separated by semicolons, e.g. "0,0;100,0"; empty entries are skipped and
    /// at least two points are needed.
    /// </summary>
    public void FnInit(float loopTimer, string TransitionPosStr)
    {
        mTransitionPosList = new List<Vector2>();
        if (!string.IsNullOrEmpty(TransitionPosStr))
        {
            string[] points = TransitionPosStr.Split(';');
            for (int i = 0; i < points.Length; i++)
            {
                if (!string.IsNullOrEmpty(points[i]))
                {
                    string[] coords = points[i].Split(',');
                    mTransitionPosList.Add(new Vector2(coords[0].TryToFloatOrZero(), coords[1].TryToFloatOrZero()));
                }
            }
        }
        float pathLength = 0f;
        for (int j = 1; j < mTransitionPosList.Count; j++)
        {
            pathLength += (mTransitionPosList[j] - mTransitionPosList[j - 1]).magnitude;
        }
        // Twice the path length over loopTimer: path 100 with loopTimer 2 gives 100 units per
        // second, so one out-and-back trip takes loopTimer.
        mSpeed = pathLength * 2f / loopTimer;
        mDesIndex = 1;
        mSelfRect.anchoredPosition = mTransitionPosList[0];
        mDir = (mTransitionPosList[1] - mSelfRect.anchoredPosition).normalized;
        mIsForward = true;
        mIsClosedLoop = mTransitionPosList[0] == mTransitionPosList[mTransitionPosList.Count - 1];
    }

    private void Update()
    {
        mSelfRect.anchoredPosition += Time.unscaledDeltaTime * mSpeed * mDir;
        // A non-positive dot product means the target is reached or passed; the element snaps to
        // it and the rest of that frame's movement is dropped.
        if (Vector2.Dot(mDir, mTransitionPosList[mDesIndex] - mSelfRect.anchoredPosition) <= 0f)
        {
            mSelfRect.anchoredPosition = mTransitionPosList[mDesIndex];
            if (mIsClosedLoop)
            {
                if (mDesIndex >= mTransitionPosList.Count - 1)
                {
                    // Point 0 equals the last point here, so the new direction is zero and the
                    // next frame snaps again, moving on to index 1.
                    mDesIndex = 0;
                }
                else
                {
                    mDesIndex++;
                }
            }
            else if (mIsForward)
            {
                if (mDesIndex >= mTransitionPosList.Count - 1)
                {
                    mDesIndex--;
                    mIsForward = false;
                }
                else
                {
                    mDesIndex++;
                }
            }
            else if (mDesIndex == 0)
            {
                mDesIndex++;
                mIsForward = true;
            }
            else
            {
                mDesIndex--;
            }
            mDir = (mTransitionPosList[mDesIndex] - mSelfRect.anchoredPosition).normalized;
        }
    }
}
