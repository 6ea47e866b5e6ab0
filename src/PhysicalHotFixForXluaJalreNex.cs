/*
 * Runs a Lua script from a TextAsset in its own xLua environment table, with the component exposed
 * as self and each Injection2 entry exposed under its name. Unity lifecycle callbacks are
 * forwarded to the Lua functions awake, start, update, onenable, ondisable and ondestroy, but only
 * when the script defines them. The LuaEnv and the GC timestamp are static, so every instance
 * shares one Lua state and one once-per-second Tick throttle. Start and Update call the base
 * class's BsaseStart and BsaseUpdate after the Lua function.
 */
using UnityEngine;
using System;
using XLua;
using UnityEngine.SceneManagement;

[Serializable]
public class Injection2
{
    public string name;
    public GameObject value;
}

    [LuaCallCSharp(XLua.GenFlag.No)]

    public class PhysicalHotFixForXluaJalreNex : PhysicalCommon {

    /// <summary>
    /// Static and created once, so all instances share one Lua state and its globals.
    /// </summary>
    internal static LuaEnv luaEnv = new LuaEnv();
    internal const float GCInterval = 1;//1 second 
    internal static float lastGCTime = 0;

    public TextAsset luaScript;
    public Injection2[] injections;


    private Action mluaAwake;
    private Action luaStart;
    private Action luaUpdate;
    private Action luaOnDestroy;
    private Action luaOnEnable;
    private Action luaOnDisable;


    private LuaTable scriptEnv;


    void Awake()
    {
        scriptEnv = luaEnv.NewTable();

        // 为每个脚本设置一个独立的环境，可一定程度上防止脚本间全局变量、函数冲突
        LuaTable meta = luaEnv.NewTable();
        // Reads of missing names fall back to the globals, while assignments made by the script
        // stay in scriptEnv.
        meta.Set("__index", luaEnv.Global);
        scriptEnv.SetMetaTable(meta);
        meta.Dispose();

        scriptEnv.Set("self", this);
        // injections must not be null here; if two entries share a name, the later value
        // overwrites the earlier one.
        foreach (var injection in injections)
        {
            scriptEnv.Set(injection.name, injection.value);
        }

        // Running the script with scriptEnv as its environment makes its top-level functions land
        // in scriptEnv, where the Get calls below find them.
        luaEnv.DoString(luaScript.text, "LuaBehaviour", scriptEnv);

        Action luaAwake = scriptEnv.Get<Action>("awake");
		scriptEnv.Get("awake", out mluaAwake);
		scriptEnv.Get("start", out luaStart);
		scriptEnv.Get("update", out luaUpdate);
		scriptEnv.Get("ondestroy", out luaOnDestroy);
		scriptEnv.Get("onenable", out luaOnEnable);
		scriptEnv.Get("ondisable", out luaOnDisable);

		// A function the script does not define comes back null, so each call is guarded.
		if (luaAwake != null)
		{
			luaAwake();
		}
    }

    void OnEnable()
    {
		if (luaOnEnable != null)
		{
			luaOnEnable();
		}
    }

    void OnDisable()
    {
		if (luaOnDisable != null)
		{
			luaOnDisable();
		}
    }

    // Use this for initialization
    void Start()
    {
		if (luaStart != null)
		{
			luaStart();
		}

		BsaseStart();
    }

    // Update is called once per frame
    void Update()
    {
		if (luaUpdate != null)
		{
			luaUpdate();
		}
		// Because lastGCTime is static, Tick runs at most about once per second across all
		// instances, not once per instance.
		if (Time.time - lastGCTime > GCInterval)
		{
			luaEnv.Tick();
			lastGCTime = Time.time;
		}

		BsaseUpdate();
    }

    void OnDestroy()
    {
		if (luaOnDestroy != null)
		{
			luaOnDestroy();
		}
		// The delegates are cleared before scriptEnv is disposed, so no C# field still refers to
		// its Lua functions.
		luaOnDestroy = null;
		luaUpdate = null;
		mluaAwake = null;
		luaStart = null;
		luaOnEnable = null;
		luaOnDisable = null;

		scriptEnv.Dispose();
		injections = null;
    }
}
