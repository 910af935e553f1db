// Stand-in for the Unity engine: Texture, Texture2D (a real pixel buffer, PNG in and out) and RenderTexture.
using System;

namespace UnityEngine
{
    public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
    public enum TextureWrapMode { Repeat = 0, Clamp = 1 }

    public class Texture : Object
    {
        public FilterMode filterMode = FilterMode.Bilinear;
        public TextureWrapMode wrapMode = TextureWrapMode.Repeat;

        public virtual int width { get { return 0; } }
        public virtual int height { get { return 0; } }
    }

    // Its contents are never drawn; what a camera would render into it reads back as transparent black.
    public class RenderTexture : Texture
    {
        int w, h;
        public int depth;

        public RenderTexture(int width, int height, int depth) { w = width; h = height; this.depth = depth; }

        public override int width { get { return w; } }
        public override int height { get { return h; } }

        // Where ReadPixels reads from; null means the screen.
        public static RenderTexture active;

        internal static void ResetActive() { active = null; }
    }

    // Pixels are stored as Color32, row 0 at the bottom, as Unity does for 8-bit formats.
    public class Texture2D : Texture
    {
        int w, h;
        Color32[] pixels;
        public TextureFormat format;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

        /// <summary>
        /// mipChain is ignored and only one level of pixels is kept, whereas Unity allocates a mip
        /// chain when it is true.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            w = Math.Max(width, 0);
            h = Math.Max(height, 0);
            format = textureFormat;
            pixels = new Color32[w * h];
            if (!HasAlpha(format)) for (int i = 0; i < pixels.Length; i++) pixels[i].a = 255;
        }

        public override int width { get { return w; } }
        public override int height { get { return h; } }

        public Color GetPixel(int x, int y)
        {
            if (w == 0 || h == 0) return default(Color);
            return pixels[Index(x, y)];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (w == 0 || h == 0) return;
            pixels[Index(x, y)] = Store(color);
        }

        public Color[] GetPixels() { return GetPixels(0, 0, w, h); }
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            var result = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++)
                    result[j * blockWidth + i] = pixels[CheckedIndex(x + i, y + j)];
            return result;
        }

        public void SetPixels(Color[] colors) { SetPixels(0, 0, w, h, colors); }
        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            if (colors == null || colors.Length < blockWidth * blockHeight)
                throw new ArgumentException("Array size must be at least width*height");
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++)
                    pixels[CheckedIndex(x + i, y + j)] = Store(colors[j * blockWidth + i]);
        }

        // Nothing is uploaded anywhere: the pixels are already what the texture holds.
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        /// <summary>
        /// Both flags are ignored: no mipmaps are built and the pixels stay readable, whereas Unity
        /// with makeNoLongerReadable true frees its CPU copy so later reads fail.
        /// </summary>
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }

        // Copies a block of the active RenderTexture (transparent black) or of the screen (opaque black) to (destX, destY).
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true)
        {
            RenderTexture target = RenderTexture.active;
            int srcW = target != null ? target.width : Screen.width;
            int srcH = target != null ? target.height : Screen.height;
            Color blank = target != null ? new Color(0f, 0f, 0f, 0f) : new Color(0f, 0f, 0f, 1f);
            int x0 = (int)source.x, y0 = (int)source.y, bw = (int)source.width, bh = (int)source.height;
            for (int j = 0; j < bh; j++)
                for (int i = 0; i < bw; i++)
                {
                    int sx = x0 + i, sy = y0 + j, dx = destX + i, dy = destY + j;
                    if (sx < 0 || sy < 0 || sx >= srcW || sy >= srcH) continue;
                    if (dx < 0 || dy < 0 || dx >= w || dy >= h) continue;
                    pixels[dy * w + dx] = Store(blank);
                }
        }

        public byte[] EncodeToPNG() { return Png.Encode(w, h, pixels, HasAlpha(format)); }

        // Reads a PNG; the texture takes the image's size and becomes ARGB32. False, and unchanged, for other data.
        public bool LoadImage(byte[] data) { return LoadImage(data, false); }
        /// <summary>
        /// markNonReadable is ignored, so the pixels stay readable; JPEG data, which Unity also
        /// loads, returns false here.
        /// </summary>
        public bool LoadImage(byte[] data, bool markNonReadable)
        {
            int iw, ih;
            Color32[] decoded;
            if (data == null || !Png.TryDecode(data, out iw, out ih, out decoded)) return false;
            w = iw;
            h = ih;
            pixels = decoded;
            format = TextureFormat.ARGB32;
            return true;
        }

        static bool HasAlpha(TextureFormat f) { return f != TextureFormat.RGB24; }

        Color32 Store(Color32 c)
        {
            if (format == TextureFormat.RGB24) c.a = 255;
            return c;
        }

        int Index(int x, int y)
        {
            if (wrapMode == TextureWrapMode.Repeat) { x = Wrap(x, w); y = Wrap(y, h); }
            else { x = Math.Clamp(x, 0, w - 1); y = Math.Clamp(y, 0, h - 1); }
            return y * w + x;
        }

        int CheckedIndex(int x, int y)
        {
            if (x < 0 || y < 0 || x >= w || y >= h) throw new ArgumentException("Texture rectangle is out of bounds");
            return y * w + x;
        }

        static int Wrap(int v, int n) { v %= n; return v < 0 ? v + n : v; }
    }
}
