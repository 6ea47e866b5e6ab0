/*
 * Screen setup and version helpers driven by GeneralDefine settings. When enabled, SetScreenAdjust
 * either letterboxes the UI and world cameras to the design aspect ratio or forces the UI camera's
 * aspect. GetVersionStr builds a version string in a shared StringBuilder. PlayFullScreenMovie
 * plays a handheld video on black with no controls.
 */
using Whales.Game.Systems;
using UnityEngine;

public class CommonHelper : MonoBehaviour
{
    public static void SetScreenAdjust(Camera uiCam, Camera worldCam)
    {
        if (GeneralDefine.m_bNeedScreenAdjust)
        {
            if (GeneralDefine.m_ScreenAdjustT == EnumDefine.ScreenAdjustT.UIRect)
            {
                float _WHRatio = (float)GeneralDefine.m_UIDefaultW / (float)GeneralDefine.m_UIDefaultH;

                // This is the fraction of screen height the design ratio needs at full width.
                // Example: a 1920x1080 design on a 1920x1200 screen gives 1080 / 1200 = 0.9.
                float _ScaleH = Screen.width / _WHRatio / Screen.height;

                // Centers the viewport vertically; the example leaves 0.05 of the height at the
                // top and at the bottom.
                float _BorderHeight = (1f - _ScaleH) / 2f;

                if (uiCam != null)
                {
                    uiCam.rect = new Rect(0f, _BorderHeight, 1f, _ScaleH);
                }

                if (worldCam != null)
                {
                    worldCam.rect = new Rect(0f, _BorderHeight, 1f, _ScaleH);
                }
            }
            else if (GeneralDefine.m_ScreenAdjustT == EnumDefine.ScreenAdjustT.Scale)
            {
                if (uiCam != null)
                {
                    // Overrides only the aspect; the viewport rect stays full screen.
                    uiCam.aspect = (float)GeneralDefine.m_UIDefaultW / (float)GeneralDefine.m_UIDefaultH;
                }
            }
        }
    }

    public static string GetVersionStr()
    {
        // The builder is shared, so it is emptied before each use.
        GeneralDefine.m_SB.Length = 0;
        // The major version comes from GeneralDefine; the prefix and the other two parts are fixed
        // literals.
        GeneralDefine.m_SB.AppendFormat("{0}Dev Ver:{1}.{2}.{3}", "sss", GeneralDefine.m_DisplayMajorVer, "2", "3");
        return GeneralDefine.m_SB.ToString();
    }

    public static void PlayFullScreenMovie(string movieName)
    {
        Handheld.PlayFullScreenMovie(movieName, Color.black, FullScreenMovieControlMode.Hidden);
    }

}
