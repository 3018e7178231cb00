/*
 * Once in Start, widens the camera's field of view when the screen is proportionally taller than
 * 1334x750.
 */
using UnityEngine;

/// <summary>
/// 在相机上挂上该脚本可以实现在不同手机平台上视野范围一致
/// </summary>
public class CameraScale : MonoBehaviour
{
    void Start()
    {
        int standardWidth = 1334;

        int standardHeight = 750;

        int referenceHeight;
        // For example, on a 1000x1000 screen the ratio 1.0 exceeds 0.562, so referenceHeight =
        // round(1334/1000*1000) = 1334. The scale is then 1334/750 ≈ 1.78, which turns a field of
        // view of 60 into about 107.
        if (System.Convert.ToSingle(Screen.height) / Screen.width > System.Convert.ToSingle(standardHeight) / standardWidth)
        {
            referenceHeight = Mathf.RoundToInt(System.Convert.ToSingle(standardWidth) / Screen.width * Screen.height);
        }
        else
        {

            referenceHeight = standardHeight;

        }

        Camera cam = GetComponent<Camera>();

        float scale = referenceHeight / (float)standardHeight;
        cam.fieldOfView = (cam.fieldOfView * scale);
    }
}
