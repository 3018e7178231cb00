// Stand-in for UnityEngine.Camera, CameraClearFlags and GL (Unity engine): no rendering; a camera keeps its
// settings and does the real projection math (view and projection matrices, world -> screen/viewport points).
// With the UI camera (orthographic size 5 at (0,0,-10)) a screen point (px, py) maps to ((px-667)/75, (py-375)/75).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2 }

    public class Camera : Behaviour
    {
        float? m_Aspect;

        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public int cullingMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; }
        public RenderTexture targetTexture { get; set; }

        public int pixelWidth => targetTexture != null ? targetTexture.width : Screen.width;
        public int pixelHeight => targetTexture != null ? targetTexture.height : Screen.height;

        public float aspect
        {
            get => m_Aspect ?? (pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight);
            set => m_Aspect = value;
        }

        public void Render() { }
        public void SetReplacementShader(Shader shader, string replacementTag) { }

        // World to camera space: camera looks down -z (OpenGL convention), as Unity.
        public Matrix4x4 worldToCameraMatrix => Matrix4x4.Scale(new Vector3(1f, 1f, -1f)) * transform.worldToLocalMatrix;

        public Matrix4x4 projectionMatrix => orthographic
            ? Matrix4x4.Ortho(-orthographicSize * aspect, orthographicSize * aspect, -orthographicSize, orthographicSize, nearClipPlane, farClipPlane)
            : Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane);

        // x, y in [0,1] across the view; z = distance in front of the camera.
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 v = worldToCameraMatrix.MultiplyPoint(position);
            float dist = -v.z;
            if (orthographic)
                return new Vector3(v.x / (orthographicSize * aspect) * 0.5f + 0.5f, v.y / orthographicSize * 0.5f + 0.5f, dist);
            float halfH = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f) * dist;
            if (Math.Abs(halfH) < 1e-12f) return new Vector3(0.5f, 0.5f, dist);
            return new Vector3(v.x / (halfH * aspect) * 0.5f + 0.5f, v.y / halfH * 0.5f + 0.5f, dist);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
        }

    }

    public static class GL
    {
        // The stand-in follows the OpenGL convention, where the GPU projection equals the camera's.
        public static Matrix4x4 GetGPUProjectionMatrix(Matrix4x4 proj, bool renderIntoTexture) => proj;
    }
}
