/*
 * Static screen-adjust settings: a 1280x720 (16:9) design size, a version number, and one
 * StringBuilder shared by all callers.
 */
using System.Text;

namespace Whales.Game.Systems
{
    /// <summary>
    /// 通用设定：屏幕适配（设计分辨率 1280x720）和版本号显示。
    /// </summary>
    public static class GeneralDefine
    {
        public static bool m_bNeedScreenAdjust = true;
        public static EnumDefine.ScreenAdjustT m_ScreenAdjustT = EnumDefine.ScreenAdjustT.UIRect;
        public static int m_UIDefaultW = 1280;
        public static int m_UIDefaultH = 720;
        public static StringBuilder m_SB = new StringBuilder();
        public static int m_DisplayMajorVer = 1;
    }
}
