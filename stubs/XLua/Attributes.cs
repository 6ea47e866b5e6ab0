// Stand-in for XLua's binding attributes. NLua binds C# types and delegates at run time, so they only mark
// the types, as XLua's reflection mode reads them. Built into the game's assembly (src/Game.csproj links
// this file): they take the XLua enums that src/XLua/TemplateEngine/Forxlua.cs declares, as in Unity, where
// XLua and the game's scripts share one assembly.
using System;

namespace XLua
{
    public class LuaCallCSharpAttribute : Attribute
    {
        public LuaCallCSharpAttribute(GenFlag flag = GenFlag.No) { }
    }

    public class CSharpCallLuaAttribute : Attribute { }

    public class GCOptimizeAttribute : Attribute
    {
        public GCOptimizeAttribute(OptimizeFlag flag = OptimizeFlag.Default) { }
    }
}
