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

    private bool mIsToGread;

    private bool mIsClosedLoop;

    private void Awake()
    {
        mSelfRect = GetComponent<RectTransform>();
    }

    public void FnInit(float loopTimer, string TransitionPosStr)
    {
        mTransitionPosList = new List<Vector2>();
        if (!string.IsNullOrEmpty(TransitionPosStr))
        {
            string[] array = TransitionPosStr.Split(';');
            for (int i = 0; i < array.Length; i++)
            {
                if (!string.IsNullOrEmpty(array[i]))
                {
                    string[] array2 = array[i].Split(',');
                    mTransitionPosList.Add(new Vector2(array2[0].TryToFloatOrZero(), array2[1].TryToFloatOrZero()));
                }
            }
        }
        float num = 0f;
        for (int j = 1; j < mTransitionPosList.Count; j++)
        {
            num += (mTransitionPosList[j] - mTransitionPosList[j - 1]).magnitude;
        }
        mSpeed = num * 2f / loopTimer;
        mDesIndex = 1;
        mSelfRect.anchoredPosition = mTransitionPosList[0];
        mDir = (mTransitionPosList[1] - mSelfRect.anchoredPosition).normalized;
        mIsToGread = true;
        mIsClosedLoop = mTransitionPosList[0] == mTransitionPosList[mTransitionPosList.Count - 1];
    }

    private void Update()
    {
        mSelfRect.anchoredPosition += Time.unscaledDeltaTime * mSpeed * mDir;
        if (Vector2.Dot(mDir, mTransitionPosList[mDesIndex] - mSelfRect.anchoredPosition) <= 0f)
        {
            mSelfRect.anchoredPosition = mTransitionPosList[mDesIndex];
            if (mIsClosedLoop)
            {
                if (mDesIndex >= mTransitionPosList.Count - 1)
                {
                    mDesIndex = 0;
                }
                else
                {
                    mDesIndex++;
                }
            }
            else if (mIsToGread)
            {
                if (mDesIndex >= mTransitionPosList.Count - 1)
                {
                    mDesIndex--;
                    mIsToGread = false;
                }
                else
                {
                    mDesIndex++;
                }
            }
            else if (mDesIndex == 0)
            {
                mDesIndex++;
                mIsToGread = true;
            }
            else
            {
                mDesIndex--;
            }
            mDir = (mTransitionPosList[mDesIndex] - mSelfRect.anchoredPosition).normalized;
        }
    }
}
