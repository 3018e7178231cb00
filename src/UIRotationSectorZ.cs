/*
 * Rotates a UI element about Z in unscaled time: with Angle1 equal to Angle2 it spins a full turn
 * every LoopTime seconds, otherwise it swings between the two angles, one there-and-back per
 * LoopTime. OnEnable resets the rotation and speed.
 */
using UnityEngine;

public class UIRotationSectorZ : MonoBehaviour
{
    public float LoopTime = 1f;

    public float Angle1;

    public float Angle2;

    private float mStartAngle;

    private float mEndAngle;

    private float mSpeed;

    private float mAngle;

    private RectTransform mSelfRect;

    private float deltaAngle;

    private void OnEnable()
    {
        mSelfRect = GetComponent<RectTransform>();
        mStartAngle = Angle1;
        mEndAngle = Angle2;
        mSelfRect.localEulerAngles = new Vector3(0f, 0f, Angle1);
        mAngle = Mathf.Abs(Angle1 - Angle2);
        if (Angle2 == Angle1)
        {
            mSpeed = 360f / LoopTime;
        }
        else
        {
            mSpeed = (Angle2 - Angle1) / LoopTime;
            mSpeed *= 2f;
        }
    }

    private void Update()
    {
        if (Angle2 == Angle1)
        {
            deltaAngle = mSpeed * Time.unscaledDeltaTime;
            mSelfRect.localEulerAngles += new Vector3(0f, 0f, deltaAngle);
        }
        else
        {
            deltaAngle = mSpeed * Time.unscaledDeltaTime;
            mSelfRect.localEulerAngles += new Vector3(0f, 0f, deltaAngle);
            // localEulerAngles.z comes back in 0 to 360, so the swept angle is measured modulo 360
            // in the current direction: from -30 toward 30, z at 340 gives 370, which wraps to 10.
            if (Mathf.Repeat((mSelfRect.localEulerAngles.z - mStartAngle) * Mathf.Sign(mSpeed), 360f) > mAngle)
            {
                float oldStartAngle = mStartAngle;
                mStartAngle = mEndAngle;
                mEndAngle = oldStartAngle;
                mSpeed = -mSpeed;
                mSelfRect.localEulerAngles = new Vector3(0f, 0f, mStartAngle);
            }
        }
    }
}
