// Stand-in for the Unity engine's textures (UnityEngine): Texture and Texture2D hold pixels in memory
// (row 0 at the bottom) and EncodeToPNG writes a real PNG file image.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }

    public partial class Texture : Object
    {
        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
    }

    public partial class Texture2D : Texture
    {
        Color[] _pixels;

        readonly TextureFormat format;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            format = textureFormat;
            _pixels = new Color[width * height];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < width && y < height)
                _pixels[y * width + x] = color;
        }

        public Color GetPixel(int x, int y)
        {
            return _pixels[y * width + x];
        }

        // Copies the given screen area to (destX, destY). Nothing is rendered here, so the screen reads as opaque black.
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height; y++)
                for (int x = 0; x < (int)source.width; x++)
                    SetPixel(destX + x, destY + y, Color.black);
        }

        // Pixels live in memory already; there is no GPU copy to update.
        public void Apply() { }

        public byte[] EncodeToPNG()
        {
            bool alpha = format != TextureFormat.RGB24;
            int bpp = alpha ? 4 : 3;
            var raw = new MemoryStream();
            // PNG rows run top to bottom; each row starts with filter type 0.
            for (int y = height - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < width; x++)
                {
                    Color c = _pixels[y * width + x];
                    raw.WriteByte(ToByte(c.r));
                    raw.WriteByte(ToByte(c.g));
                    raw.WriteByte(ToByte(c.b));
                    if (alpha) raw.WriteByte(ToByte(c.a));
                }
            }
            var zipped = new MemoryStream();
            using (var z = new ZLibStream(zipped, CompressionLevel.Optimal, true))
                raw.WriteTo(z);

            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var ihdr = new byte[13];
            PutInt(ihdr, 0, width);
            PutInt(ihdr, 4, height);
            ihdr[8] = 8;                      // bits per channel
            ihdr[9] = (byte)(alpha ? 6 : 2);  // colour type: RGBA or RGB
            WriteChunk(png, "IHDR", ihdr);
            WriteChunk(png, "IDAT", zipped.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static byte ToByte(float v) => (byte)Math.Round(Math.Clamp(v, 0f, 1f) * 255f);

        static void PutInt(byte[] b, int at, int v)
        {
            b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v;
        }

        static void WriteChunk(Stream s, string type, byte[] data)
        {
            var head = new byte[8];
            PutInt(head, 0, data.Length);
            Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
            s.Write(head);
            s.Write(data);
            var crc = new byte[4];
            PutInt(crc, 0, (int)Crc32(head, 4, 4, data));
            s.Write(crc);
        }

        // CRC-32 (polynomial 0xEDB88320) over the chunk type and data.
        static uint Crc32(byte[] a, int start, int count, byte[] b)
        {
            uint c = 0xFFFFFFFF;
            void Feed(byte v)
            {
                c ^= v;
                for (int k = 0; k < 8; k++)
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
            }
            for (int i = start; i < start + count; i++) Feed(a[i]);
            foreach (byte v in b) Feed(v);
            return c ^ 0xFFFFFFFF;
        }
    }
}
