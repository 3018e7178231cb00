/*
 * Shows an aiming guide as a row of dots along the path a launched ball would follow. Awake builds
 * a physics-driven copy of the ShootBall prefab on its own layer and clones a template dot into a
 * trail that shrinks and shifts colour along its length. FnDrawLine scales the dot count by the
 * aim ratio and reuses a stored path from SpellLogicData's SubLineList when one matches. Otherwise
 * it lets the copy fly under physics, sampling a point every 50 UI units until it has enough.
 * FnDrawSubLine then places one dot per point and hides the rest.
 */
using System.Collections;
using System.Collections.Generic;
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using LORSAFEN.Extension;

public class UIAuxiliaryLine : MonoBehaviour
{
    private RectTransform RtSimulationOfBall;
    private int mMinTrackNum;
    private int mMaxTrackNum;
    private float mMinScale = 0.3f;
    private List<RectTransform> mPointList;
    private int mTrackCount;
    private float mTrackInterval = 50;
    private List<SubLine> mSubLineList;
    private SpellLogicData mSpellLogicData;
    protected void Awake()
    {
        Transform Rt_Root = transform.Find("Rt_Root");
        Transform Img_Dian = transform.Find("Rt_Dian/Img_Dian");
        mSpellLogicData = LogicDataMgr.GetLogicData<SpellLogicData>();
        mSubLineList = mSpellLogicData.SubLineList;
        ResLoader loader = ResLoader.Allocate();
        GlobalDataControl globalData = GameLogic.Instance.Cls_DataControlMgr.FnGetDataControl<GlobalDataControl>();
        // These two global values bound the dot count; a value that does not parse becomes 0.
        mMinTrackNum = globalData.GetValueById(1019).TryToIntOrZero();
        mMaxTrackNum = globalData.GetValueById(1020).TryToIntOrZero();
        RtSimulationOfBall = Instantiate(loader.LoadSync<GameObject>("ShootBall"), Rt_Root).GetComponent<RectTransform>();
        RtSimulationOfBall.gameObject.layer = LayerMask.NameToLayer("AuxiliaryLine");
        loader.Recycle2Cache();
        // Removing these display children leaves the copy with its root and physics body, so it
        // only traces the flight.
        Destroy(RtSimulationOfBall.Find("Icon").gameObject);
        Destroy(RtSimulationOfBall.Find("ArtFont").gameObject);
        Destroy(RtSimulationOfBall.Find("Text").gameObject);
        mPointList = new List<RectTransform>();
        // Example with mMaxTrackNum 10: each dot shrinks by 0.07, so the last clone has scale 1 -
        // 0.07 × 9 = 0.37.
        float ScaleDifference = (1 - mMinScale) / mMaxTrackNum;
        Vector3 OriginColor = new Vector3(236, 74, 40);
        Vector3 EndColor = new Vector3(255, 247, 113);
        // With 10 dots the red step is (236 - 255) / 10 = -1.9, so dot 5 gets 236 + 9.5, cast to
        // byte as 245.
        Vector3 ColorStep = (OriginColor - EndColor) / mMaxTrackNum;
        Img_Dian.GetComponent<Image>().color = new Color32((byte)OriginColor.x, (byte)OriginColor.y, (byte)OriginColor.z, 255);
        mPointList.Add(Img_Dian.GetComponent<RectTransform>());
        for (int i = 1; i < mMaxTrackNum; i++)
        {
            RectTransform rt = Instantiate(Img_Dian.gameObject, Img_Dian.transform.parent).GetComponent<RectTransform>();
            rt.localScale = new Vector3(1 - ScaleDifference * i, 1 - ScaleDifference * i, 1);
            Vector3 TargetColor = OriginColor - ColorStep * i;
            rt.GetComponent<Image>().color = new Color32((byte)TargetColor.x, (byte)TargetColor.y, (byte)TargetColor.z, 255);
            mPointList.Add(rt);
        }
        // After reversing, index 0 is the smallest, most yellow clone and the template is last, so
        // the first path points get the small dots.
        mPointList.Reverse();

    }
    public void FnDrawLine(RectTransform RtShootPos, Vector2 velocity, float ratio)
    {
        // A ratio of 0 hides every dot and the whole guide.
        if (ratio == 0)
        {
            for (int i = 0; i < mPointList.Count; i++)
            {
                mPointList[i].SetActive(false);
            }
            gameObject.SetActive(false);
            return;
        }
        if (!gameObject.activeInHierarchy)
        {
            gameObject.SetActive(true);
        }

        RtSimulationOfBall.position = RtShootPos.position;
        RtSimulationOfBall.eulerAngles = Vector3.zero;
        RtSimulationOfBall.GetComponent<Rigidbody2D>().velocity = velocity;
        // Example: min 5, max 15 and ratio 0.5 give (int)(10 × 0.5) + 5 = 10 dots; the cast
        // truncates toward the minimum.
        mTrackCount = (int)((mMaxTrackNum - mMinTrackNum) * ratio) + mMinTrackNum;

        // Stops an earlier simulation so only the path for the latest aim gets drawn.
        StopAllCoroutines();

        // A stored path matches only with the same dot count and a velocity within half a degree
        // in direction and under 0.1 in squared difference.
        SubLine subLine = mSubLineList.Find(x => x.count == mTrackCount && Mathf.Abs(Vector2.SignedAngle(x.Velocity, velocity)) < 0.5f && (x.Velocity - velocity).sqrMagnitude < 0.1);
        if (subLine != null)
        {
            FnDrawSubLine(subLine.trackList);
        }
        else
        {
            StartCoroutine(FnShowTrack(velocity, mTrackCount));
        }

    }
    public void FnSetActive(bool active)
    {
        gameObject.SetActive(active);
        if (active)
        {
            for (int i = 0; i < mPointList.Count; i++)
            {
                mPointList[i].SetActive(false);
            }
        }
    }

    private IEnumerator FnShowTrack(Vector2 velocity, int cnt)
    {
        float anchorDis = 0;
        Vector2 lastAnchorPos = RtSimulationOfBall.anchoredPosition;
        List<Vector2> tList = new List<Vector2>();
        while (true)
        {
            Vector2 anchorSub = RtSimulationOfBall.anchoredPosition - lastAnchorPos;
            // anchorDis counts down the distance left until the next sample; while it stays
            // positive the ball has not yet covered the interval.
            anchorDis -= anchorSub.magnitude;
            lastAnchorPos = RtSimulationOfBall.anchoredPosition;

            if (anchorDis > 0)
            {
                // Waits for the next physics step so the ball's position has moved on.
                yield return new WaitForFixedUpdate();
                continue;
            }

            if (tList.Count >= cnt)
            {
                break;
            }

            // anchorDis is zero or negative here, so this steps back along the last movement by
            // the overshoot to place the sample at the exact interval.
            Vector2 trackPos = RtSimulationOfBall.anchoredPosition + anchorSub.normalized * anchorDis;
            // Coordinates are rounded to one decimal through string formatting.
            tList.Add(new Vector2(trackPos.x.ToString("F1").TryToFloatOrZero(), trackPos.y.ToString("F1").TryToFloatOrZero()));

            // Adding the overshoot carries it into the next gap: an overshoot of -8 leaves 42
            // units until the next sample.
            anchorDis = mTrackInterval + anchorDis;
        }

        FnDrawSubLine(tList);
        velocity = new Vector2(velocity.x.ToString("F2").TryToFloatOrZero(), velocity.y.ToString("F2").TryToFloatOrZero());


    }

    private void FnDrawSubLine(List<Vector2> trackList)
    {
        for (int i = 0; i < mPointList.Count; i++)
        {
            RectTransform rt = mPointList[i];
            // Dots beyond the path length are hidden, and points beyond the dot count are ignored.
            if (trackList.Count > i)
            {
                rt.anchoredPosition = trackList[i];
                rt.SetActive(true);
            }
            else
            {
                rt.SetActive(false);
            }
        }
    }
}
