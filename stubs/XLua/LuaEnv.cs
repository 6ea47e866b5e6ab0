// Stand-in for XLua's LuaEnv, LuaTable and LuaException, handing on to the real NLua package (Lua 5.4):
// chunks run with an environment table, Lua functions come back as the C# delegates asked for, and the
// `CS` global reaches C# types by full name (CS.UnityEngine.GameObject), `typeof(CS.T)` gives the Type,
// and `print` goes to Debug.Log, as XLua offers scripts.
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace XLua
{
    public class LuaException : Exception
    {
        public LuaException(string message, Exception inner = null) : base(message, inner) { }
    }

    public class LuaEnv : IDisposable
    {
        const string Boot = @"
local assemblyof, log = ...
local function space(path)
    return setmetatable({}, { __index = function(t, k)
        local name = path and (path .. '.' .. k) or k
        local asm, v = assemblyof(name)
        if asm then luanet.load_assembly(asm); v = luanet.import_type(name) else v = space(name) end
        rawset(t, k, v)
        return v
    end })
end
CS = space(nil)
typeof = luanet.ctype
print = function(...)
    local s = {}
    for i = 1, select('#', ...) do s[i] = tostring((select(i, ...))) end
    log(table.concat(s, '\t'))
end
return _G, function() return {} end, setmetatable, load";

        internal readonly NLua.Lua L;
        readonly NLua.LuaFunction m_NewTable, m_SetMetaTable, m_Load;
        public LuaTable Global { get; private set; }

        public LuaEnv()
        {
            L = new NLua.Lua();
            L.State.Encoding = Encoding.UTF8;
            var find = L.RegisterFunction("__xlua_assemblyof", typeof(LuaEnv).GetMethod(nameof(AssemblyOf), BindingFlags.NonPublic | BindingFlags.Static));
            var log = L.RegisterFunction("__xlua_log", typeof(LuaEnv).GetMethod(nameof(Log), BindingFlags.NonPublic | BindingFlags.Static));
            L.DoString("__xlua_assemblyof, __xlua_log = nil, nil");
            var r = L.LoadString(Boot, "xlua").Call(find, log);
            Global = new LuaTable(this, (NLua.LuaTable)r[0]);
            m_NewTable = (NLua.LuaFunction)r[1]; m_SetMetaTable = (NLua.LuaFunction)r[2]; m_Load = (NLua.LuaFunction)r[3];
        }

        // The loaded assembly that holds the type of that full name, or null (a namespace, then).
        static string AssemblyOf(string name)
        {
            var asm = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetType(name) != null);
            return asm == null ? null : asm.FullName;
        }

        static void Log(string s) { Debug.Log("LUA: " + s); }

        public LuaTable NewTable() { return new LuaTable(this, (NLua.LuaTable)Call(m_NewTable)[0]); }

        // Compiles the chunk with `env` as its environment (its _ENV upvalue; the globals when null) and runs it.
        public object[] DoString(string chunk, string chunkName = "chunk", LuaTable env = null)
        {
            var r = Call(m_Load, chunk, chunkName, "t", (env ?? Global).m_Table);
            if (!(r[0] is NLua.LuaFunction f)) throw new LuaException(r.Length > 1 ? r[1] as string : "load failed");
            return Call(f);
        }

        // Cleanup step: a Lua GC step, which also lets go of the C# objects that Lua no longer holds.
        public void Tick() { L.State.GarbageCollector(KeraLua.LuaGC.Step, 0); }

        public void Dispose() { L.Dispose(); }

        internal void SetMetaTable(LuaTable t, LuaTable meta) { Call(m_SetMetaTable, t.m_Table, meta.m_Table); }

        internal static object[] Call(NLua.LuaFunction f, params object[] args)
        {
            try { return f.Call(args) ?? new object[0]; }
            catch (NLua.Exceptions.LuaException e) { throw new LuaException(e.Message, e.InnerException); }
        }
    }

    public class LuaTable : IDisposable
    {
        readonly LuaEnv m_Env;
        internal readonly NLua.LuaTable m_Table;
        internal LuaTable(LuaEnv env, NLua.LuaTable table) { m_Env = env; m_Table = table; }

        public void Set<TKey, TValue>(TKey key, TValue value) { m_Table[key] = value is LuaTable t ? t.m_Table : (object)value; }

        public T Get<T>(string key) { return (T)Convert(m_Table[key], typeof(T)); }
        public void Get<T>(string key, out T value) { value = Get<T>(key); }

        public void SetMetaTable(LuaTable metaTable) { m_Env.SetMetaTable(this, metaTable); }

        public void Dispose() { m_Table.Dispose(); }

        object Convert(object value, Type type)
        {
            if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (value is NLua.LuaTable t && type == typeof(LuaTable)) return new LuaTable(m_Env, t);
            if (value is NLua.LuaFunction f && typeof(Delegate).IsAssignableFrom(type)) return MakeDelegate(type, f);
            if (type.IsInstanceOfType(value)) return value;
            if (type.IsEnum) return Enum.ToObject(type, value);
            return System.Convert.ChangeType(value, type);
        }

        // A delegate of the asked type whose call runs the Lua function with its arguments and converts the first result.
        Delegate MakeDelegate(Type type, NLua.LuaFunction f)
        {
            var invoke = type.GetMethod("Invoke");
            var ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            Expression call = Expression.Call(typeof(LuaEnv).GetMethod(nameof(LuaEnv.Call), BindingFlags.NonPublic | BindingFlags.Static),
                Expression.Constant(f), Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object)))));
            if (invoke.ReturnType != typeof(void))
                call = Expression.Convert(Expression.Call(Expression.Constant(this), typeof(LuaTable).GetMethod(nameof(First), BindingFlags.NonPublic | BindingFlags.Instance),
                    call, Expression.Constant(invoke.ReturnType)), invoke.ReturnType);
            return Expression.Lambda(type, call, ps).Compile();
        }

        object First(object[] results, Type type) { return Convert(results.Length > 0 ? results[0] : null, type); }
    }
}
