/*
 * Registers named states as delegates. Each state has an init action kept in msgInit and an open
 * and close pair kept in a list under its name. ChangeState closes the previously opened state,
 * records the new name and runs its open action. End runs every init action and then every state's
 * close action, and does nothing when no state was added.
 */
using System.Collections.Generic;
using System.Text;
using System;
using UnityEngine;

/// <summary>
/// 状态机管理器，方法调用
/// </summary>
public class WxlStateManager
{
    /// <summary>
    /// AddState builds each list with exactly two entries, open at 0 and close at 1, and the other
    /// methods index by these positions.
    /// </summary>
    private Dictionary<string, List<Action>> msgHandlersDic;//存储状态
    private List<Action> msgInit;//存储初始化
    /// <summary>
    /// Empty means no state has been opened yet.
    /// </summary>
    private StringBuilder oldState;//存储旧的状态
    private static WxlStateManager _msgInstance = null;

    public static WxlStateManager Instance//单例
    {
        get
        {
            if (_msgInstance == null)
            {
                _msgInstance = new WxlStateManager();
            }
            return _msgInstance;
        }
    }
    public WxlStateManager()
    {
        Debug.Log("WxlStateManager初始化");
        msgHandlersDic = new Dictionary<string, List<Action>>();
        msgInit = new List<Action>();
        oldState = new StringBuilder();
    }

    public static void CleanInstance()//清理内存使用
    {
        _msgInstance = null;
    }

    /// <summary>
    /// 初始化存储
    /// </summary>
    public void Init()
    {
        msgHandlersDic.Clear();
        msgInit.Clear();
        oldState.Length = 0;
    }

    /// <summary>
    /// 开始运行
    /// </summary>
    public void End()
    {
        if (msgInit.Count == 0)
        {
            return;
        }
        else
        {
            Debug.Log("WxlStateManager状态切换运行完成");
            foreach (Action m in msgInit)
            {
                m();
            }
            foreach (List<Action> o in msgHandlersDic.Values)
            {
                // The close action runs for every registered state, opened or not, after all the
                // inits.
                o[1]();
            }
        }
    }

    /// <summary>
    /// 添加状态
    /// </summary>
    /// <param name="stateName">状态名</param>
    /// <param name="init">初始化方法</param>
    /// <param name="open">打开方法</param>
    /// <param name="close">关闭方法</param>
    public void AddState(string stateName, Action init, Action open, Action close)
    {
        // Any null argument rejects the whole state, so no stored action is null.
        if (stateName == null || init == null || open == null || close == null)
        {
            Debug.Log("StateManager添加数据有误");
            return;
        }
        else
        {
            // A duplicate name is logged and ignored, keeping the first registration and its init.
            if (!msgHandlersDic.ContainsKey(stateName))
            {
                msgInit.Add(init);
                List<Action> list = new List<Action>();
                list.Add(open);
                list.Add(close);
                msgHandlersDic.Add(stateName, list);
            }
            else
            {
                Debug.Log("状态名" + stateName + "已经被使用");
                return;
            }
        }
    }

    /// <summary>
    /// 切换状态
    /// </summary>
    /// <param name="stateName">状态名</param>
    public void ChangeState(string stateName)
    {
        // An unknown name leaves the current state open and oldState unchanged; a null name makes
        // ContainsKey throw.
        if (!msgHandlersDic.ContainsKey(stateName))
        {
            Debug.Log("没有状态名：" + stateName);
            return;
        }
        else
        {
            //在打开状态时，先关闭前面打开状态
            if (oldState.Length != 0 && msgHandlersDic.ContainsKey(oldState.ToString()) && msgHandlersDic[oldState.ToString()][1] != null)
            {
                // On the first change oldState is empty, so nothing is closed and the log line is
                // written instead. Changing to the state that is already open closes it and then
                // reopens it.
                msgHandlersDic[oldState.ToString()][1]();
            }
            else
            {
                Debug.Log(oldState + "没有Close方法");
            }

            //记录状态
            oldState.Length = 0;
            oldState.Append(stateName);

            //打开状态
            if (oldState.Length != 0 && msgHandlersDic[oldState.ToString()][0] != null)
            {
                msgHandlersDic[oldState.ToString()][0]();
            }
            else
            {
                Debug.Log(stateName + "没有Open");
            }
        }
    }

    /// <summary>
    /// 析构函数，销毁时执行
    /// </summary>
    ~WxlStateManager()
    {
        // This runs only when the garbage collector finalises the instance, such as after
        // CleanInstance drops it and nothing else refers to it.
        Debug.Log("WxlStateManager析构函数");
        msgHandlersDic = null;
        msgInit = null;
        oldState = null;
    }
}
