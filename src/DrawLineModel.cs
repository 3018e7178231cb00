/*
 * Holds outline data for a drawn shape: one or more DotList entries of points and lengths, a
 * perimeter, a scale and an image. The V3_DotList and Flt_ReaLLenList properties read and write
 * only the first entry, so V3_DotLists needs at least one element before they or FnInit are used.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class DrawLineModel : MonoBehaviour
{
    [System.Serializable]
    public class DotList
    {
        public List<Vector3> V3_DotList;

        public float[] Flt_ReaLLenList;
    }

    public float FltPerimeter;

    public float FltScale;

    public Image Img_Graph;

    [HideInInspector]
    public List<DotList> V3_DotLists;

    [HideInInspector]
    public float Flt_TotalLen;

    public List<Vector3> V3_DotList
    {
        get
        {
            return V3_DotLists[0].V3_DotList;
        }
        set
        {
            V3_DotLists[0].V3_DotList = value;
        }
    }

    public float[] Flt_ReaLLenList
    {
        get
        {
            return V3_DotLists[0].Flt_ReaLLenList;
        }
        set
        {
            V3_DotLists[0].Flt_ReaLLenList = value;
        }
    }

    public void FnInit()
    {
        FltPerimeter = 0f;
        Flt_ReaLLenList = null;
        FltScale = 1f;
    }

    public override string ToString()
    {
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.AppendLine(transform.name);
        stringBuilder.AppendLine("周长 :" + FltPerimeter);
        stringBuilder.AppendLine("尺寸 :" + FltScale);
        // Prints the first, second and last lengths, so the array must be set and hold at least
        // two values.
        stringBuilder.AppendLine("边长数据 :" + Flt_ReaLLenList[0] + ", " + Flt_ReaLLenList[1] + ", " + Flt_ReaLLenList[Flt_ReaLLenList.Length - 1]);
        return stringBuilder.ToString();
    }
}
