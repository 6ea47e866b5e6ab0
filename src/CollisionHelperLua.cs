/*
 * Marks a CollisionHelper subclass for XLua access; Test prints the class name.
 */
using UnityEngine;
using XLua;

/// <summary>
/// 碰撞
/// </summary>
[LuaCallCSharp(XLua.GenFlag.No)]
public class CollisionHelperLua : CollisionHelper

{
    public void Test()
    {
        MonoBehaviour.print("CollisionHelperLua");
    }



}
