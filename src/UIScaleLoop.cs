/*
 * Pulses the local scale between Scale1 and Scale2 in unscaled time, one there-and-back per
 * LoopTime, restarting from Scale1 on each enable.
 */
using UnityEngine;

public class UIScaleLoop : MonoBehaviour
{
    [Header("循环一个周期的时间")]
    public float LoopTime = 1f;

    public Vector3 Scale1;

    public Vector3 Scale2;

    private RectTransform mSelfRect;

    private Vector3 mSpeed;

    private Vector3 StartScale;

    private Vector3 EndScale;

    private Vector3 Length;

    private float deltaScale;

    private void OnEnable()
    {
        mSelfRect = GetComponent<RectTransform>();
        EndScale = Scale2;
        StartScale = Scale1;
        mSelfRect.localScale = Scale1;
        Length = Scale2 - Scale1;
        // Doubled so each leg takes half of LoopTime: from 1 to 1.2 with LoopTime 1 gives 0.4 per
        // second.
        mSpeed = Length / LoopTime;
        mSpeed *= 2f;
    }

    private void Update()
    {
        if (mSpeed != Vector3.zero)
        {
            mSelfRect.localScale += mSpeed * Time.unscaledDeltaTime;
            // Past the far end the ends swap, the speed flips and the scale snaps to the new
            // start.
            if ((mSelfRect.localScale - StartScale).sqrMagnitude > Length.sqrMagnitude)
            {
                Vector3 endScale = EndScale;
                EndScale = StartScale;
                StartScale = endScale;
                mSpeed = -mSpeed;
                mSelfRect.localScale = StartScale;
            }
        }
    }
}
