/*
 * Each test builds a "Lesson" scene in a closure passed to Host.RegisterScene, starts it with
 * Host.StartScene, then moves time on with Host.Step or Host.RunSeconds and checks transforms,
 * materials, texts, animator states and Host.Log. The closure stores the component under test in a
 * local captured from the test, so the test can reach that component after StartScene returns.
 * LuaScene is shared by the two script tests. The viewer and menu tests build their own objects,
 * mostly through World's Go helper, which is imported statically.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;
using static Game.Tests.World;

namespace Game.Tests
{
    // Area G: Lua behaviours (XLua through NLua) and the physics structure viewer. Their scenes come out of
    // lesson bundles, so the objects are built here.
    public class AreaGTests
    {
        // A scene with a cube (posRotHelper), a label and an object that runs the script with them injected.
        static WxlHotFixForXlua LuaScene(string script)
        {
            // World.Reset comes before the scene is registered. The error test calls LuaScene
            // twice, and each call rebuilds the "Lesson" scene from this point.
            World.Reset();
            WxlHotFixForXlua lua = null;
            Host.RegisterScene("Lesson", () =>
            {
                var cube = new GameObject("Cube");
                cube.AddComponent<posRotHelper>();
                // The AnimatorForLua sits next to a real Animator. Its playId index 1 is "open",
                // so the script's PlayAni(1) can be checked with IsName("open").
                var ani = cube.AddComponent<AnimatorForLua>();
                ani.myAnimator = cube.AddComponent<Animator>();
                ani.playId = new[] { "idle", "open" };
                new GameObject("Label", typeof(RectTransform)).AddComponent<Text>();
                lua = new GameObject("Lua").AddComponent<WxlHotFixForXlua>();
                lua.luaScript = new TextAsset(script);
                // The injection's name "cube" is the global that both scripts use
                // (`cube:GetComponent`, `cube.name`). Its value is the Cube object built just
                // above.
                lua.injections = new[] { new InjectionWxl { name = "cube", value = cube } };
            });
            Host.StartScene("Lesson");
            return lua;
        }

        [Fact]
        public void LuaScriptMovesObjectsThroughSelfAndInjectionOverFrames()
        {
            // start runs once: it scales the Lua object to 2, plays animation 1 on the cube and
            // calls SayBack. update runs every frame: it moves the cube's x on by 0.5, writes the
            // new x into the Label and prints once, on the third frame.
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
            // Four frames mean four update calls. x goes 0.5, 1.0, 1.5, 2.0, which is why the cube
            // is at 2 and the label reads "x=2.0".
            Host.Step(4);

            Assert.Equal(new Vector3(2, 2, 2), lua.transform.localScale);
            Assert.Equal(2f, GameObject.Find("Cube").transform.position.x);
            Assert.Equal("x=2.0", GameObject.Find("Label").GetComponent<Text>().text);
            // print writes its arguments joined by a tab, with a "LUA: " prefix. The counter is 3
            // on the frame the guard lets through.
            Assert.Contains("LUA: three\t3", Host.Log);
            Assert.True(GameObject.Find("Cube").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("open"));
            // This log line comes from the CS.ResetForLua.SayBack call inside start.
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
            // Destroy takes effect at the next step. After that step the component's injections
            // array is expected to be null.
            UnityEngine.Object.Destroy(lua.gameObject);
            Host.Step();
            Assert.Null(lua.injections);
        }

        // The structure viewer: a model of two parts (Axle with a Bolt inside), a button per part, two backgrounds.
        [Fact]
        public void PartButtonCyclesHighlightIsolateAndShowAll()
        {
            World.Reset();
            PhysicalHotFixForXluaJalreNex viewer = null;
            Host.RegisterScene("Lesson", () =>
            {
                viewer = Go("Viewer").AddComponent<PhysicalHotFixForXluaJalreNex>();
                // start sets `hang` on the viewer. The `told` flag makes update call ShowText only
                // once, on its first run, with the part name "Wheel" and the sentence to show.
                viewer.luaScript = new TextAsset("function start() self.hang = 8 end\n" +
                    "local told\nfunction update() if not told then told = true; self:ShowText('Wheel', '车轮带动车身前进。') end end");
                viewer.injections = new Injection2[0];
                // The first background is a canvas with a "Feed" image. The second, "Room", is a
                // plain object. The change-scene button moves the active background from index 0
                // to index 1.
                var camBg = Go("CameraBg", null, typeof(Canvas), typeof(CanvasScaler));
                Go("Feed", camBg.transform, typeof(RectTransform), typeof(Image));
                viewer.allBg = new[] { camBg, Go("Room") };
                viewer.changeSceneBtn = Go("BgButton", null, typeof(RectTransform), typeof(Button)).GetComponent<Button>();
                viewer.sound = Go("Sound", null, typeof(PhysicalSoundManager));
                // Each AudioSource child is named after its clip. ShowText's "Wheel" argument
                // matches one of these children, and that child is checked as playing.
                foreach (var clip in new[] { "BG", "Wheel" }) Go(clip, viewer.sound.transform, typeof(AudioSource)).GetComponent<AudioSource>().clip = Resources.Load<AudioClip>(clip);
                // The pivot and camera under the path where the model's drag helper looks for the camera.
                viewer.m_LeftRight = Go("CameraFinger", Go("CameraManager", Go("GameLoop").transform).transform);
                viewer.m_Camera = Go("Main Camera", viewer.m_LeftRight.transform, typeof(Camera));
                // Both materials are named so that the mat helper can tell highlight ("Show") and
                // dimmed ("Base") apart by name.
                viewer.materialBase = new Material(Shader.Find("Standard")) { name = "Base" };
                viewer.materialShow = new Material(Shader.Find("Standard")) { name = "Show" };
                viewer.model = Go("Model");
                // The Wheel is placed at (3, 0, 0). Isolating it moves the camera pivot here, as
                // checked after the second tap.
                var wheel = Go("Wheel", viewer.model.transform, typeof(MeshRenderer));
                wheel.transform.position = new Vector3(3, 0, 0);
                // The Bolt is a child of the Axle. Acting on the Axle therefore reaches the Bolt
                // as well, as the last highlight check shows.
                var axle = Go("Axle", viewer.model.transform, typeof(MeshRenderer));
                Go("Bolt", axle.transform, typeof(MeshRenderer));
                // Each renderer's own material is renamed "<part>Own". This makes it visible when
                // the viewer puts the parts' own materials back.
                foreach (var r in viewer.model.GetComponentsInChildren<MeshRenderer>()) r.material.name = r.name + "Own";
                viewer.allBtnParent = Go("Buttons");
                // The buttons carry the same names as the parts. Tapping the "Wheel" button acts
                // on the Wheel part, and tapping "Axle" acts on the Axle.
                Go("Wheel", viewer.allBtnParent.transform, typeof(RectTransform), typeof(Button));
                Go("Axle", viewer.allBtnParent.transform, typeof(RectTransform), typeof(Button));
                viewer.showTextPanel = Go("TextPanel");
                Go("Text", viewer.showTextPanel.transform, typeof(RectTransform), typeof(Text));
                viewer.modelMove = Go("ModelMove");
                viewer.BtnBase = new GameObject[0];
                viewer.BaseModel = Go("BaseModel");
                viewer.UseModel = Go("UseModel");
            });
            Host.StartScene("Lesson");
            // Two steps cover start and the first update, which is where the script calls
            // ShowText.
            Host.Step(2);
            var parts = viewer.model.transform;
            Func<string, string> mat = path => parts.Find(path).GetComponent<MeshRenderer>().material.name;
            // Every tap clicks the button and then lets 2.1 seconds pass before the caller asserts
            // anything.
            Action<string> tap = name => { Host.Click(viewer.allBtnParent.transform.Find(name).gameObject); Host.RunSeconds(2.1f); };
            Assert.True(viewer.showTextPanel.activeSelf);
            // The expected layout has two ideographic spaces of indent and a line break after the
            // eighth character, counting the indent.
            Assert.Equal("　　车轮带动车身\n前进。", viewer.showTextPanel.GetComponentInChildren<Text>().text);
            Assert.True(viewer.sound.transform.Find("Wheel").GetComponent<AudioSource>().isPlaying);
            Assert.True(viewer.BaseModel.activeSelf && !viewer.UseModel.activeSelf);

            tap("Wheel");   // 0: the part shows in materialShow (it blinks), the rest in materialBase
            Assert.Equal(new[] { "Show", "Base", "Base" }, new[] { mat("Wheel"), mat("Axle"), mat("Axle/Bolt") });
            Assert.True(parts.Find("Wheel").gameObject.activeSelf);
            tap("Wheel");   // 1: own materials back, only the part shown, the camera pivot moved to it
            Assert.Equal(new[] { "WheelOwn", "AxleOwn", "BoltOwn" }, new[] { mat("Wheel"), mat("Axle"), mat("Axle/Bolt") });
            Assert.False(parts.Find("Axle").gameObject.activeSelf);
            Assert.Equal(new Vector3(3, 0, 0), viewer.m_LeftRight.transform.position);
            tap("Wheel");   // 2: all parts shown, the camera pivot back home
            Assert.True(parts.Find("Axle").gameObject.activeSelf);
            Assert.Equal(Vector3.zero, viewer.m_LeftRight.transform.position);
            tap("Wheel");   // 0 again
            Assert.Equal("Show", mat("Wheel"));
            tap("Axle");    // another part starts at 0: the Axle and its Bolt highlighted
            Assert.Equal(new[] { "Base", "Show", "Show" }, new[] { mat("Wheel"), mat("Axle"), mat("Axle/Bolt") });

            // A single click on changeSceneBtn plus one step swaps which background object is
            // active.
            Host.Click(viewer.changeSceneBtn.gameObject);
            Host.Step();
            Assert.True(!viewer.allBg[0].activeSelf && viewer.allBg[1].activeSelf);
        }

        // The lesson menu: "+" (PhysicalMenuCtrl), the main window and a second window, and the back button.
        [Fact]
        public void MenuButtonTurnsAndPanelsStackAndGoBack()
        {
            World.Reset();
            PhysicalMenuCtrl menu = null; PhysicalMainPanel main = null; Physical2Panel second = null; GameObject back = null;
            Host.RegisterScene("Lesson", () =>
            {
                var canvas = Go("Canvas", null, typeof(RectTransform));
                main = Go("MainPanel", canvas.transform, typeof(RectTransform)).AddComponent<PhysicalMainPanel>();
                // The panel's animator sits on a child. The playing helper finds it with
                // GetComponentInChildren, so each panel must have exactly this one animated window
                // below it.
                Go("mian_windows", main.transform, typeof(RectTransform), typeof(Animator));
                second = Go("SecondPanel", canvas.transform, typeof(RectTransform)).AddComponent<Physical2Panel>();
                Go("Second_windows", second.transform, typeof(RectTransform), typeof(Animator));
                menu = Go("Menu", canvas.transform, typeof(RectTransform)).AddComponent<PhysicalMenuCtrl>();
                menu.jia = Go("Jia", menu.transform, typeof(RectTransform), typeof(Button)).AddComponent<Image>();
                // The "+" button is wired by hand to ButtonCtr. Host.Click on Jia therefore runs
                // the menu's toggle.
                menu.jia.GetComponent<Button>().onClick.AddListener(menu.ButtonCtr);
                menu.Scale = Go("Scale", menu.transform, typeof(RectTransform)).AddComponent<Image>();
                // Back is a plain object with PhysicalBackManger. Its activeSelf is what the test
                // reads as "back button shown".
                back = Go("Back", canvas.transform, typeof(RectTransform), typeof(PhysicalBackManger));
            });
            Host.StartScene("Lesson");
            Host.Step();
            Func<Component, string, bool> playing = (panel, state) => panel.GetComponentInChildren<Animator>().GetCurrentAnimatorStateInfo(0).IsName(state);
            // At start the main panel and the menu are active and the second panel is hidden.
            Assert.True(main.gameObject.activeSelf && menu.gameObject.activeSelf && !second.gameObject.activeSelf);

            Host.Click(menu.jia.gameObject);   // closes: 45°, the main window plays out, no back button
            // 0.3 s is allowed for the turn and fade to finish. Closed means 45°, the Scale image
            // shrunk to zero and its alpha at 0.
            Host.RunSeconds(0.3f);
            Assert.Equal(45f, menu.jia.transform.localEulerAngles.z, 3);
            Assert.Equal(Vector3.zero, menu.Scale.transform.localScale);
            Assert.Equal(0f, menu.Scale.color.a);
            Assert.True(playing(main, "main_windows_out") && !back.activeSelf);
            Host.Click(menu.jia.gameObject);   // opens again: 90°, the main window plays in, back button shown
            Host.RunSeconds(0.3f);
            Assert.Equal(90f, menu.jia.transform.localEulerAngles.z, 3);
            Assert.Equal(1f, menu.Scale.color.a);
            Assert.True(playing(main, "main_windows_in") && back.activeSelf);

            // ChangePanel is called directly, without a button. Both windows' animators change
            // state at once, while hiding the main panel waits for the 2.1 s that follow.
            main.ChangePanel(second);          // the main window's button opens the second window over it
            Assert.True(second.gameObject.activeSelf && playing(second, "main_windows_seting_in") && playing(main, "main_windows_out") && !back.activeSelf);
            Host.RunSeconds(2.1f);
            Assert.False(main.gameObject.activeSelf);
            second.Back();                     // back to the main window; the second is hidden after its exit
            Assert.True(main.gameObject.activeSelf && playing(main, "main_windows_in") && playing(second, "main_windows_seting_out") && back.activeSelf);
            Host.RunSeconds(2.1f);
            Assert.False(second.gameObject.activeSelf);
        }
    }
}
