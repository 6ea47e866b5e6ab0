/*
 * Exposes ResetSceneButton to xLua and adds a static SayBack method that only writes a log line.
 */
using UnityEngine;
using XLua;

[LuaCallCSharp(GenFlag.No)]
public class ResetForLua : ResetSceneButton
{
    
    public static void SayBack()
    {
        Debug.Log("lua ResetSceneback");
    }
}
