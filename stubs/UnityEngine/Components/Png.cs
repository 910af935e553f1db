// Stand-in for the Unity engine: the PNG writer and reader behind Texture2D.EncodeToPNG and LoadImage.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    // Pixels are Color32, row 0 at the bottom (Unity's order); PNG rows run from the top.
    internal static class Png
    {
        static readonly byte[] Signature = { 137, 80, 78, 71, 13, 10, 26, 10 };
        static uint[] crcTable;

        // 8-bit RGBA (color type 6) or RGB (color type 2), filter None on every row.
        public static byte[] Encode(int width, int height, Color32[] pixels, bool alpha)
        {
            int bpp = alpha ? 4 : 3;
            var raw = new byte[(width * bpp + 1) * height];
            int k = 0;
            for (int row = 0; row < height; row++)
            {
                raw[k++] = 0;
                int y = height - 1 - row;
                for (int x = 0; x < width; x++)
                {
                    Color32 c = pixels[y * width + x];
                    raw[k++] = c.r; raw[k++] = c.g; raw[k++] = c.b;
                    if (alpha) raw[k++] = c.a;
                }
            }

            var output = new MemoryStream();
            output.Write(Signature, 0, Signature.Length);
            var ihdr = new byte[13];
            WriteBE(ihdr, 0, (uint)width);
            WriteBE(ihdr, 4, (uint)height);
            ihdr[8] = 8;
            ihdr[9] = (byte)(alpha ? 6 : 2);
            WriteChunk(output, "IHDR", ihdr);
            var compressed = new MemoryStream();
            using (var z = new ZLibStream(compressed, CompressionLevel.Optimal, true)) z.Write(raw, 0, raw.Length);
            WriteChunk(output, "IDAT", compressed.ToArray());
            WriteChunk(output, "IEND", new byte[0]);
            return output.ToArray();
        }

        // Non-interlaced PNGs of 8 or 16 bits per channel (grey, grey+alpha, RGB, RGBA) or 8-bit palette; all filters.
        public static bool TryDecode(byte[] data, out int width, out int height, out Color32[] pixels)
        {
            width = height = 0;
            pixels = null;
            try { return Decode(data, ref width, ref height, ref pixels); }
            catch (Exception e) when (e is IndexOutOfRangeException || e is InvalidDataException || e is ArgumentException || e is IOException)
            {
                width = height = 0;
                pixels = null;
                return false;
            }
        }

        static bool Decode(byte[] data, ref int width, ref int height, ref Color32[] pixels)
        {
            // Only PNG data gets past this check; Unity's LoadImage also accepts JPG data.
            if (data.Length < Signature.Length) return false;
            for (int i = 0; i < Signature.Length; i++) if (data[i] != Signature[i]) return false;

            int bitDepth = 0, colorType = 0, interlace = 0;
            byte[] palette = null, paletteAlpha = null;
            var idat = new MemoryStream();
            int pos = Signature.Length;
            bool sawHeader = false;
            while (pos + 8 <= data.Length)
            {
                int length = (int)ReadBE(data, pos);
                string type = Encoding.ASCII.GetString(data, pos + 4, 4);
                int body = pos + 8;
                if (length < 0 || body + length + 4 > data.Length) return false;
                if (type == "IHDR")
                {
                    width = (int)ReadBE(data, body);
                    height = (int)ReadBE(data, body + 4);
                    bitDepth = data[body + 8];
                    colorType = data[body + 9];
                    interlace = data[body + 12];
                    sawHeader = true;
                }
                else if (type == "PLTE") { palette = new byte[length]; Array.Copy(data, body, palette, 0, length); }
                else if (type == "tRNS") { paletteAlpha = new byte[length]; Array.Copy(data, body, paletteAlpha, 0, length); }
                else if (type == "IDAT") idat.Write(data, body, length);
                else if (type == "IEND") break;
                pos = body + length + 4;
            }
            if (!sawHeader || width <= 0 || height <= 0 || interlace != 0) return false;

            int channels;
            switch (colorType)
            {
                case 0: channels = 1; break;
                case 2: channels = 3; break;
                case 3: channels = 1; break;
                case 4: channels = 2; break;
                case 6: channels = 4; break;
                default: return false;
            }
            if (colorType == 3 ? (bitDepth != 8 || palette == null) : (bitDepth != 8 && bitDepth != 16)) return false;

            int bpp = channels * bitDepth / 8;          // bytes per pixel
            int stride = width * bpp;
            var raw = new byte[(stride + 1) * height];
            idat.Position = 0;
            using (var z = new ZLibStream(idat, CompressionMode.Decompress))
            {
                int read = 0, n;
                while (read < raw.Length && (n = z.Read(raw, read, raw.Length - read)) > 0) read += n;
                if (read < raw.Length) return false;
            }

            var current = new byte[stride];
            var previous = new byte[stride];
            pixels = new Color32[width * height];
            for (int row = 0; row < height; row++)
            {
                int start = row * (stride + 1);
                byte filter = raw[start];
                for (int i = 0; i < stride; i++)
                {
                    int x = raw[start + 1 + i];
                    int a = i >= bpp ? current[i - bpp] : 0;
                    int b = previous[i];
                    int c = i >= bpp ? previous[i - bpp] : 0;
                    switch (filter)
                    {
                        case 0: break;
                        case 1: x += a; break;
                        case 2: x += b; break;
                        case 3: x += (a + b) >> 1; break;
                        case 4: x += Paeth(a, b, c); break;
                        default: return false;
                    }
                    current[i] = (byte)x;
                }

                int y = height - 1 - row;
                for (int px = 0; px < width; px++)
                {
                    int o = px * bpp;
                    int step = bitDepth / 8;       // 16-bit samples keep their high byte
                    Color32 col;
                    switch (colorType)
                    {
                        case 0: { byte g = current[o]; col = new Color32(g, g, g, 255); break; }
                        case 4: { byte g = current[o]; col = new Color32(g, g, g, current[o + step]); break; }
                        case 2: col = new Color32(current[o], current[o + step], current[o + 2 * step], 255); break;
                        case 6: col = new Color32(current[o], current[o + step], current[o + 2 * step], current[o + 3 * step]); break;
                        default:
                            {
                                int idx = current[o];
                                if (idx * 3 + 2 >= palette.Length) return false;
                                byte alpha = paletteAlpha != null && idx < paletteAlpha.Length ? paletteAlpha[idx] : (byte)255;
                                col = new Color32(palette[idx * 3], palette[idx * 3 + 1], palette[idx * 3 + 2], alpha);
                                break;
                            }
                    }
                    pixels[y * width + px] = col;
                }
                var t = previous; previous = current; current = t;
            }
            return true;
        }

        static int Paeth(int a, int b, int c)
        {
            int p = a + b - c;
            int pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
            if (pa <= pb && pa <= pc) return a;
            return pb <= pc ? b : c;
        }

        static void WriteChunk(Stream s, string type, byte[] body)
        {
            var head = new byte[8];
            WriteBE(head, 0, (uint)body.Length);
            Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
            s.Write(head, 0, 8);
            s.Write(body, 0, body.Length);
            uint crc = Crc(head, 4, 4, 0xFFFFFFFFu);
            crc = Crc(body, 0, body.Length, crc) ^ 0xFFFFFFFFu;
            var tail = new byte[4];
            WriteBE(tail, 0, crc);
            s.Write(tail, 0, 4);
        }

        static uint Crc(byte[] buf, int offset, int count, uint crc)
        {
            if (crcTable == null)
            {
                var table = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                    table[n] = c;
                }
                crcTable = table;
            }
            for (int i = offset; i < offset + count; i++) crc = crcTable[(crc ^ buf[i]) & 0xFF] ^ (crc >> 8);
            return crc;
        }

        static void WriteBE(byte[] b, int o, uint v) { b[o] = (byte)(v >> 24); b[o + 1] = (byte)(v >> 16); b[o + 2] = (byte)(v >> 8); b[o + 3] = (byte)v; }
        static uint ReadBE(byte[] b, int o) { return (uint)(b[o] << 24 | b[o + 1] << 16 | b[o + 2] << 8 | b[o + 3]); }
    }
}
