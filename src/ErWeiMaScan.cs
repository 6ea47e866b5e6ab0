/*
 * Reads frames from the first camera and crops a strip matching the display image's aspect ratio.
 * It shows that strip and hands a centred square of it to a ZXing barcode reader every frame. Init
 * creates the reader and camera and starts the loop. The loop first waits until the camera reports
 * a real size and computes the crop rectangles. It then captures, waits for the end of the frame
 * and decodes, with no exit. A successful decode stores the trimmed text, plays the success sound
 * and updates the label.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZXing;
using ZXing.Common;
public class ErWeiMaScan : MonoBehaviour
{
    #region 变量
    public static bool m_TheObjIsShow = false;
    #region 声音变量
    //扫描播放音乐
    AudioSource scanSuccessAudio;
    #endregion

    #region 展示相关变量
    //UI下的RawImage组件,用于显示解码后的图像界面
    public RawImage showImg;

    //UI组件颜色变量
    Color[] showColor;

    //UI组件图片（Texture2D类型）
    Texture2D showTexture2D;

    //UI下的RawImage组件,用于解码的图像界面
    public RawImage decodeImg;

    //UI组件颜色变量
    Color[] decodeColor;

    //UI组件颜色变量,用于解码时转码
    Color32[] decodeColor32;

    //UI组件图片（Texture2D类型）
    Texture2D decodeTexture2D;

    //显示文字
    public Text infoText;
    #endregion




    #region 实例相关变量
    //WebCamTexture变量，作为输入设备摄像机采集到的内容的输入数据
    WebCamTexture wcTexture;

    //WebCamTexture的宽度
    int W0;

    //WebCamTexture的高度
    int H0;

    //显示用WebCamTexture的宽度
    int W1;

    //显示用WebCamTexture的高度
    int H1;

    //待扫描图像在显示用WebCamTexture中的宽度
    int W2;

    //待扫描图像在显示用WebCamTexture中的高度
    int H2;

    //待扫描图像在显示用WebCamTexture中的坐标(左下角的x坐标)
    int X2;

    //待扫描图像在显示用WebCamTexture中的坐标(左下角的y坐标)
    int Y2;

    //用于解码的图像的宽度和高度
    int W3;
    int H3;

    //用于解码的图像在显示用WebCamTexture中的坐标(左下角的x坐标)和(左下角的y坐标)
    int X3;
    int Y3;

    //图像比例
    float t0;
    #endregion

    #region ZXing相关变量
    //ZXing的二维码解码器
    BarcodeReader bcReader;

    //解码的结果
    Result bcDecodeResulte;
    #endregion

    #region 解码相关变量
    //暂存已解码的内容
    string hasDecode = string.Empty;
    #endregion
    #endregion

    #region 第一部分： 系统函数
    // Use this for initialization
    void Start()
    {
        //初始化
        Init();
    }
    #endregion

    #region 第二部分： 协程
    //开启协程执行图像捕获，解码
    IEnumerator DecodeProgess()
    {
        // Waits for the crop rectangles and textures before the first capture, since CaptureImage
        // reads them.
        yield return StartCoroutine(SetCaptureImgSize());

        while (true)
        {
            //捕获图像
            CaptureImage();

            yield return new WaitForEndOfFrame();

            //解码图像
            DecodeQrCode();

        }
    }
    #endregion

    #region 第三部分： 自定义成员函数
    //初始化
    void Init()
    {
        infoText.text = "请扫描";
        //音效初始化
        scanSuccessAudio = GetComponent<AudioSource>();

        //初始化
        bcReader = new BarcodeReader();

        // No rotated retries and no slower thorough pass, keeping each per-frame decode cheap.
        bcReader.AutoRotate = false;
        bcReader.Options.TryHarder = false;

        //初始化应用
        W0 = (int)showImg.GetComponent<RectTransform>().rect.width;
        H0 = (int)showImg.GetComponent<RectTransform>().rect.height;
        // Aspect ratio of the display image, e.g. 300 by 600 gives 0.5; it sets the shape of the
        // crop strip.
        t0 = W0 * 1f / H0 * 1f;

        //初始化输入设备
        WebCamDevice[] wcDevices = WebCamTexture.devices;
        // Requests 400x400 at 12 fps; the device may deliver another size, which is why the crop
        // is computed later from the actual texture size.
        wcTexture = new WebCamTexture(wcDevices[0].name, 400, 400, 12);
        wcTexture.Play();

        StartCoroutine(DecodeProgess());

    }
    //给定一个能够装下捕获图像的区域
    IEnumerator SetCaptureImgSize()
    {
        bool hasSet = true;
        while (hasSet)
        {
            yield return new WaitForEndOfFrame();

            // Before its first frame arrives a WebCamTexture reports a tiny placeholder size, so
            // this waits until the width is real.
            if (wcTexture.width < 17)
            {
                continue;
            }
            else
            {
                //判断有没找到输入设备
                if (wcTexture != null)
                {
                    W1 = wcTexture.width;
                    H1 = wcTexture.height;

                    #region 比例有问题会对程序有影响
                    // Scales the display image by H0/W1, because SetNativeSize later sizes it to
                    // the crop in camera pixels.
                    showImg.transform.localScale *= H0 * 1f / W1 * 1f;
                    #endregion

                    //videoRotationAngle的区别
                    if (wcTexture.videoRotationAngle == 0)
                    {
                        // Unrotated feed: keeps the full height and cuts a centred strip with
                        // aspect t0, e.g. a 640x480 feed with t0 0.5 gives a 240x480 strip at X2
                        // 200.
                        X2 = (int)((W1 - H1 * t0) * 0.5f);
                        Y2 = 0;
                        W2 = (int)(H1 * t0);
                        H2 = H1;

                        // The decode square is 75% of the strip width, centred, e.g. W3 180 at X3 30,
                        // so decoding works on a small central window.
                        X3 = (int)(H1 * t0 * 0.125f);
                        // Centres the square vertically in the strip, e.g. 480 * (1 - 0.375) / 2 =
                        // 150, which equals (480 - 180) / 2.
                        Y3 = (int)(H1 * (1 - t0 * 0.75f) * 0.5f);
                        W3 = (int)(H1 * t0 * 0.75f);
                        H3 = W3;

                        showTexture2D = new Texture2D(W2, H2);
                        decodeTexture2D = new Texture2D(W3, H3);
                    }

                    else
                    {
                        // Rotated feed: the roles swap, keeping the full width and a centred band
                        // of height W1 * t0; the decode square is centred horizontally and offset
                        // by 12.5% of the band.
                        X2 = 0;
                        Y2 = (int)((H1 - W1 * t0) * 0.5f);
                        W2 = W1;
                        H2 = (int)(W1 * t0);

                        X3 = (int)(W1 * (1 - t0 * 0.75f) * 0.5f);
                        Y3 = (int)(W1 * t0 * 0.125f);
                        H3 = (int)(W1 * t0 * 0.75f);
                        W3 = H3;


                        showTexture2D = new Texture2D(W2, H2);
                        decodeTexture2D = new Texture2D(W3, H3);
                    }
                }
                // Ends the wait loop once the rectangles and textures are set, so the sizing runs
                // once.
                hasSet = false;
            }
        }

    }

    //捕获图像
    void CaptureImage()
    {
        // Copies the crop from the camera into the display texture each frame.
        showColor = wcTexture.GetPixels(X2, Y2, W2, H2);
        showTexture2D.SetPixels(showColor);
        showTexture2D.Apply();

        showImg.texture = showTexture2D;
        showImg.SetNativeSize();
        //生成图像和源image有偏差
        showImg.transform.rotation = Quaternion.Euler(0, 0, -wcTexture.videoRotationAngle); //扫描框为竖， 坐标系为横。 即转竖
        // The decode square is read from the display texture, so X3 and Y3 are relative to the
        // strip, not to the camera frame.
        decodeColor = showTexture2D.GetPixels(X3, Y3, W3, H3);
        decodeTexture2D.SetPixels(decodeColor);
        decodeTexture2D.Apply();

        // ZXing takes Color32 pixels together with the texture's width and height, as passed in
        // DecodeQrCode.
        decodeColor32 = decodeTexture2D.GetPixels32();

    }

    //解码二维码
    void DecodeQrCode()
    {

        bcDecodeResulte = bcReader.Decode(decodeColor32, decodeTexture2D.width, decodeTexture2D.height);

        if (bcDecodeResulte != null)
        {
            // The loop keeps running after a success, so each frame that decodes a code repeats
            // these steps.
            hasDecode = bcDecodeResulte.Text.Trim();
            //调用声音
            StartCoroutine(PlayScanSucessAudio());
            infoText.text = "扫描成功";
        }
    }
    #endregion

    #region 播放扫描成功后的声音
    /// <summary>
    /// 播放扫描成功后的声音
    /// </summary>
    /// <returns>The scan sucess audio.</returns>
    IEnumerator PlayScanSucessAudio()
    {
        scanSuccessAudio.Play();
        // Waits one clip length before stopping, so the sound plays through once.
        yield return new WaitForSeconds(scanSuccessAudio.clip.length);
        scanSuccessAudio.Stop();
    }
    #endregion

    #region 场景卸载关闭摄像机
    /// <summary>
    /// 场景卸载关闭摄像机
    /// </summary>
    void OnDestroy()
    {
        if (wcTexture != null)
        {
            // Releases the camera when the scene unloads.
            wcTexture.Stop();
        }

        StopCoroutine(DecodeProgess());
    }
    #endregion
}
