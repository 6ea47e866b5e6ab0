/// <summary>
/// 调试开关和AR界面的布局
/// </summary>
public static class SystemCtrl
{
    public static bool m_Debug = false;

    // 0 and 1 pick the two layouts of the AR scan screen.
    public static int m_TableState = 0;

    public static bool GetDebug()
    {
        return m_Debug;
    }

    public static int GetTableState()
    {
        return m_TableState;
    }
}
