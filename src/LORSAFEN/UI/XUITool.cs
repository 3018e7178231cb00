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

        /// <summary>
        /// Takes the mesh Image would draw, clears it, and emits rotated copies placed around a
        /// circle of Radius, giving a dashed ring.
        /// </summary>
        protected override void OnPopulateMesh(VertexHelper toFill)
        {//绘制自身形状

            StartDegree = Mathf.Max(0, StartDegree);
            StartPos = new Vector3(Radius, 0, 0);
            StartPos = StartPos.RotationZ(StartDegree * Mathf.Deg2Rad);

            IntervalDegree = Mathf.Max(0, IntervalDegree);
            int copynum = Mathf.Max(1, CopyNum);
            base.OnPopulateMesh(toFill);
            List<UIVertex> resouceVertexList = new List<UIVertex>();
            // This is a triangle list, six vertices for a simple quad. CopyCycleVertex needs at
            // least two vertices.
            toFill.GetUIVertexStream(resouceVertexList);
            toFill.Clear();

            List<UIVertex> outputVertexList = new List<UIVertex>();
            OffsetData dataResouce = new OffsetData();
            for (int i = 0; i <= copynum; i++)
            {
                if(GetVectorDistributeInCycle(dataResouce,copynum,i))
                {
                    CopyCycleVertex(resouceVertexList, outputVertexList, dataResouce);
                }
                
            }

            toFill.AddUIVertexTriangleStream(outputVertexList);
        }


        /// <summary>
        /// 复制圆环上的顶点
        /// </summary>
        /// <param name="resouce">顶点数据资源</param>
        /// <param name="outVertexList">复制后返回的顶点信息</param>
        private void CopyCycleVertex(List<UIVertex> resouce, List<UIVertex> outVertexList, OffsetData offset)
        {
            // The first edge gives the source mesh's heading. Each copy is turned so that edge
            // lines up with its offset direction, keeping every dash at the same angle to the
            // centre.
            Vector3 first_Forward = resouce[1].position - resouce[0].position;
            // Vector3.Angle is unsigned (0 to 180), so the sign of the cross product's z picks the
            // turn direction.
            int SignOfZ =
                Vector3.Cross(first_Forward, offset.towards).z > 0 ?
                1 : -1;
            float offsetRadin = Vector3.Angle(first_Forward, offset.towards) * Mathf.Deg2Rad * SignOfZ;


            List<Vector3> tempData = new List<Vector3>();
            for (int i = 0; i < resouce.Count; i++)
            {
                Vector3 data = resouce[i].position;
                data = data.RotationZ(offsetRadin);
                tempData.Add(data);
            }

            for (int i = 0; i < resouce.Count; i++)
            {
                outVertexList.Add(new UIVertex()
                {
                    position = new Vector3(tempData[i].x + offset.towards.x, tempData[i].y + offset.towards.y, tempData[i].z),
                    normal = resouce[i].normal,
                    tangent = resouce[i].tangent,
                    color = resouce[i].color,
                    uv0 = resouce[i].uv0,
                    uv1 = resouce[i].uv1,
                    uv2 = resouce[i].uv2,
                    uv3 = resouce[i].uv3
                });
            }
        }

        private bool GetVectorDistributeInCycle(OffsetData offsetData, int segment,int index)
        {
            index = Mathf.Max(1, index);
            // Angular step in radians is a full circle divided by segment. With 10 copies the step
            // is 36°, so index 3 sits 108° from the start.
            float fractor = (Mathf.PI*2 / segment) * index;
            offsetData.towards = StartPos.RotationZ(fractor);
            offsetData.offsetRadian = fractor;
            // Copies beyond IntervalDegree, which is in degrees, are dropped. For example, an
            // interval of 180 with 10 copies keeps indexes 1 to 5.
            if(fractor*Mathf.Rad2Deg<= IntervalDegree)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Dashed line made of copyNum copies of the Image mesh spaced OffsetX apart along x, with the
    /// whole row turned by RotateAngle degrees.
    /// </summary>
    public class ImaginaryLine : Image
    {
        public float RotateAngle;

        private float RadianX { get; set; }

        public float OffsetX = 30;
        public int copyNum = 10;
        protected override void OnPopulateMesh(VertexHelper toFill)
        {//绘制自身形状

            RadianX = Mathf.Deg2Rad * RotateAngle;
            // At least one copy is always drawn.
            int copynum = Mathf.Max(1, copyNum);
            base.OnPopulateMesh(toFill);
            List<UIVertex> resouceVertexList = new List<UIVertex>();
            toFill.GetUIVertexStream(resouceVertexList);
            toFill.Clear();

            List<UIVertex> outputVertexList = new List<UIVertex>();
            for (int i = 0; i < copynum; i++)
            {
                CopyLineVertex(resouceVertexList, outputVertexList, OffsetX * i);
            }

            toFill.AddUIVertexTriangleStream(outputVertexList);
        }


        /// <summary>
        /// 复制直线上的顶点
        /// </summary>
        /// <param name="resouce">顶点数据资源</param>
        /// <param name="outVertexList">复制后返回的顶点信息</param>
        private void CopyLineVertex(List<UIVertex> resouce, List<UIVertex> outVertexList, float offsetX)
        {
            List<Vector3> tempData = new List<Vector3>();
            for (int i = 0; i < resouce.Count; i++)
            {
                // The shift is applied before the rotation, so the spacing follows the rotated
                // direction. With OffsetX 30 and 10 copies, the offsets run from 0 to 270.
                Vector3 data = new Vector3(resouce[i].position.x + offsetX, resouce[i].position.y, resouce[i].position.z);
                data = data.RotationZ(RadianX);
                tempData.Add(data);
            }

            for (int i = 0; i < resouce.Count; i++)
            {
                outVertexList.Add(new UIVertex()
                {
                    position = tempData[i],
                    normal = resouce[i].normal,
                    tangent = resouce[i].tangent,
                    color = resouce[i].color,
                    uv0 = resouce[i].uv0,
                    uv1 = resouce[i].uv1,
                    uv2 = resouce[i].uv2,
                    uv3 = resouce[i].uv3
                });
            }
        }
    }
}
