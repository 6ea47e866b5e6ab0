/*
 * Runs one Lua script per component inside a shared XLua environment. Awake gives the script its
 * own table that falls back to Lua globals and binds self and the named GameObjects into it. It
 * then runs the text and caches the script's lifecycle functions, which the matching Unity
 * callbacks invoke when present. Update also ticks the shared environment about once per second.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using DG.Tweening;
using XLua;

[System.Serializable]
public class InjectionWxl
{
    public string name;
    public GameObject value;
}

public class WxlHotFixForXlua : MonoBehaviour
{
    /// <summary>
    /// These static fields are shared by every instance, so all scripts use one LuaEnv and one tick
    /// timer.
    /// </summary>
    internal static LuaEnv luaEnv = new LuaEnv();
    internal static float lastGCTime = 0;
    internal const float GCInterval = 1;//1 second 

    public TextAsset luaScript;
    public InjectionWxl[] injections;

    Action mluaAwake;
    Action luaStart;
    Action luaUpdate;
    Action luaOnDestroy;
    Action luaOnEnable;
    Action luaOnDisable;

    private LuaTable scriptEnv;
    //------------------------------------------
    void Awake()
    {
        scriptEnv = luaEnv.NewTable();

        LuaTable meta = luaEnv.NewTable();
        // Reads of names missing from scriptEnv fall through to Lua globals, while assignments
        // made by the script stay in scriptEnv.
        meta.Set("__index", luaEnv.Global);
        scriptEnv.SetMetaTable(meta);
        meta.Dispose();//及时释放强引用，不然C#没法自动释放
        scriptEnv.Set("self", this);
        foreach (var injection in injections)
        {
            // Entries are bound by name, so a later injection with the same name replaces an
            // earlier one.
            scriptEnv.Set(injection.name, injection.value);
        }

        luaEnv.DoString(luaScript.text, "LuaBehaviour", scriptEnv);

        Action luaAwake = scriptEnv.Get<Action>("awake");
        scriptEnv.Get("awake", out mluaAwake);
        scriptEnv.Get("start", out luaStart);
        scriptEnv.Get("update", out luaUpdate);
        scriptEnv.Get("ondestroy", out luaOnDestroy);
        scriptEnv.Get("onenable", out luaOnEnable);
        scriptEnv.Get("ondisable", out luaOnDisable);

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
    }

    // Update is called once per frame
    void Update()
    {
        if (luaUpdate != null)
        {
            luaUpdate();
        }
        // Example: with lastGCTime at 2.3 and Time.time at 3.4, the difference 1.1 is greater than
        // 1, so Tick runs and the timer resets.
        if (Time.time - lastGCTime > GCInterval)
        {
            luaEnv.Tick();
            lastGCTime = Time.time;
        }
    }

    void OnDestroy()
    {

        if (luaOnDestroy != null)
        {
            luaOnDestroy();
        }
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
