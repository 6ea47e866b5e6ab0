// Stand-in for the Unity build of ZXing.Net's BarcodeReader (Decode of a Color32[] picture): a thin class handing on
// to the real ZXing.Net package's BarcodeReaderGeneric (AutoRotate, Options, Decode).
using UnityEngine;

namespace ZXing
{
    public class BarcodeReader : BarcodeReaderGeneric
    {
        // Unity's pixel rows run bottom to top; ZXing reads the top row first, so the rows are turned over.
        public Result Decode(Color32[] rawColor32, int width, int height)
        {
            var bytes = new byte[width * height * 4];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    var c = rawColor32[(height - 1 - y) * width + x];
                    int i = (y * width + x) * 4;
                    bytes[i] = c.r; bytes[i + 1] = c.g; bytes[i + 2] = c.b; bytes[i + 3] = c.a;
                }
            return Decode(bytes, width, height, RGBLuminanceSource.BitmapFormat.RGBA32);
        }
    }
}
