/// <summary>
/// 场景状态和屏幕适配方式
/// </summary>
public static class EnumDefine
{
    public enum SceneState
    {
        None,
        MainScene,
        OnlyLoadARScene,
    }

    public enum ScreenAdjustT
    {
        UIRect,
        Scale,
    }

    /// <summary>
    /// A single scene state for the whole process. It is None until SetSceneState is called, and
    /// neither Get nor Set checks the value.
    /// </summary>
    static SceneState m_SceneState = SceneState.None;

    public static SceneState GetSceneState()
    {
        return m_SceneState;
    }

    public static void SetSceneState(SceneState n_State)
    {
        m_SceneState = n_State;
    }
}
