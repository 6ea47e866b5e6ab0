// Stand-in for UnityEngine.ImageConversion: LoadImage decodes PNG data (8 bits a channel, any colour type, not interlaced)
// into the texture and resizes it to the picture; other data leaves the texture as it is and gives false.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public static class ImageConversion
    {
        public static bool LoadImage(this Texture2D tex, byte[] data)
        {
            // Only the first two signature bytes are looked at, and chunk CRCs are never checked,
            // so damaged PNG data can still load; Unity also decodes JPG data, which gives false
            // in this stub.
            if (data == null || data.Length < 8 || data[0] != 0x89 || data[1] != (byte)'P') return false;
            int w = 0, h = 0, depth = 0, type = 0, interlace = 0;
            byte[] palette = null, alpha = null;
            var idat = new MemoryStream();
            for (int p = 8; p + 8 <= data.Length;)
            {
                int len = BigEndian(data, p), at = p + 8;
                string kind = Encoding.ASCII.GetString(data, p + 4, 4);
                if (kind == "IHDR") { w = BigEndian(data, at); h = BigEndian(data, at + 4); depth = data[at + 8]; type = data[at + 9]; interlace = data[at + 12]; }
                else if (kind == "PLTE") palette = data.AsSpan(at, len).ToArray();
                else if (kind == "tRNS") alpha = data.AsSpan(at, len).ToArray();
                else if (kind == "IDAT") idat.Write(data, at, len);
                else if (kind == "IEND") break;
                p = at + len + 4;
            }
            if (depth != 8 || interlace != 0 || w <= 0 || h <= 0 || (type == 3 && palette == null)) return false;
            int channels = type == 2 ? 3 : type == 4 ? 2 : type == 6 ? 4 : 1, stride = w * channels;
            var raw = new byte[(stride + 1) * h];
            idat.Position = 0;
            using (var z = new ZLibStream(idat, CompressionMode.Decompress))
                for (int n = 0, r; n < raw.Length && (r = z.Read(raw, n, raw.Length - n)) > 0;) n += r;
            // Undo each row's filter (none, sub, up, average, Paeth).
            var px = new byte[stride * h];
            for (int y = 0; y < h; y++)
                for (int x = 0, f = raw[y * (stride + 1)]; x < stride; x++)
                {
                    int a = x >= channels ? px[y * stride + x - channels] : 0, b = y > 0 ? px[(y - 1) * stride + x] : 0;
                    int c = x >= channels && y > 0 ? px[(y - 1) * stride + x - channels] : 0, pa = Math.Abs(b - c), pb = Math.Abs(a - c), pc = Math.Abs(a + b - 2 * c);
                    int predictor = f == 1 ? a : f == 2 ? b : f == 3 ? (a + b) / 2 : f == 4 ? (pa <= pb && pa <= pc ? a : pb <= pc ? b : c) : 0;
                    px[y * stride + x] = (byte)(raw[y * (stride + 1) + 1 + x] + predictor);
                }
            tex.Resize(w, h);
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    int i = y * stride + x * channels, k = px[i];
                    var col = type == 2 ? new Color32(px[i], px[i + 1], px[i + 2], 255)
                            : type == 6 ? new Color32(px[i], px[i + 1], px[i + 2], px[i + 3])
                            : type == 4 ? new Color32(px[i], px[i], px[i], px[i + 1])
                            : type == 3 ? new Color32(palette[3 * k], palette[3 * k + 1], palette[3 * k + 2], alpha != null && k < alpha.Length ? alpha[k] : (byte)255)
                            : new Color32(px[i], px[i], px[i], 255);
                    tex.SetPixel(x, h - 1 - y, col);  // PNG rows run from the top, texture rows from the bottom
                }
            return true;
        }
        static int BigEndian(byte[] d, int i) { return d[i] << 24 | d[i + 1] << 16 | d[i + 2] << 8 | d[i + 3]; }
    }
}
