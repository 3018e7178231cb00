using UnityEngine;
using LORSAFEN.Extension;

public class UIAnchorMoveLoop2 : MonoBehaviour
{
    [Header("循环一个周期的时间")]
    private RectTransform mSelfRect;

    private Vector2 mCenterOfCircle;

    private float mAngle;

    private float mSpeed;

    private bool mIsCirle;

    private float mMoveAngle;

    private void Awake()
    {
        mSelfRect = GetComponent<RectTransform>();
    }

    public void FnInit(float loopTimer, string configData)
    {
        string[] array = configData.Split(';');
        string[] array2 = array[0].Split(',');
        Vector2 anchoredPosition = new Vector2(array2[0].TryToFloatOrZero(), array2[1].TryToFloatOrZero());
        array2 = array[1].Split(',');
        Vector2 centerOfCircle = new Vector2(array2[0].TryToFloatOrZero(), array2[1].TryToFloatOrZero());
        float num = array[2].TryToIntOrZero();
        mCenterOfCircle = centerOfCircle;
        mAngle = num * ((float)Mathf.PI / 180f);
        mSelfRect.anchoredPosition = anchoredPosition;
        mSpeed = mAngle * 2f / loopTimer;
        mIsCirle = Mathf.Abs(num) >= 360f;
        mMoveAngle = 0f;
    }

    private void Update()
    {
        if (mIsCirle)
        {
            float num = Time.unscaledDeltaTime * mSpeed;
            Vector2 anchoredPosition = mSelfRect.anchoredPosition;
            float x = (anchoredPosition.x - mCenterOfCircle.x) * Mathf.Cos(num) - (anchoredPosition.y - mCenterOfCircle.y) * Mathf.Sin(num) + mCenterOfCircle.x;
            anchoredPosition.y = (anchoredPosition.x - mCenterOfCircle.x) * Mathf.Sin(num) + (anchoredPosition.y - mCenterOfCircle.y) * Mathf.Cos(num) + mCenterOfCircle.y;
            mSelfRect.anchoredPosition = new Vector2(x, anchoredPosition.y);
        }
        else
        {
            float num2 = Time.unscaledDeltaTime * mSpeed;
            mMoveAngle += Mathf.Abs(num2);
            Vector2 anchoredPosition2 = mSelfRect.anchoredPosition;
            float x2 = (anchoredPosition2.x - mCenterOfCircle.x) * Mathf.Cos(num2) - (anchoredPosition2.y - mCenterOfCircle.y) * Mathf.Sin(num2) + mCenterOfCircle.x;
            anchoredPosition2.y = (anchoredPosition2.x - mCenterOfCircle.x) * Mathf.Sin(num2) + (anchoredPosition2.y - mCenterOfCircle.y) * Mathf.Cos(num2) + mCenterOfCircle.y;
            mSelfRect.anchoredPosition = new Vector2(x2, anchoredPosition2.y);
            if (mMoveAngle >= Mathf.Abs(mAngle))
            {
                mMoveAngle -= Mathf.Abs(mAngle);
                mSpeed = 0f - mSpeed;
            }
        }
    }
}
