/*
 * Swings or spins a UI element around a centre point in unscaled time. FnInit reads the start
 * position, the centre and an angle in degrees; Update rotates the anchored position about the
 * centre by a small angle each frame. An angle of 360 or more in magnitude spins continuously, a
 * smaller one sweeps back and forth over that arc.
 */
using UnityEngine;
using LORSAFEN.Extension;

public class UIAnchorMoveLoop2 : MonoBehaviour
{
    [Header("循环一个周期的时间")]
    private RectTransform mSelfRect;

    private Vector2 mCenterOfCircle;

    private float mAngle;

    private float mSpeed;

    private bool mIsCircle;

    private float mMoveAngle;

    private void Awake()
    {
        mSelfRect = GetComponent<RectTransform>();
    }

    /// <summary>
    /// configData is "startX,startY;centerX,centerY;degrees"; a negative angle turns clockwise.
    /// </summary>
    public void FnInit(float loopTimer, string configData)
    {
        string[] parts = configData.Split(';');
        string[] coords = parts[0].Split(',');
        Vector2 startPos = new Vector2(coords[0].TryToFloatOrZero(), coords[1].TryToFloatOrZero());
        coords = parts[1].Split(',');
        Vector2 centerOfCircle = new Vector2(coords[0].TryToFloatOrZero(), coords[1].TryToFloatOrZero());
        float degrees = parts[2].TryToIntOrZero();
        mCenterOfCircle = centerOfCircle;
        mAngle = degrees * (Mathf.PI / 180f);
        mSelfRect.anchoredPosition = startPos;
        // Radians per second, twice the arc over loopTimer: 90 degrees with loopTimer 2 gives
        // about 1.57, so each sweep takes 1 second and there-and-back takes 2.
        mSpeed = mAngle * 2f / loopTimer;
        mIsCircle = Mathf.Abs(degrees) >= 360f;
        mMoveAngle = 0f;
    }

    private void Update()
    {
        if (mIsCircle)
        {
            float step = Time.unscaledDeltaTime * mSpeed;
            Vector2 pos = mSelfRect.anchoredPosition;
            // Standard 2D rotation of the offset from the centre by step radians, using the old x
            // for both new coordinates.
            float newX = (pos.x - mCenterOfCircle.x) * Mathf.Cos(step) - (pos.y - mCenterOfCircle.y) * Mathf.Sin(step) + mCenterOfCircle.x;
            pos.y = (pos.x - mCenterOfCircle.x) * Mathf.Sin(step) + (pos.y - mCenterOfCircle.y) * Mathf.Cos(step) + mCenterOfCircle.y;
            mSelfRect.anchoredPosition = new Vector2(newX, pos.y);
        }
        else
        {
            float step = Time.unscaledDeltaTime * mSpeed;
            mMoveAngle += Mathf.Abs(step);
            Vector2 pos = mSelfRect.anchoredPosition;
            float newX = (pos.x - mCenterOfCircle.x) * Mathf.Cos(step) - (pos.y - mCenterOfCircle.y) * Mathf.Sin(step) + mCenterOfCircle.x;
            pos.y = (pos.x - mCenterOfCircle.x) * Mathf.Sin(step) + (pos.y - mCenterOfCircle.y) * Mathf.Cos(step) + mCenterOfCircle.y;
            mSelfRect.anchoredPosition = new Vector2(newX, pos.y);
            if (mMoveAngle >= Mathf.Abs(mAngle))
            {
                // Subtracting the arc instead of zeroing carries the overshoot into the next
                // sweep's count.
                mMoveAngle -= Mathf.Abs(mAngle);
                mSpeed = -mSpeed;
            }
        }
    }
}
