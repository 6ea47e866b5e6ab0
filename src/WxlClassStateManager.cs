using System.Collections.Generic;
using WxlDebug;

/// <summary>
/// 状态机管理器，类的继承
/// </summary>
public class WxlClassStateManager
{
    private static WxlClassStateManager _msgInstance = null;

    /// <summary>
    /// One instance is kept per name; the same object is reused each time it is entered.
    /// </summary>
    private Dictionary<string, IWxlStateBase> allClassState;     //存储所有state
    private IWxlStateBase runingState;                           //存储运行状态
    public static WxlClassStateManager Instance
    {
        get
        {
            if (_msgInstance == null)
            {
                _msgInstance = new WxlClassStateManager();
            }
            return _msgInstance;
        }
    }

    /// <summary>
    /// Builds an empty registry; Init has to be used to clear a live one.
    /// </summary>
    public WxlClassStateManager()
    {
        WxlDebug.Debu.Log("WxlClassStateManager生成容器");
        allClassState = new Dictionary<string, IWxlStateBase>();
    }

    /// <summary>
    /// 添加状态
    /// </summary>
    /// <param name="stateName">状态名</param>
    /// <param name="state">继承后类</param>
    public void AddState(string stateName, IWxlStateBase state)
    {
        if (stateName == null || state == null)
        {
            WxlDebug.Debu.Log("WxlClassStateManager添加数据有误");
            return;
        }
        else
        {
            // A duplicate name keeps its first state and is only logged.
            if (!allClassState.ContainsKey(stateName))
            {
                allClassState.Add(stateName, state);
            }
            else
            {
                WxlDebug.Debu.Log("状态名" + stateName + "已经被使用");
                return;
            }
        }
    }

    /// <summary>
    /// 切换状态
    /// </summary>
    /// <param name="stateName"></param>
    public void ChangeState(string stateName = null)
    {
        // The running state exits on every call, even when the target name is null or unknown.
        if (runingState != null)
        {
            runingState.OnExit();                                   //执行上一个状态的结束方法
            runingState = null;
        }
        // Calling with null only exits the current state.
        if (stateName == null)
        {
            return;
        }
        // On an unknown name the previous state has already exited and none is running.
        if (allClassState.ContainsKey(stateName))
        {
            //记录状态名
            runingState = allClassState[stateName];
            //开始触发
            allClassState[stateName].OnEnter();
        }
        else
        {
            WxlDebug.Debu.Log("状态名" + stateName + "不存在");
        }
    }

    /// <summary>
    /// 初始化存储
    /// </summary>
    public void Init()
    {
        WxlDebug.Debu.Log("WxlClassStateManager初始化");
        // Clearing the registry does not reset runingState.
        allClassState.Clear();
    }



    /// <summary>
    /// 清理单例
    /// </summary>
    public static void CleanInstance()
    {
        WxlDebug.Debu.Log("WxlClassStateManager单例注销");
        _msgInstance = null;
    }

    
}
