// Stand-in for the Unity engine (Texture, Texture2D): not the engine itself, only what the game's scripts call.
// A Texture2D keeps its size and the pixels set on it; EncodeToPNG writes them as a real PNG file, LoadImage reads the
// size of a PNG or JPEG (its pixels are not decoded). There is no screen, so ReadPixels reads black.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    /// <summary>
    /// Texture2D keeps its pixels in a Color array that is made on first use and made again, blank,
    /// whenever width times height no longer fits it. SetPixel wraps its coordinates into the
    /// texture and does nothing on a zero-sized one. EncodeToPNG compresses every row, each led by
    /// a zero filter byte, into one IDAT chunk between IHDR and IEND, and closes each chunk with
    /// its CRC.
    /// </summary>
    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, ARGB32 = 5 }

    public class Texture : Object
    {
        protected int texWidth, texHeight;
        public virtual int width { get { return texWidth; } set { texWidth = value; } }
        public virtual int height { get { return texHeight; } set { texHeight = value; } }
    }

    public sealed class Texture2D : Texture
    {
        private Color[] pixels;

        /// <summary>A placeholder texture (as Resources.Load gives): 2x2.</summary>
        internal Texture2D() : this(2, 2) { }
        public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, true) { }
        /// <summary>
        /// The format and mipmap arguments are ignored here, while Unity stores the pixels in the
        /// format it is given.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            texWidth = Math.Max(0, width); texHeight = Math.Max(0, height); name = "";
        }

        private Color[] Pixels()
        {
            if (pixels == null || pixels.Length != texWidth * texHeight) pixels = new Color[texWidth * texHeight];
            return pixels;
        }
        private int Index(int x, int y)
        {
            if (texWidth == 0 || texHeight == 0) return -1;
            x = ((x % texWidth) + texWidth) % texWidth; y = ((y % texHeight) + texHeight) % texHeight;
            return y * texWidth + x;
        }

        public void SetPixel(int x, int y, Color color) { int i = Index(x, y); if (i >= 0) Pixels()[i] = color; }
        /// <summary>
        /// Both Apply overloads do nothing here; in Unity, Apply uploads the pixels set so far to
        /// the graphics card.
        /// </summary>
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }

        /// <summary>Reads from the screen; nothing is drawn, so the pixels read are black.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            var black = new Color(0f, 0f, 0f, 1f);
            for (int y = 0; y < (int)source.height; y++) for (int x = 0; x < (int)source.width; x++)
                    if (destX + x < texWidth && destY + y < texHeight) SetPixel(destX + x, destY + y, black);
        }

        /// <summary>Takes the size of a PNG or JPEG image; its pixels are not decoded (they stay as they were).</summary>
        public bool LoadImage(byte[] data)
        {
            int w, h;
            if (!ImageSize(data, out w, out h)) return false;
            texWidth = w; texHeight = h; pixels = null;
            return true;
        }

        /// <summary>The pixels as an 8-bit RGBA PNG file.</summary>
        public byte[] EncodeToPNG()
        {
            Color[] p = Pixels();
            var raw = new MemoryStream();
            using (var z = new ZLibStream(raw, CompressionLevel.Fastest, true))
            {
                var row = new byte[1 + texWidth * 4];
                for (int y = texHeight - 1; y >= 0; y--)  // PNG rows go top down; a texture's row 0 is the bottom
                {
                    for (int x = 0; x < texWidth; x++)
                    {
                        Color c = p[y * texWidth + x];
                        row[1 + x * 4] = ToByte(c.r); row[2 + x * 4] = ToByte(c.g); row[3 + x * 4] = ToByte(c.b); row[4 + x * 4] = ToByte(c.a);
                    }
                    z.Write(row, 0, row.Length);
                }
            }
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            var ihdr = new byte[13];
            BigEndian(ihdr, 0, texWidth); BigEndian(ihdr, 4, texHeight);
            ihdr[8] = 8; ihdr[9] = 6;
            Chunk(png, "IHDR", ihdr);
            Chunk(png, "IDAT", raw.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        internal override Object CloneAsset()
        {
            var copy = (Texture2D)base.CloneAsset();
            if (pixels != null) copy.pixels = (Color[])pixels.Clone();
            return copy;
        }

        private static byte ToByte(float f) { return (byte)Math.Round(Math.Max(0f, Math.Min(1f, f)) * 255f); }
        private static void BigEndian(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
        private static void Chunk(Stream s, string type, byte[] data)
        {
            var head = new byte[8];
            BigEndian(head, 0, data.Length);
            for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
            s.Write(head, 0, 8);
            s.Write(data, 0, data.Length);
            uint crc = Crc(Crc(0xFFFFFFFFu, head, 4, 4), data, 0, data.Length) ^ 0xFFFFFFFFu;
            var tail = new byte[4];
            BigEndian(tail, 0, (int)crc);
            s.Write(tail, 0, 4);
        }
        private static uint[] crcTable;
        private static uint Crc(uint crc, byte[] data, int start, int count)
        {
            if (crcTable == null)
            {
                var t = new uint[256];
                for (uint n = 0; n < 256; n++) { uint c = n; for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1; t[n] = c; }
                crcTable = t;
            }
            for (int i = start; i < start + count; i++) crc = crcTable[(crc ^ data[i]) & 0xFF] ^ (crc >> 8);
            return crc;
        }

        internal static bool ImageSize(byte[] d, out int w, out int h)
        {
            w = h = 0;
            if (d == null) return false;
            if (d.Length >= 24 && d[0] == 137 && d[1] == 80 && d[2] == 78 && d[3] == 71)
            {
                w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
                h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
                return true;
            }
            if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8)
            {
                int i = 2;
                while (i + 9 < d.Length)
                {
                    if (d[i] != 0xFF) { i++; continue; }
                    byte marker = d[i + 1];
                    int len = (d[i + 2] << 8) | d[i + 3];
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    {
                        h = (d[i + 5] << 8) | d[i + 6];
                        w = (d[i + 7] << 8) | d[i + 8];
                        return true;
                    }
                    i += 2 + len;
                }
            }
            return false;
        }
    }
}
