/*
 * Turns an Image's own mesh into a dashed shape by replacing it with several copies of itself.
 * ImaginaryCircle places copies at even steps around a circle of radius Radius, starting at
 * StartDegree. It keeps those within IntervalDegree and turns each copy by the signed angle
 * between its first edge and its offset direction. ImaginaryLine shifts copies along x by OffsetX
 * each, then passes all points through RotationZ by RotateAngle. Both read the base mesh as a
 * triangle stream, clear it and write the copies back as one stream.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LORSAFEN.Extension;

namespace LORSAFEN.UI
{
    /// <summary>
    /// 自绘的虚线图
    /// </summary>
    public class ImaginaryCircle : Image
    {
        /// <summary>
        /// 无限循环的偏移数据
        /// </summary>
        public class OffsetData
        {
            public Vector3 towards;//偏移方向
            public float offsetRadian;//偏移弧度
        }

        [Header("半径")]
        [Range(0f, 100f)]
        public float Radius = 5f;//半径

        [Header("起始位置的角度"), Range(0, 360)]
        public float StartDegree = 0;//起始位置的角度（设置偏移的）

        [Header("总显示的角度范围"), Range(0, 360)]
        public float IntervalDegree = 360;//开始角度和截至角度之间的差

        [Header("虚线部分数量"), Range(1, 100)]
        public int CopyNum = 10;//显示虚线的数量

        private Vector3 StartPos = Vector3.zero;

        protected override void OnPopulateMesh(VertexHelper toFill)
        {//绘制自身形状

            // Negative angles are clamped to 0. StartDegree is converted to radians because
            // RotationZ is given radians everywhere here.
            StartDegree = Mathf.Max(0, StartDegree);
            StartPos = new Vector3(Radius, 0, 0);
            StartPos = StartPos.RotationZ(StartDegree * Mathf.Deg2Rad);

            IntervalDegree = Mathf.Max(0, IntervalDegree);
            // At least one dash is kept, so the 2π / count step in GetVectorDistributeInCycle
            // never divides by zero.
            int count = Mathf.Max(1, CopyNum);
            // Image builds its normal mesh first, and that mesh is read back as the template dash
            // before the helper is cleared.
            base.OnPopulateMesh(toFill);
            List<UIVertex> sourceVertexList = new List<UIVertex>();
            toFill.GetUIVertexStream(sourceVertexList);
            toFill.Clear();

            List<UIVertex> outputVertexList = new List<UIVertex>();
            OffsetData offsetData = new OffsetData();
            // i runs from 0 to count, and GetVectorDistributeInCycle raises index 0 to 1. With
            // count 10 the angles tried are 36°, 36°, 72° and so on up to 360°.
            for (int i = 0; i <= count; i++)
            {
                if(GetVectorDistributeInCycle(offsetData,count,i))
                {
                    CopyCycleVertex(sourceVertexList, outputVertexList, offsetData);
                }
                
            }

            toFill.AddUIVertexTriangleStream(outputVertexList);
        }


        /// <summary>
        /// 复制圆环上的顶点
        /// </summary>
        /// <param name="source">顶点数据资源</param>
        /// <param name="outVertexList">复制后返回的顶点信息</param>
        private void CopyCycleVertex(List<UIVertex> source, List<UIVertex> outVertexList, OffsetData offset)
        {
            // The first two vertices of the template form the reference edge, so the source needs
            // at least two vertices. Vector3.Angle is unsigned (0 to 180°), so the z sign of the
            // cross product picks the turn direction.
            Vector3 firstEdge = source[1].position - source[0].position;
            int signOfZ =
                Vector3.Cross(firstEdge, offset.towards).z > 0 ?
                1 : -1;
            float offsetRadian = Vector3.Angle(firstEdge, offset.towards) * Mathf.Deg2Rad * signOfZ;


            List<Vector3> rotated = new List<Vector3>();
            for (int i = 0; i < source.Count; i++)
            {
                Vector3 data = source[i].position;
                data = data.RotationZ(offsetRadian);
                rotated.Add(data);
            }

            for (int i = 0; i < source.Count; i++)
            {
                // Only position changes. Normal, tangent, colour and all four UV sets are copied,
                // so each dash keeps the image's sprite and tint.
                outVertexList.Add(new UIVertex()
                {
                    position = new Vector3(rotated[i].x + offset.towards.x, rotated[i].y + offset.towards.y, rotated[i].z),
                    normal = source[i].normal,
                    tangent = source[i].tangent,
                    color = source[i].color,
                    uv0 = source[i].uv0,
                    uv1 = source[i].uv1,
                    uv2 = source[i].uv2,
                    uv3 = source[i].uv3
                });
            }
        }

        /// <summary>
        /// Fills offsetData with StartPos passed through RotationZ by index·2π/segment and reports
        /// whether that angle lies within IntervalDegree.
        /// </summary>
        private bool GetVectorDistributeInCycle(OffsetData offsetData, int segment,int index)
        {
            index = Mathf.Max(1, index);
            float radian = (Mathf.PI*2 / segment) * index;
            offsetData.towards = StartPos.RotationZ(radian);
            offsetData.offsetRadian = radian;
            // A copy is kept only while its angle in degrees is at most IntervalDegree. With count
            // 10 and IntervalDegree 100, 36° and 72° are kept and 108° onward are dropped.
            if(radian*Mathf.Rad2Deg<= IntervalDegree)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    public class ImaginaryLine : Image
    {
        public float RotateAngle;

        private float RadianX { get; set; }

        public float OffsetX = 30;
        public int copyNum = 10;
        protected override void OnPopulateMesh(VertexHelper toFill)
        {//绘制自身形状

            // RotateAngle is read again on every mesh rebuild and converted to radians for
            // RotationZ.
            RadianX = Mathf.Deg2Rad * RotateAngle;
            int count = Mathf.Max(1, copyNum);
            base.OnPopulateMesh(toFill);
            List<UIVertex> sourceVertexList = new List<UIVertex>();
            toFill.GetUIVertexStream(sourceVertexList);
            toFill.Clear();

            List<UIVertex> outputVertexList = new List<UIVertex>();
            for (int i = 0; i < count; i++)
            {
                // Copy i is shifted by OffsetX·i before rotation, so OffsetX 30 gives shifts 0,
                // 30, 60 and so on. The whole row then turns by the same angle.
                CopyLineVertex(sourceVertexList, outputVertexList, OffsetX * i);
            }

            toFill.AddUIVertexTriangleStream(outputVertexList);
        }


        /// <summary>
        /// 复制直线上的顶点
        /// </summary>
        /// <param name="source">顶点数据资源</param>
        /// <param name="outVertexList">复制后返回的顶点信息</param>
        private void CopyLineVertex(List<UIVertex> source, List<UIVertex> outVertexList, float offsetX)
        {
            List<Vector3> rotated = new List<Vector3>();
            for (int i = 0; i < source.Count; i++)
            {
                Vector3 data = new Vector3(source[i].position.x + offsetX, source[i].position.y, source[i].position.z);
                data = data.RotationZ(RadianX);
                rotated.Add(data);
            }

            for (int i = 0; i < source.Count; i++)
            {
                outVertexList.Add(new UIVertex()
                {
                    position = rotated[i],
                    normal = source[i].normal,
                    tangent = source[i].tangent,
                    color = source[i].color,
                    uv0 = source[i].uv0,
                    uv1 = source[i].uv1,
                    uv2 = source[i].uv2,
                    uv3 = source[i].uv3
                });
            }
        }
    }
}
