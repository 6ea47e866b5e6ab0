/*
 * Marks a WxlHelper subclass for XLua access; static Test logs success.
 */
using UnityEngine;
using XLua;

[LuaCallCSharp(XLua.GenFlag.No)]
public class WxlHelper_Xlua : WxlHelper
{
    public static void Test()
    {
        Debug.Log("WxlHelper_Xlua Sucess!");
    }

}
