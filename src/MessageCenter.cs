/*
 * Process-wide message bus: RegObserver files each callback under a message name in priority
 * order, and SendMessage first drops observers whose Unity owner was destroyed, then calls the
 * rest with the sent arguments.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 消息中心：按消息名登记观察者，发送时把参数交给每个观察者。
/// 观察者属于一个 owner，owner 是已销毁的 Unity 物体时不再收到消息。
/// </summary>
public class MessageCenter
{
    private class Observer
    {
        public object owner;
        public Action<object[]> toDo;
        public int level;
    }

    private static MessageCenter _msgInstance = null;
    public static MessageCenter msgInstance
    {
        get
        {
            if (_msgInstance == null)
            {
                _msgInstance = new MessageCenter();
            }
            return _msgInstance;
        }
    }

    private Dictionary<string, List<Observer>> allObserver = new Dictionary<string, List<Observer>>();

    /// <summary>
    /// 登记观察者
    /// </summary>
    /// <param name="owner">观察者所属</param>
    /// <param name="key">消息名</param>
    /// <param name="toDo">收到消息执行</param>
    /// <param name="level">先后顺序，大的先执行，相同按登记顺序</param>
    public void RegObserver(object owner, string key, Action<object[]> toDo, int level)
    {
        if (key == null || toDo == null)
        {
            WxlDebug.Debu.Log("MessageCenter登记数据有误");
            return;
        }
        if (!allObserver.ContainsKey(key))
        {
            allObserver.Add(key, new List<Observer>());
        }
        List<Observer> list = allObserver[key];
        // Inserting before the first lower level keeps levels high to low with ties in arrival
        // order: [5, 3] plus a new 3 appends to give [5, 3, 3]; a new 4 goes in at index 1, giving
        // [5, 4, 3].
        int index = list.FindIndex(m => m.level < level);
        list.Insert(index < 0 ? list.Count : index, new Observer { owner = owner, toDo = toDo, level = level });
    }

    /// <summary>
    /// 发送消息
    /// </summary>
    public void SendMessage(string key, params object[] data)
    {
        if (key == null || !allObserver.ContainsKey(key))
        {
            WxlDebug.Debu.Log("消息没有观察者：", key);
            return;
        }
        List<Observer> list = allObserver[key];
        // Unity's == reports a destroyed object as null; plain C# owners and null owners are kept.
        list.RemoveAll(m => m.owner is UnityEngine.Object && (UnityEngine.Object)m.owner == null);
        // Iterating a copy lets a callback register observers without breaking the loop.
        foreach (Observer m in list.ToArray())
        {
            m.toDo(data);
        }
    }
}
