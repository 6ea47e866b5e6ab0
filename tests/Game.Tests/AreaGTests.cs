using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

namespace Game.Tests
{
    // Area G: Lua behaviours (XLua through NLua) and the physics structure viewer. Their scenes come out of
    // lesson bundles, so the objects are built here.
    public class AreaGTests
    {
        // A scene with a cube (posRotHelper), a label and an object that runs the script with them injected.
        static WxlHotFixForXlua LuaScene(string script)
        {
            World.Reset();
            WxlHotFixForXlua lua = null;
            Host.RegisterScene("Lesson", () =>
            {
                var cube = new GameObject("Cube");
                cube.AddComponent<posRotHelper>();
                var ani = cube.AddComponent<AnimatorForLua>();
                ani.myAnimator = cube.AddComponent<Animator>();
                ani.playId = new[] { "idle", "open" };
                new GameObject("Label", typeof(RectTransform)).AddComponent<Text>();
                lua = new GameObject("Lua").AddComponent<WxlHotFixForXlua>();
                lua.luaScript = new TextAsset(script);
                lua.injections = new[] { new InjectionWxl { name = "cube", value = cube } };
            });
            Host.StartScene("Lesson");
            return lua;
        }

        [Fact]
        public void LuaScriptMovesObjectsThroughSelfAndInjectionOverFrames()
        {
            var lua = LuaScene(@"
local frames = 0
function start()
    self.transform.localScale = CS.UnityEngine.Vector3(2, 2, 2)
    cube:GetComponent('AnimatorForLua'):PlayAni(1)
    CS.ResetForLua.SayBack()
end
function update()
    frames = frames + 1
    local h = cube:GetComponent(typeof(CS.posRotHelper))
    h:SetPostion(1, h:GetPositionX(1, 1) + 0.5, 0, 0)
    CS.UnityEngine.GameObject.Find('Label'):GetComponent('Text').text = 'x=' .. h:GetPositionX(1, 0)
    if frames == 3 then print('three', frames) end
end");
            Host.Step(4);

            Assert.Equal(new Vector3(2, 2, 2), lua.transform.localScale);
            Assert.Equal(2f, GameObject.Find("Cube").transform.position.x);
            Assert.Equal("x=2.0", GameObject.Find("Label").GetComponent<Text>().text);
            Assert.Contains("LUA: three\t3", Host.Log);
            Assert.True(GameObject.Find("Cube").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("open"));
            Assert.Contains("lua ResetSceneback", Host.Log);
        }

        [Fact]
        public void ScriptErrorsAreLoggedAndTheObjectRunsOn()
        {
            // A script that does not compile: Awake throws, the engine logs it, the object runs on without hooks.
            LuaScene("function start( print('x') end");
            Host.Step(2);
            Assert.Contains(Host.Log, l => l.StartsWith("Exception: ") && l.Contains("[string \"LuaBehaviour\"]:1:"));

            // A runtime error in update is logged each frame; start's work stays.
            var lua = LuaScene("function start() cube.name = 'started' end\nfunction update() local t = nil; t.x = 1 end");
            Host.Step(3);
            Assert.Equal("started", lua.injections[0].value.name);
            Assert.Equal(3, Host.Log.Count(l => l.Contains("[string \"LuaBehaviour\"]:2: attempt to index a nil value")));
            UnityEngine.Object.Destroy(lua.gameObject);
            Host.Step();
            Assert.Null(lua.injections);
        }
    }
}
