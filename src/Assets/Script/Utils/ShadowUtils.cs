/*
 * Fits an orthographic light camera around a volume, as seen from the light's current orientation.
 * One overload builds the main camera's eight frustum corners in camera space, moves them to world
 * space and centres the light on the frustum midpoint. The other centres the light on a Bounds.
 * Both then express the corners in light space through the shared _vList, use the largest absolute
 * x and y as half-extents and the z range as depth, and pull the light back when corners lie
 * behind it. The light's rotation is never changed, so it must already be aimed.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Assets.Script.Utils
{
    public static class ShadowUtils
    {
        /// <summary>
        /// Scratch list for the eight light-space corners; each overload clears and refills it
        /// before scanning.
        /// </summary>
        private static List<Vector4> _vList = new List<Vector4>();
        
        public static void SetLightCamera(Camera mainCamera, Camera lightCamera)
        {
            // fieldOfView is the vertical angle in degrees, so Tan(fov/2) in radians gives
            // half-height per unit depth: 60° gives about 0.577, so at a near plane of 0.3 the
            // half-height is about 0.173, and the half-width is that times aspect.
            float fovRadians = (mainCamera.fieldOfView / 180f) * Mathf.PI;
            //包围盒八个点的左边求取
            var v1 = new Vector4(-mainCamera.aspect * Mathf.Tan(fovRadians / 2) * mainCamera.nearClipPlane,
                Mathf.Tan(fovRadians / 2) * mainCamera.nearClipPlane, mainCamera.nearClipPlane, 1);
            var v2 = new Vector4(mainCamera.aspect * Mathf.Tan(fovRadians / 2) * mainCamera.nearClipPlane,
                Mathf.Tan(fovRadians / 2) * mainCamera.nearClipPlane, mainCamera.nearClipPlane, 1);
            var v3 = new Vector4(-mainCamera.aspect * Mathf.Tan(fovRadians / 2) * mainCamera.nearClipPlane,
                -Mathf.Tan(fovRadians / 2) * mainCamera.nearClipPlane, mainCamera.nearClipPlane, 1);
            var v4 = new Vector4(mainCamera.aspect * Mathf.Tan(fovRadians / 2) * mainCamera.nearClipPlane,
                -Mathf.Tan(fovRadians / 2) * mainCamera.nearClipPlane, mainCamera.nearClipPlane, 1);

            // The far-plane corners repeat the near-plane pattern at farClipPlane; w = 1 on all
            // eight so the matrix's translation applies.
            var v5 = new Vector4(-mainCamera.aspect * Mathf.Tan(fovRadians / 2) * mainCamera.farClipPlane,
                Mathf.Tan(fovRadians / 2) * mainCamera.farClipPlane, mainCamera.farClipPlane, 1);
            var v6 = new Vector4(mainCamera.aspect * Mathf.Tan(fovRadians / 2) * mainCamera.farClipPlane,
                Mathf.Tan(fovRadians / 2) * mainCamera.farClipPlane, mainCamera.farClipPlane, 1);
            var v7 = new Vector4(-mainCamera.aspect * Mathf.Tan(fovRadians / 2) * mainCamera.farClipPlane,
                -Mathf.Tan(fovRadians / 2) * mainCamera.farClipPlane, mainCamera.farClipPlane, 1);
            var v8 = new Vector4(mainCamera.aspect * Mathf.Tan(fovRadians / 2) * mainCamera.farClipPlane,
                -Mathf.Tan(fovRadians / 2) * mainCamera.farClipPlane, mainCamera.farClipPlane, 1);
            //求取相机的转换矩阵
            var m4_1 = mainCamera.transform.localToWorldMatrix;
            //将八个顶点转化为世界坐标。
            var p1 = m4_1 * v1;
            var p2 = m4_1 * v2;
            var p3 = m4_1 * v3;
            var p4 = m4_1 * v4;
            var p5 = m4_1 * v5;
            var p6 = m4_1 * v6;
            var p7 = m4_1 * v7;
            var p8 = m4_1 * v8;
            //求取视椎体的中点
            Vector4 centerNear = (p1 + p2 + p3 + p4) / 4;
            Vector4 centerFar = (p5 + p6 + p7 + p8) / 4;
            //求取中点的中间点
            var lightPos = (centerNear + centerFar) / 2; //世界坐标。
            //将灯光移动至中间点。
            lightCamera.transform.position = lightPos;
            //这个矩阵吧世界坐标转化为灯光的坐标系中。
            var m4_2 = lightCamera.transform.worldToLocalMatrix;
            //将视椎体的八个点，转化为灯光的坐标。
            Vector4 P1 = m4_2 * p1;
            Vector4 P2 = m4_2 * p2;
            Vector4 P3 = m4_2 * p3;
            Vector4 P4 = m4_2 * p4;
            Vector4 P5 = m4_2 * p5;
            Vector4 P6 = m4_2 * p6;
            Vector4 P7 = m4_2 * p7;
            Vector4 P8 = m4_2 * p8;
            //求取灯光下的包围盒！
            _vList.Clear();
               _vList.Add(P1);
               _vList.Add(P2);
               _vList.Add(P3);
               _vList.Add(P4);
               _vList.Add(P5);
               _vList.Add(P6);
               _vList.Add(P7);
               _vList.Add(P8);
            // The start values let the first corner replace them. x and y track absolute values
            // because the orthographic box is symmetric about the light's axis, while z keeps its
            // sign to find how far the corners reach in front of and behind the light.
            float xMax = float.MinValue;
            float yMax = float.MinValue;
            float zMax = float.MinValue;
            float zMin = float.MaxValue;
            for (int i = 0; i < _vList.Count; i++)
            {
                var corner = _vList[i];
                if (Mathf.Abs(corner.x) > xMax)
                {
                    xMax = Mathf.Abs(corner.x);
                }
                if (Mathf.Abs(corner.y) > yMax)
                {
                    yMax = Mathf.Abs(corner.y);
                }

                if (corner.z > zMax)
                {
                    zMax = corner.z;
                }

                if (corner.z < zMin)
                {
                    zMin = corner.z;
                }
            }
            //判断一下灯光的近平面是否和物体有相交！
            if (zMin<0)
            {
                // The light moves back along its forward axis by the deepest negative depth, so
                // near plane 0 sits at or behind every corner. The z values were measured before
                // the move, so zMax shifts by the same amount: corners spanning z = -3 to 7 move
                // the light back 3 and give zMax = 10.
                lightCamera.transform.position += -(lightCamera.transform.forward).normalized* Mathf.Abs(zMin);
                zMax -= zMin;
            }
            //设置完毕。
            lightCamera.orthographic = true;
            // Orthographic size is half the view height and the width is size times aspect, so
            // half-extents xMax = 8 and yMax = 4 give aspect 2, size 4 and a 16 by 8 box.
            lightCamera.aspect = (xMax / yMax);
            lightCamera.orthographicSize = yMax;
            lightCamera.nearClipPlane = 0;
            lightCamera.farClipPlane = Mathf.Abs(zMax);
        }

        /// <summary>
        /// Same fit for a world-space Bounds: the light is centred on b.center, and the box
        /// corners, taken relative to that centre, get only rotation and scale.
        /// </summary>
        public static void SetLightCamera(Bounds b, Camera lightCamera)
        {
            lightCamera.transform.position = b.center; //世界坐标。
            b.center = Vector3.zero; // the corners below are Vector3 (w = 0, no translation): take them relative to the light

            var m4_2 = lightCamera.transform.worldToLocalMatrix;
            // Eight min/max combinations in an order unlike the frustum corners; the loop only
            // takes extremes, so the order has no effect.
            Vector4 P1 = m4_2 * new Vector3(b.max.x, b.max.y, b.max.z);
            Vector4 P2 = m4_2 * new Vector3(b.max.x, b.min.y, b.max.z);
            Vector4 P3 = m4_2 * new Vector3(b.max.x, b.max.y, b.min.z);
            Vector4 P4 = m4_2 * new Vector3(b.min.x, b.max.y, b.max.z);
            Vector4 P5 = m4_2 * new Vector3(b.min.x, b.min.y, b.min.z);
            Vector4 P6 = m4_2 * new Vector3(b.min.x, b.max.y, b.min.z);
            Vector4 P7 = m4_2 * new Vector3(b.min.x, b.min.y, b.max.z);
            Vector4 P8 = m4_2 * new Vector3(b.max.x, b.min.y, b.min.z);
            _vList.Clear();
            _vList.Add(P1);
            _vList.Add(P2);
            _vList.Add(P3);
            _vList.Add(P4);
            _vList.Add(P5);
            _vList.Add(P6);
            _vList.Add(P7);
            _vList.Add(P8);
            float xMax = float.MinValue;
            float yMax = float.MinValue;
            float zMax = float.MinValue;
            float zMin = float.MaxValue;
            for (int i = 0; i < _vList.Count; i++)
            {
                var corner = _vList[i];
                if (Mathf.Abs(corner.x) > xMax)
                {
                    xMax = Mathf.Abs(corner.x);
                }
                if (Mathf.Abs(corner.y) > yMax)
                {
                    yMax = Mathf.Abs(corner.y);
                }

                if (corner.z > zMax)
                {
                    zMax = corner.z;
                }

                if (corner.z < zMin)
                {
                    zMin = corner.z;
                }
            }
            //判断一下灯光的近平面是否和物体有相交！
            if (zMin < 0)
            {
                // Same pull-back as the frustum overload, so every corner lies at or beyond near
                // plane 0.
                lightCamera.transform.position += -(lightCamera.transform.forward).normalized * Mathf.Abs(zMin);
                zMax -= zMin;
            }
            //设置完毕。
            lightCamera.orthographic = true;
            lightCamera.aspect = (xMax / yMax);
            lightCamera.orthographicSize = yMax;
            lightCamera.nearClipPlane = 0;
            lightCamera.farClipPlane = Mathf.Abs(zMax);
        }
    }
}
