using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;
using ZXing;
using ZXing.QrCode;

namespace Game.Tests
{
    // Area F: the QR-code scan (ErWeiMaScan). No start scene opens it; its scene is built here.
    public class AreaFTests
    {
        static ErWeiMaScan Scene()
        {
            World.Reset();
            var canvas = new GameObject("Canvas", typeof(RectTransform));
            var show = new GameObject("ShowImg", typeof(RectTransform)).AddComponent<RawImage>();
            show.transform.SetParent(canvas.transform, false);
            show.rectTransform.sizeDelta = new Vector2(300, 600);
            var info = new GameObject("InfoText", typeof(RectTransform)).AddComponent<Text>();
            info.transform.SetParent(canvas.transform, false);
            var scan = new GameObject("ErWeiMaScan").AddComponent<ErWeiMaScan>();
            scan.gameObject.AddComponent<AudioSource>().clip = Resources.Load<AudioClip>("Sound/scan");
            scan.showImg = show;
            scan.infoText = info;
            return scan;
        }

        // A white camera picture, with the code's symbol (no quiet zone) in the size x size square at (x, y), row 0 at the bottom.
        static Texture2D Picture(int w, int h, string text, int x, int y, int size)
        {
            var tex = new Texture2D(w, h);
            var white = new Color[w * h];
            for (int i = 0; i < white.Length; i++) white[i] = Color.white;
            tex.SetPixels(white);
            if (text == null) return tex;
            var code = new QRCodeWriter().encode(text, BarcodeFormat.QR_CODE, size, size, new Dictionary<EncodeHintType, object> { { EncodeHintType.MARGIN, 0 } });
            var box = code.getEnclosingRectangle();
            float scale = size / (float)box[2];
            for (int j = 0; j < size; j++)
                for (int i = 0; i < size; i++)
                    if (code[box[0] + (int)(i / scale), box[1] + (int)(j / scale)]) tex.SetPixel(x + i, y + size - 1 - j, Color.black);
            return tex;
        }

        static object Field(ErWeiMaScan scan, string name)
        {
            return typeof(ErWeiMaScan).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(scan);
        }

        [Fact]
        public void CodeFillingTheCentralSquareIsDecoded()
        {
            var scan = Scene();
            Host.Step();
            Assert.Equal("请扫描", scan.infoText.text);
            // The display strip is x 200..440 of the 640x480 picture; its central 75% square is x 230..410, y 150..330.
            Host.CameraFrame(Picture(640, 480, "http://127.0.0.1/book/7", 230, 150, 180));
            Host.Step(4);

            Assert.Equal("扫描成功", scan.infoText.text);
            Assert.True(scan.GetComponent<AudioSource>().isPlaying);
            Assert.Equal("http://127.0.0.1/book/7", Field(scan, "hasDecode"));
            Assert.Equal(240, scan.showImg.texture.width);
            Assert.Equal(new Vector2(240, 480), scan.showImg.rectTransform.sizeDelta);
            // Taken away, the code is no longer decoded: the sound stops after its clip, the text stays.
            Host.CameraFrame(Picture(640, 480, null, 0, 0, 0));
            Host.RunSeconds(1.1f);
            Assert.False(scan.GetComponent<AudioSource>().isPlaying);
            Assert.Equal("扫描成功", scan.infoText.text);
        }

        [Fact]
        public void PictureWithoutCodeKeepsAskingAndSetsTheCropFigures()
        {
            var scan = Scene();
            Host.CameraFrame(Picture(640, 480, null, 0, 0, 0));
            Host.Step(4);

            Assert.Equal("请扫描", scan.infoText.text);
            Assert.Equal("", Field(scan, "hasDecode"));
            Assert.Equal(new object[] { 200, 240, 30, 150, 180 }, new[] { "X2", "W2", "X3", "Y3", "W3" }.Select(n => Field(scan, n)));
        }

        [Fact]
        public void RotatedCameraCropsAcrossAndTurnsTheDisplay()
        {
            var scan = Scene();
            // Turned by 90 degrees the display strip is y 80..400 of the picture; its central square x 200..440, y 120..360.
            Host.CameraFrame(Picture(640, 480, "QR 90", 200, 120, 240), 90);
            Host.Step(4);

            Assert.Equal("扫描成功", scan.infoText.text);
            Assert.Equal("QR 90", Field(scan, "hasDecode"));
            Assert.Equal(new object[] { 80, 320, 200, 40, 240 }, new[] { "Y2", "H2", "X3", "Y3", "W3" }.Select(n => Field(scan, n)));
            Assert.Equal(-90f, Mathf.DeltaAngle(0, scan.showImg.transform.eulerAngles.z), 3);
        }
    }
}
