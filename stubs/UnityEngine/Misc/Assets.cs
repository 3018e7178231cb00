// Stand-in for UnityEngine.Texture, Texture2D, RenderTexture(+Format), FilterMode, Sprite, Material, Shader,
// AudioClip, TextAsset and ImageConversion (Unity engine). There is no renderer and no art: these are named
// placeholders that keep the values set on them (sizes, shader, material properties, text).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum FilterMode { Bilinear = 1 }

    public enum RenderTextureFormat { ARGB32 = 0 }

    public class Texture : Object
    {
        internal int m_Width, m_Height;
        public int width => m_Width;
        public int height => m_Height;
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { m_Width = width; m_Height = height; }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        { m_Width = width; m_Height = height; this.depth = depth; this.format = format; }
        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }

        // pivot is normalised (0..1) as passed to Create; the property holds it in pixels, as Unity.
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) =>
            new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), name = texture != null ? texture.name : "" };
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

        // Any name gives a placeholder shader of that name (the same one each time).
        public static Shader Find(string name)
        {
            lock (s_Shaders)
            {
                if (!s_Shaders.TryGetValue(name ?? "", out Shader s)) s_Shaders[name ?? ""] = s = new Shader { name = name };
                return s;
            }
        }
    }

    public class Material : Object
    {
        Dictionary<string, object> m_Store;
        Dictionary<string, object> m_Props => m_Store ??= new Dictionary<string, object>(); // placeholders skip the ctor

        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }

        public Shader shader { get; set; }

        T Get<T>(string n) => m_Props.TryGetValue(n, out object v) && v is T t ? t : default;
        public void SetTexture(string n, Texture value) => m_Props[n] = value;
        public void SetMatrix(string n, Matrix4x4 value) => m_Props[n] = value;
        public Matrix4x4 GetMatrix(string n) => Get<Matrix4x4>(n);
    }

    public class AudioClip : Object
    {
        public AudioClip() { }
    }

    public class TextAsset : Object
    {
        public TextAsset() : this("") { }
        public TextAsset(string text) { this.text = text ?? ""; }
        public string text { get; }
        public override string ToString() => text;
    }

    public static class ImageConversion
    {
        // The stand-in keeps no pixels, and the only caller discards the bytes: nothing is encoded.
        public static byte[] EncodeToPNG(this Texture2D tex) => new byte[0];
    }
}
