/*
 * Declares xLua support types: template token kinds, hotfix and optimize flag enums, delegates
 * that check or convert the Lua stack value at index idx in state L, a RawObject interface
 * exposing a wrapped target, and the lua_CSFunction signature for C# functions callable from Lua.
 */
using System;
using UnityEngine;
using XLua;

namespace XLua.TemplateEngine
{
    public enum TokenType
    {
        Code,
        Eval,
        Text
    }
}

namespace XLua
{
    /// <summary>
    /// Non-zero members are distinct powers of two so they can be combined; for example, Stateful |
    /// IgnoreProperty gives 5. Stateless is 0, meaning no bits are set.
    /// </summary>
    [Flags]
    public enum HotfixFlag
    {
        Stateless = 0,
        Stateful = 1,
        ValueTypeBoxing = 2,
        IgnoreProperty = 4,
        IgnoreNotPublic = 8,
        /// <summary>
        /// 0x10 and 0x20 are 16 and 32, the next two free bits.
        /// </summary>
        Inline = 0x10,
        IntKey = 0x20,
    }

    [Flags]
    public enum OptimizeFlag
    {
        Default = 0,
        PackAsTable = 1
    }


    public delegate bool ObjectCheck(IntPtr L, int idx);

    public delegate object ObjectCast(IntPtr L, int idx, object target);

    public interface RawObject
    {
        object Target { get; }
    }

    public enum GenFlag
    {
        No = 0,
        /// <summary>
        /// Marked obsolete but still holds the value 1, so existing uses compile with a warning.
        /// </summary>
        [System.Obsolete("use GCOptimizeAttribute instead")]
        GCOptimize
    }

    public enum LazyMemberTypes
    {
        Method,
        FieldGet,
        FieldSet,
        PropertyGet,
        PropertySet,
        Event
    }
}

namespace XLua.LuaDLL
{
    public delegate int lua_CSFunction(System.IntPtr L);

}

/// <summary>
/// Marked for a C#-to-Lua bridge; it returns an int, requires b to be assigned, and may replace c.
/// </summary>
[CSharpCallLua]
public delegate int TestOutDelegate(HotfixCalc calc, int a, out double b, ref string c);
