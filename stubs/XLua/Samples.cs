// Stand-in for the XLua sample types that the project's XLua declarations name (src/Tutorial/DataClass.cs,
// src/XLua/TemplateEngine/Forxlua.cs): only the names are used.
namespace XLuaTest
{
    public struct MyStruct { }
}

public class HotfixCalc { }
