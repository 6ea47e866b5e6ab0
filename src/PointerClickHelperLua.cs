/*
 * Marks a PointerClickHelper subclass for XLua access; Test prints the class name.
 */
using UnityEngine;
using XLua;

/// <summary>
/// 鼠标点击触发
/// </summary>
[LuaCallCSharp(XLua.GenFlag.No)]
public class PointerClickHelperLua : PointerClickHelper

{
    public void Test()
    {
        MonoBehaviour.print("PointerClickHelperLua");
    }



}
