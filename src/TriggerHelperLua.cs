/*
 * Marks a TriggerHelper subclass for XLua access; Test prints the class name.
 */
using UnityEngine;
using XLua;

/// <summary>
/// 触发
/// </summary>
[LuaCallCSharp(XLua.GenFlag.No)]
public class TriggerHelperLua : TriggerHelper

{
    public void Test()
    {
        MonoBehaviour.print("TriggerHelperLua");
    }



}
