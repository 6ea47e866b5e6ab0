using System.IO;
using UnityEngine;

namespace WXLLibs
{
    /// <summary>
    /// The project's one logger: prints through Debug.Log while enabled and, once EnableLog has named a
    /// file, also appends every line to that file. The other logger names hand on to it.
    /// </summary>
    public static class Debuger
    {
        static bool m_EnableLog = true;
        static bool m_WriteFile;
        static string m_LogPath;

        /// <param name="n_Enable">print at all</param>
        /// <param name="n_WriteFile">also append to the file</param>
        /// <param name="n_Path">the log file; null keeps the file named before</param>
        public static void EnableLog(bool n_Enable, bool n_WriteFile, string n_Path)
        {
            m_EnableLog = n_Enable;
            if (n_Path != null)
            {
                m_WriteFile = n_WriteFile;
                m_LogPath = n_Path;
            }
        }

        public static void Log(string n_Message)
        {
            Log(new object[] { n_Message });
        }

        public static void Log(params object[] n_Message)
        {
            if (!m_EnableLog)
            {
                return;
            }
            string m_Line = string.Join(" ", n_Message ?? new object[] { null });
            Debug.Log(m_Line);
            if (m_WriteFile)
            {
                File.AppendAllText(m_LogPath, m_Line + "\n");
            }
        }
    }
}

namespace Junfine.Debuger
{
    public static class Debuger
    {
        public static void Log(string n_Message) { WXLLibs.Debuger.Log(n_Message); }
    }
}

namespace RENVOZALibs
{
    public static class Debuger
    {
        public static void Log(string n_Message) { WXLLibs.Debuger.Log(n_Message); }
    }
}

namespace WxlDebug
{
    public static class Debu
    {
        public static void EnableLog() { WXLLibs.Debuger.EnableLog(true, false, null); }
        public static void EnableLog(bool n_Enable, bool n_WriteFile, string n_Path) { WXLLibs.Debuger.EnableLog(n_Enable, n_WriteFile, n_Path); }
        public static void Log(params object[] n_Message) { WXLLibs.Debuger.Log(n_Message); }
    }
}

namespace RenvozaDebug
{
    public static class Debu
    {
        public static void Log(params object[] n_Message) { WXLLibs.Debuger.Log(n_Message); }
    }
}
