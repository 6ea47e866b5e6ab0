/*
 * Tests that build a lab "GameLoop" tree by hand, using the object paths that the WxlManagerCtrl
 * managers and the WxlWlsyBase template look up. The tests then drive it through the UnityStandIn
 * Host with clicks, touches, input axes, keys, frame steps and run time. GameLoop resets the world
 * and builds the whole tree while it is inactive. It then adds the template, activates the tree
 * and steps one frame, so the managers start with every object in place. The tests read the
 * effects on buttons, sounds, camera pitch and yaw, model dragging, backgrounds, state machines,
 * tips, part highlighting, panels, menus, answer checks, the counter and message throttling.
 * Static state such as ArPcApkCtrl.State and the singletons is set inside the tests, and H3 puts
 * State back to 1 at its end.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

namespace Game.Tests
{
    // Area H: the GameLoop lab framework, driven through a lab built on the template WxlWlsyBase.
    public class AreaHTests
    {
        const string Main = "UIManager/UI/CanvasMenu/MainPanel/mian_windows/";
        const string Ctr = "UIManager/UI/CanvasMenuCtr/";

        // The object at path under root, made (with its parents) when missing; components added.
        static GameObject Make(GameObject root, string path, params System.Type[] components)
        {
            // Make walks the path one name at a time with Find and creates a missing level under
            // the current one. The components go only on the last object, so calling it twice for
            // the same path adds them twice.
            var t = root.transform;
            foreach (var name in path.Split('/'))
            {
                var next = t.Find(name);
                // SetParent with false keeps the new object's local position, rotation and scale
                // as they were made.
                if (next == null) { next = new GameObject(name).transform; next.SetParent(t, false); }
                t = next;
            }
            foreach (var c in components) t.gameObject.AddComponent(c);
            return t.gameObject;
        }

        /// <summary>
        /// Find gives null for a missing path, so reading gameObject then throws
        /// NullReferenceException and the test fails at this line.
        /// </summary>
        static GameObject Get(GameObject root, string path) { return root.transform.Find(path).gameObject; }

        // The "GameLoop" of a lab scene: managers' objects, main buttons, tips, sounds, camera, model, backgrounds.
        static GameObject GameLoop(bool structure = false)
        {
            World.Reset();
            var loop = new GameObject("GameLoop");
            // The added components have their Awake held back while the root is inactive, until
            // SetActive(true) at the end, when the whole tree exists.
            loop.SetActive(false);
            var ctrl = loop.AddComponent<WxlManagerCtrl>();
            ctrl.useUIManager = ctrl.useSoundManager = ctrl.useCameraManager = ctrl.useBGManager = true;
            ctrl.useModelManager = ctrl.useClassStateManager = ctrl.useTipManager = true;
            // structure only turns on the JieGouRenZhi manager, together with the model parts,
            // shader materials and bottom buttons that H5 needs.
            ctrl.useJieGouRenZhiManager = structure;
            // The four main buttons btn_1 to btn_4 each get an Image and a Button, so Host.Click
            // can press them.
            for (int i = 1; i <= 4; i++) Make(loop, Main + "BtnParent/btn_" + i, typeof(Image), typeof(Button));
            Make(loop, Main + "MainName", typeof(Text)).GetComponent<Text>().text = "title";
            Make(loop, Ctr + "GongNengBtn");
            Make(loop, Ctr + "Back");
            Make(loop, Ctr + "Buttonbg/ChangeScene/Button (1)", typeof(Button));
            // The same tip tree is made twice: once under the control canvas for WxlTip2 and once
            // under TipManager.
            foreach (var tip in new[] { Ctr + "Tip2/", "TipManager/" })
            {
                Make(loop, tip + "TipShow/ShowPanel/Text", typeof(Text));
                Make(loop, tip + "TipShow/ShowPanel/Close", typeof(Button));
            }
            foreach (var s in new[] { "BG", "Main (1)", "Main (2)", "Main (3)", "Main (4)", "Gear" })
                Make(loop, "SoundManager/" + s, typeof(AudioSource)).GetComponent<AudioSource>().clip = new AudioClip();
            // The camera sits under CameraFinger, which is the transform that H2 reads for pitch
            // and yaw.
            Make(loop, "CameraManager/CameraFinger/Main Camera", typeof(Camera)).GetComponent<Camera>().fieldOfView = 42;
            Make(loop, "ModelManager/BaseModel/MoveObj", typeof(BoxCollider));
            Make(loop, "ModelManager/BaseModel/MoveObj/ModelDo");
            foreach (var bg in new[] { "AR", "BG1", "BG2" }) Make(loop, "BGManager/" + bg);
            if (structure)
            {
                foreach (var part in new[] { "Gear", "Axle" })
                {
                    Make(loop, "ModelManager/BaseModel/MoveObj/Model/" + part, typeof(MeshRenderer));
                    Make(loop, "UIManager/UI/CanvasMenu/BottomPanel/BottomMenuParent--8btn/BtnParent/AllBtn/" + part, typeof(Image), typeof(Button));
                }
                Make(loop, "ModelManager/Shader/TouMing", typeof(MeshRenderer));
                Make(loop, "ModelManager/Shader/Base", typeof(MeshRenderer));
            }
            // When structure is set, Model already exists with its Gear and Axle parts, and Make
            // just finds it; otherwise Model is created empty here.
            Make(loop, "ModelManager/BaseModel/MoveObj/Model");
            loop.AddComponent<WxlWlsyBase>();
            loop.SetActive(true);
            // One frame lets Start run on every component before a test acts.
            Host.Step();
            return loop;
        }

        // One frame of a one-finger drag, over a UI object if one is given.
        static void Swipe(float x, float y, GameObject over = null)
        {
            // The finger is a Moved touch at (640, 400). Passing over makes the touch count as
            // being on that UI object, which decides whether the camera may turn.
            Host.SetTouches(over, new Touch { phase = TouchPhase.Moved, position = new Vector2(640, 400) });
            Host.SetAxis("Mouse X", x);
            Host.SetAxis("Mouse Y", y);
            Host.Step();
            // The touches are cleared after the frame, so later frames see no finger unless a test
            // sets one again.
            Host.SetTouches();
        }

        [Fact]
        public void H1_BtnThreeEntersMeasuringAndTheOtherButtonsLeaveIt()
        {
            var loop = GameLoop();
            var sound = Get(loop, "SoundManager");
            // GameLoop set the title to "title", so finding it empty shows that the lab clears it
            // when it starts.
            Assert.Equal("", Get(loop, Main + "MainName").GetComponent<Text>().text);
            Assert.False(Get(loop, Ctr + "GongNengBtn").activeSelf);

            Host.Click(Get(loop, Main + "BtnParent/btn_3"));
            Assert.True(Get(loop, "ModelManager/BaseModel/MoveObj/ModelDo").activeSelf);
            Assert.False(Get(loop, "ModelManager/BaseModel/MoveObj/Model").activeSelf);
            Assert.True(Get(loop, Ctr + "GongNengBtn").activeSelf);
            Assert.Contains("移动砝码到挂钩上", Get(loop, "TipManager/TipShow/ShowPanel/Text").GetComponent<Text>().text);
            Assert.True(Get(loop, "TipManager/TipShow").activeSelf);
            Assert.True(sound.transform.Find("Main (3)").GetComponent<AudioSource>().isPlaying);

            foreach (var other in new[] { "btn_1", "btn_2", "btn_4" })
            {
                // btn_3 is pressed again before each other button, so every pass starts from
                // measuring mode.
                Host.Click(Get(loop, Main + "BtnParent/btn_3"));
                Host.Click(Get(loop, Main + "BtnParent/" + other));
                Assert.False(Get(loop, "ModelManager/BaseModel/MoveObj/ModelDo").activeSelf);
                Assert.True(Get(loop, "ModelManager/BaseModel/MoveObj/Model").activeSelf);
                Assert.False(Get(loop, Ctr + "GongNengBtn").activeSelf);
                Assert.False(sound.transform.Find("Main (3)").GetComponent<AudioSource>().isPlaying);
                // Substring(4) takes the digit from the button name: "btn_2" gives "2", so the
                // sound checked is "Main (2)".
                Assert.True(sound.transform.Find("Main (" + other.Substring(4) + ")").GetComponent<AudioSource>().isPlaying);
            }
            // btn_4's narration pauses the background, which goes on when the narration ends.
            var bg = sound.transform.Find("BG").GetComponent<AudioSource>();
            bg.Play();
            WxlManagerCtrl.SoundManager.Play("Main (4)", () => WxlManagerCtrl.SoundManager.Play("Main (1)"));
            Assert.False(bg.isPlaying);
            // After 1.1 s Main (4) has ended and its callback is playing Main (1); after another
            // 1.1 s that has ended too, and BG plays again.
            Host.RunSeconds(1.1f);
            Assert.True(sound.transform.Find("Main (1)").GetComponent<AudioSource>().isPlaying);
            Host.RunSeconds(1.1f);
            Assert.True(bg.isPlaying);
        }

        [Fact]
        public void H2_CameraSwipeTurnsAndStopsAtItsLimit()
        {
            var loop = GameLoop();
            var finger = Get(loop, "CameraManager/CameraFinger").transform;
            // The lab's home view: pitch 34, yaw 45.
            Assert.Equal(34f, finger.localEulerAngles.x, 3);
            // Two frames with Mouse X of 1 take the yaw from 45 to 49, so each frame adds 2.
            Swipe(1, 0.2f); Swipe(1, 0);
            Assert.Equal(49f, finger.localEulerAngles.y, 3);
            // Up lowers the pitch 2 a frame; the limit -10 is tested before the step, so it stops at -12.
            for (int i = 0; i < 40; i++) Swipe(0, 1);
            Assert.Equal(-12f, WxlCameraManager.m_UpDownTemp);
            // A pitch of -12 shows in localEulerAngles as 348, that is 360 - 12.
            Assert.Equal(348f, finger.localEulerAngles.x, 3);
            for (int i = 0; i < 60; i++) Swipe(0, -1);
            // From -12, steps of 2 reach 82 after 47 frames; the last 13 of the 60 frames leave it
            // there, so 82 is the stop at this end.
            Assert.Equal(82f, WxlCameraManager.m_UpDownTemp);
            // Locked while a part is held.
            WxlManagerCtrl.CameraManager.SetCanDo(false);
            Swipe(1, 0);
            Assert.Equal(49f, finger.localEulerAngles.y, 3);
        }

        [Fact]
        public void H3_ModelDragTogglesAndBackgroundsCycle()
        {
            // State is static and is set before GameLoop builds the lab; it is put back to 1 at
            // the end of the test.
            ArPcApkCtrl.State = 1;
            var loop = GameLoop();
            var move = Get(loop, "ModelManager/BaseModel/MoveObj").GetComponent<WxlHelper.MouseMoveObj>();
            // Dragging starts off. Holding F turns on both dragging and the box collider, and
            // releasing F turns both off again.
            Assert.False(move.GetIsCanDo());
            Host.KeyDown(KeyCode.F); Host.Step();
            Assert.True(move.GetIsCanDo() && move.GetComponent<BoxCollider>().enabled);
            Host.KeyUp(KeyCode.F); Host.Step();
            Assert.False(move.GetIsCanDo() || move.GetComponent<BoxCollider>().enabled);
            var three = Enumerable.Range(0, 3).Select(i => new Touch { fingerId = i, phase = TouchPhase.Stationary }).ToArray();
            // Three fingers held still for five frames and then lifted also switch dragging on.
            Host.SetTouches(three); Host.Step(5); Host.SetTouches(); Host.Step();
            Assert.True(move.GetIsCanDo());

            // Shown lists, in child order, the names of BGManager's active children.
            string Shown() { return string.Join(",", Get(loop, "BGManager").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name)); }
            var change = Get(loop, Ctr + "Buttonbg/ChangeScene/Button (1)");
            Host.Click(change); Host.Step();
            Assert.Equal("BG1", Shown());
            // The cycle is AR, BG1, BG2, back to AR: one click gave BG1, and two more return to
            // AR.
            Host.Click(change); Host.Step(); Host.Click(change); Host.Step();
            Assert.Equal("AR", Shown());

            // On PC the start shows the second background and the cycle skips the first.
            ArPcApkCtrl.State = 3;
            loop = GameLoop();
            Host.Step();
            Assert.Equal("BG1", Shown());
            change = Get(loop, Ctr + "Buttonbg/ChangeScene/Button (1)");
            // With State 3, two clicks from BG1 come back to BG1, so this cycle holds only BG1 and
            // BG2.
            Host.Click(change); Host.Step(); Host.Click(change); Host.Step();
            Assert.Equal("BG1", Shown());
            ArPcApkCtrl.State = 1;
        }

        /// <summary>
        /// Counting writes "+" on each entry and "-" on each exit, so the log shows how many times
        /// a state was switched in and out.
        /// </summary>
        class Counting : IWxlStateBase
        {
            public string Log = "";
            public void Init() { }
            public void OnEnter() { Log += "+"; }
            public void OnExit() { Log += "-"; }
        }

        [Fact]
        public void H4_StateMachinesSwitchOncePerChange()
        {
            World.Reset();
            // CleanInstance drops the singleton, so states added by earlier tests do not remain.
            WxlClassStateManager.CleanInstance();
            var a = new Counting();
            var b = new Counting();
            WxlClassStateManager.Instance.AddState("A", a);
            WxlClassStateManager.Instance.AddState("B", b);
            WxlClassStateManager.Instance.ChangeState("A");
            WxlClassStateManager.Instance.ChangeState();
            WxlClassStateManager.Instance.ChangeState(null);
            WxlClassStateManager.Instance.ChangeState("B");
            WxlClassStateManager.Instance.ChangeState("A");
            // Trace: A gives a "+". ChangeState() and ChangeState(null) log nothing. B gives a "-"
            // and b "+", and A again gives b "-" and a "+". So an empty or null name leaves the
            // current state as it is.
            Assert.Equal("+-+", a.Log);
            Assert.Equal("+-", b.Log);

            string log = "";
            WxlStateManager.Instance.Init();
            WxlStateManager.Instance.AddState("s1", () => log += "i1", () => log += "o1", () => log += "c1");
            WxlStateManager.Instance.AddState("s2", () => log += "i2", () => log += "o2", () => log += "c2");
            WxlStateManager.Instance.End();
            WxlStateManager.Instance.ChangeState("s1");
            WxlStateManager.Instance.ChangeState("s2");
            WxlStateManager.Instance.ChangeState("none");
            // Trace: each AddState runs its first action at once (i1, i2). End runs every state's
            // third action (c1 c2). Entering s1 runs o1, and moving to s2 runs c1 then o2. The
            // unknown name "none" logs nothing.
            Assert.Equal("i1i2c1c2o1c1o2", log);

            log = "";
            WxlInit.Instance.Init("x", () => log += "x");
            WxlInit.Instance.Init("x", () => log += "x");
            WxlBoolChange.Instance.Do("k", m => log += m);
            WxlBoolChange.Instance.Do("k", m => log += m);
            WxlBoolChange.Instance.Do("k", m => log += m);
            // WxlInit runs its action only for the first call with a key. WxlBoolChange flips a
            // bool for each key, starting from false, and passes the new value: True, False, True.
            Assert.Equal("xTrueFalseTrue", log);
        }

        [Fact]
        public void H5_TipShownOnceAndPartHighlightIsolateRestore()
        {
            var loop = GameLoop(true);
            var tip = Get(loop, Ctr + "Tip2/TipShow");
            // A tip is shown the first time its text is asked for. After it is closed, the same
            // text does not open it again, but a new text does.
            WxlTip2.Instance.ShowTip("先调节底座水平");
            Assert.True(tip.activeSelf);
            Assert.Contains("先调节底座水平", tip.GetComponentInChildren<Text>().text);
            Host.Click(Get(loop, Ctr + "Tip2/TipShow/ShowPanel/Close"));
            Assert.False(tip.activeSelf);
            WxlTip2.Instance.ShowTip("先调节底座水平");
            Assert.False(tip.activeSelf);
            WxlTip2.Instance.ShowTip("再放砝码");
            Assert.True(tip.activeSelf);

            var model = Get(loop, "ModelManager/BaseModel/MoveObj/Model").transform;
            var gear = model.Find("Gear").GetComponent<MeshRenderer>();
            var axle = model.Find("Axle").GetComponent<MeshRenderer>();
            var original = axle.sharedMaterial;
            var show = Get(loop, "ModelManager/Shader/Base").GetComponent<MeshRenderer>().sharedMaterial;
            var clear = Get(loop, "ModelManager/Shader/TouMing").GetComponent<MeshRenderer>().sharedMaterial;
            var button = Get(loop, "UIManager/UI/CanvasMenu/BottomPanel/BottomMenuParent--8btn/BtnParent/AllBtn/Gear");
            // The first click on the Gear button gives Gear the Base material, turns the other
            // part see-through with TouMing, and plays the Gear sound.
            Host.Click(button);
            Assert.Same(show, gear.sharedMaterial);
            Assert.Same(clear, axle.sharedMaterial);
            Assert.True(Get(loop, "SoundManager/Gear").GetComponent<AudioSource>().isPlaying);
            Host.RunSeconds(2.1f);
            // Clicks after the first go on to a second step, where the other parts get their own
            // material back and are hidden while Gear stays. A third click shows them again.
            Host.Click(button);
            Assert.Same(original, axle.sharedMaterial);
            Assert.False(axle.gameObject.activeSelf);
            Assert.True(gear.gameObject.activeSelf);
            Host.Click(button);
            Assert.True(axle.gameObject.activeSelf);
        }
        /// <summary>
        /// Playing checks the current state of layer 0 by name.
        /// </summary>
        static bool Playing(GameObject go, string state) { return go.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(state); }

        [Fact]
        public void H6_PanelStackMenuButtonTiltAndUiSound()
        {
            var loop = GameLoop();
            var mainPanel = Get(loop, "UIManager/UI/CanvasMenu/MainPanel");
            // mian_windows itself gets the Animator whose states the panel changes are checked
            // against.
            var mainWin = Make(loop, Main + "", typeof(Animator));
            var main = mainPanel.AddComponent<WxlMainPanel>();
            var second = Make(loop, "UIManager/UI/CanvasMenu/SecondPanel");
            var secondWin = Make(second, "Second_windows", typeof(Animator));
            var p2 = second.AddComponent<Wxl2Panel>();
            Host.Step();
            Assert.True(mainPanel.activeSelf);
            Assert.False(second.activeSelf);

            // Going to the second panel plays its in-animation while the main window plays out,
            // and hides Back. After 2.1 s the main panel is inactive.
            main.ChangePanel(p2);
            Assert.True(second.activeSelf && Playing(secondWin, "main_windows_seting_in") && Playing(mainWin, "main_windows_out"));
            Assert.False(Get(loop, Ctr + "Back").activeSelf);
            Host.RunSeconds(2.1f);
            Assert.False(mainPanel.activeSelf);
            p2.Back();
            Assert.True(mainPanel.activeSelf && Playing(mainWin, "main_windows_in") && Playing(secondWin, "main_windows_seting_out"));
            Assert.True(Get(loop, Ctr + "Back").activeSelf);
            Host.RunSeconds(2.1f);
            Assert.False(second.activeSelf);
            // Back on the main panel, with nothing under it, leaves the main panel shown.
            main.Back();
            Assert.True(mainPanel.activeSelf);

            // The menu button turns 45° a press; odd presses close the menu and fade, even ones open it again.
            var menu = Make(loop, "UIManager/UI/Menu", typeof(ar_WuliShiYan_AudioCtr), typeof(ar_WuLiShiYan_UIManager)).GetComponent<ar_WuLiShiYan_UIManager>();
            menu.ani_main_window = mainWin.GetComponent<Animator>();
            menu.jia = Make(loop, "UIManager/UI/Menu/jia", typeof(Image)).GetComponent<Image>();
            menu.Scale = Make(loop, "UIManager/UI/Menu/Scale", typeof(Image)).GetComponent<Image>();
            menu.mButtonCtr();
            Host.RunSeconds(0.5f);
            Assert.True(Playing(mainWin, "main_Close"));
            Assert.Equal(45f, menu.jia.transform.localEulerAngles.z, 2);
            Assert.Equal(0f, menu.Scale.color.a, 3);
            menu.mButtonCtr();
            Host.RunSeconds(0.5f);
            Assert.True(Playing(mainWin, "main_Start"));
            Assert.Equal(90f, menu.jia.transform.localEulerAngles.z, 2);
            Assert.Equal(1f, menu.Scale.color.a, 3);
            // After the second press, Scale's localScale is zero while its alpha is back at 1.
            Assert.Equal(Vector3.zero, menu.Scale.transform.localScale);

            // A finger held on a menu button keeps a swipe from turning the lab camera; lifted, or on a CullMasks button, it turns.
            Make(loop, "EventSystem", typeof(UnityEngine.EventSystems.EventSystem));
            var cam = Make(loop, "Rig/CameraCtr(UPDown)/Main Camera", typeof(Camera));
            var look = Get(loop, "Rig").AddComponent<LookObjHelper>();
            look.m_LeftRight = look.gameObject; look.m_Camera = cam; look.m_FuDu = 3;
            var button = Make(loop, "UIManager/UI/Menu/Button", typeof(Image), typeof(Button));
            foreach (var tag in new[] { "Untagged", "CullMasks" })
            {
                button.tag = tag;
                // The yaw is read before each pass, so both checks are relative to where that pass
                // starts.
                float yaw = look.transform.eulerAngles.y;
                Host.SetTouches(button, new Touch { phase = TouchPhase.Began, position = new Vector2(640, 400) });
                Host.Step();
                Swipe(1, 0, button);
                // With the finger on an untagged menu button the swipe is ignored; on a CullMasks
                // button it turns the yaw by m_FuDu, which is 3.
                Assert.Equal(tag == "CullMasks" ? yaw + 3 : yaw, look.transform.eulerAngles.y, 3);
                Host.SetTouches(button, new Touch { phase = TouchPhase.Ended });
                Host.Step();
                Swipe(1, 0);
                // Once the touch has ended, a plain swipe turns the yaw by 3 in both passes, so
                // the CullMasks pass adds 6 in total.
                Assert.Equal(tag == "CullMasks" ? yaw + 6 : yaw + 3, look.transform.eulerAngles.y, 3);
            }

            // The window leans toward the pointer: at the right edge px = 1, so yaw = range.x = -7°.
            var tilt = Make(loop, "UIManager/UI/Tilt", typeof(ar_WuliShiYan_TiltWindow));
            Host.MousePosition = new Vector3(Screen.width, Screen.height / 2f, 0);
            Host.Step(90);
            // 90 frames let the window settle; a yaw of -7 shows as 353.
            Assert.Equal(353f, tilt.transform.localEulerAngles.y, 1);
            // With isBack, a touch that ends eases the window from the last pointer position (none yet: 0) back to its start, 0.001 a frame.
            var back = Make(loop, "UIManager/UI/TiltBack", typeof(ar_WuliShiYan_TiltWindow)).GetComponent<ar_WuliShiYan_TiltWindow>();
            back.isBack = true;
            back.transform.localEulerAngles = new Vector3(0, 0.02f, 0);
            Host.Step();
            Host.SetTouches(new Touch { phase = TouchPhase.Ended });
            Host.Step();
            Host.SetTouches();
            Host.Step(5);
            // Moving 0.001 a frame from 0 toward 0.02, five frames leave it between 0.001 and
            // 0.01.
            Assert.InRange(back.transform.localEulerAngles.y, 0.001f, 0.01f);
            Host.Step(30);
            // Thirty more frames, 35 in all, would pass 0.02, so the window has stopped at its
            // start value.
            Assert.Equal(0.02f, back.transform.localEulerAngles.y, 4);
            // A touch held on its TagName-tagged button makes it follow the pointer; on an untagged button it holds there.
            back.TagName = "TiltUi";
            var own = Make(loop, "UIManager/UI/TiltBack/Button", typeof(Image), typeof(Button));
            own.tag = "TiltUi";
            Host.SetTouches(own, new Touch { phase = TouchPhase.Began });
            Host.Step(90);
            Assert.Equal(353f, back.transform.localEulerAngles.y, 1);
            Host.SetTouches(Make(loop, "UIManager/UI/Other", typeof(Image), typeof(Button)), new Touch { phase = TouchPhase.Began });
            Host.Step(2);
            Assert.Equal(0.02f, back.transform.localEulerAngles.y, 4);
            Host.SetTouches();

            var btn = Make(loop, "UIManager/UI/SoundBtn", typeof(Image), typeof(Button), typeof(ar_wulishiyan_audioBtnadd));
            btn.GetComponent<ar_wulishiyan_audioBtnadd>().soundObjs = Get(loop, "SoundManager/Main (2)");
            // One frame runs before the click, so the component has started when its button is
            // pressed.
            Host.Step();
            Host.Click(btn);
            Assert.True(Get(loop, "SoundManager/Main (2)").GetComponent<AudioSource>().isPlaying);
        }

        [Fact]
        public void H7_AnswersMarkedRightOrWrongAndCounterDigits()
        {
            World.Reset();
            var ui = new GameObject("CanvasMenuCtr");
            var show = Make(ui, "GongNengBtn/Button/ShowData", typeof(Image), typeof(Button));
            var label = Make(ui, "GongNengBtn/Button/ShowData/Text", typeof(Text)).GetComponent<Text>();
            var check = Make(ui, "GongNengBtn/Button/CheckData", typeof(Image), typeof(Button));
            var fields = new InputField[3];
            for (int i = 0; i < 3; i++)
            {
                fields[i] = Make(ui, "GongNengBtn/ShowData/ShowWindow/Data/Data (" + i + ")", typeof(InputField)).GetComponent<InputField>();
                Make(fields[i].gameObject, "Right"); Make(fields[i].gameObject, "Wrong");
            }
            // The expected answers are given in order, one for each field: "119", "58" and
            // "6.021".
            ui.AddComponent<WxlDataPanelUI>().Init(new[] { "119", "58", "6.021" });
            Assert.Equal("打开面板", label.text);
            Host.Click(show);
            Assert.Equal("关闭面板", label.text);
            Assert.True(Get(ui, "GongNengBtn/ShowData").activeSelf);
            // "58.0" is marked wrong against "58", so the check compares the text itself, not its
            // number; the third field is left empty and gets no mark.
            fields[0].text = "119"; fields[1].text = "58.0";
            Host.Click(check);
            string Marks(InputField f) { return (f.transform.Find("Right").gameObject.activeSelf ? "R" : "") + (f.transform.Find("Wrong").gameObject.activeSelf ? "W" : ""); }
            // Marks gives R or W by which child is active, or "" for neither, so "R,W," reads
            // right, wrong and unmarked.
            Assert.Equal("R,W,", string.Join(",", fields.Select(Marks)));

            var counter = new GameObject("Counter").AddComponent<WxlNumberShow>();
            counter.showData = Enumerable.Range(0, 3).Select(i => Make(counter.gameObject, "Show" + i, typeof(Image), typeof(Animator)).GetComponent<Image>()).ToArray();
            counter.numberParent = Make(counter.gameObject, "Numbers");
            // The digit sprites are named 0 to 9, so Digits reads the shown number from the sprite
            // names.
            for (int i = 0; i < 10; i++) Make(counter.numberParent, "N" + i, typeof(Image)).GetComponent<Image>().sprite = new Sprite { name = i.ToString() };
            counter.onClick = Make(counter.gameObject, "Click", typeof(Image), typeof(Button), typeof(Animator)).GetComponent<Button>();
            counter.rectMask2D = counter.gameObject.AddComponent<RectMask2D>();
            counter.Init();
            string Digits() { return string.Concat(counter.showData.Select(m => m.sprite.name)); }
            Assert.Equal("000", Digits());
            Host.Click(counter.onClick.gameObject);
            Host.RunSeconds(0.6f);
            Assert.Equal("001", Digits());
            Host.RunSeconds(19f);
            // After the click the count goes on rising by itself: 001 at 0.6 s, and 010 after a
            // further 19 s.
            Assert.Equal("010", Digits());
        }

        class Owner : MonoBehaviour { }

        [Fact]
        public void H8_ManagersByNameAndTemplatePartClicksSendThrottledMessages()
        {
            var loop = GameLoop();
            // The manager is found by the name of its object, and it is the same instance that
            // WxlManagerCtrl and WxlUtil hand out. An unknown name gives null.
            var tip = DraUtil.ManagerIntance<WxlTipManager>("TipManager");
            Assert.Same(WxlManagerCtrl.TipManager, tip);
            Assert.Same(tip, WxlUtil.ManagerIntance<WxlTipManager>("TipManager"));
            Assert.Null(DraUtil.ManagerIntance<WxlTipManager>("Nothing"));
            // StrToVector3 rounds each value to two decimals, so 1.236 becomes 1.24.
            Assert.Equal(new Vector3(1.24f, 2, 3), DraUtil.StrToVector3("1.236,2,3"));

            var part = Make(loop, "ModelManager/BaseModel/MoveObj/Model/Part1", typeof(WxlWlsyBase.Model));
            var owner = new GameObject("Owner").AddComponent<Owner>();
            string got = "";
            MessageCenter.msgInstance.RegObserver(owner, "Monitor_2018821444474", m => got += m[0] + ";", 1);
            part.GetComponent<WxlWlsyBase.Model>().Init();
            Host.Click(part); Host.Step(); Host.Click(part);
            // Two clicks one frame apart deliver one message, whose first item is the part's name.
            Assert.Equal("Part1;", got);
            Host.RunSeconds(1.1f);
            Host.Click(part);
            // After 1.1 s a click gets through again.
            Assert.Equal("Part1;Part1;", got);
            Object.Destroy(owner);
            Host.RunSeconds(1.1f);
            Host.Click(part);
            // Once the owner is destroyed, clicks no longer reach its observer.
            Assert.Equal("Part1;Part1;", got);
        }
    }
}
