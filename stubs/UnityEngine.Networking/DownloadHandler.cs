// Stand-in for UnityEngine.Networking.DownloadHandler, DownloadHandlerBuffer and DownloadHandlerTexture
// (Unity engine): they keep the received body. DownloadHandlerTexture gives a Texture2D sized from the
// PNG header; no pixels are decoded. Not an image -> texture is null.
using System;
using System.Collections.Generic;

namespace UnityEngine.Networking
{
    public abstract class DownloadHandler : IDisposable
    {
        private byte[] m_Data;

        public byte[] data { get { return m_Data; } }

        internal virtual void Complete(byte[] body) { m_Data = body ?? new byte[0]; }

        public virtual void Dispose() { }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler { }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        private Texture2D m_Texture;

        public DownloadHandlerTexture(bool readable) { }

        public Texture2D texture { get { return m_Texture; } }

        internal override void Complete(byte[] body)
        {
            base.Complete(body);
            int w, h;
            m_Texture = ImageSize(data, out w, out h) ? new Texture2D(w, h) : null;
        }

        private static int BE16(byte[] b, int i) { return b[i] << 8 | b[i + 1]; }

        private static bool ImageSize(byte[] b, out int w, out int h)
        {
            w = h = 0;
            if (b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
            { w = BE16(b, 16) << 16 | BE16(b, 18); h = BE16(b, 20) << 16 | BE16(b, 22); }
            return w > 0 && h > 0;
        }
    }
}
