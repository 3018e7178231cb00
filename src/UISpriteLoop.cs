/*
 * Cycles the Image's sprite through SpriteList every IntervalTimer seconds of unscaled time; a
 * non-positive interval or empty list stops it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UISpriteLoop : MonoBehaviour
{
    [SerializeField]
    private float IntervalTimer;

    private float time;

    [SerializeField]
    private List<Sprite> SpriteList;

    private int index;

    private Image SetImage;

    private void Start()
    {
        SetImage = GetComponent<Image>();
    }

    private void Update()
    {
        if (IntervalTimer > 0f && SpriteList.Count != 0)
        {
            if (time <= 0f)
            {
                time = IntervalTimer;
                // index is advanced before use, so with three sprites the order is 1, 2, 0, 1 and
                // so on.
                index++;
                if (index >= SpriteList.Count)
                {
                    index = 0;
                }
                SetImage.sprite = SpriteList[index];
            }
            time -= Time.unscaledDeltaTime;
        }
    }
}
