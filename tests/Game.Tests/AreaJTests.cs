/*
 * Tests the area J maths lessons. Each test registers a scene factory that builds the lesson's
 * objects and wires the lesson component's fields by hand, then starts the scene through Host. The
 * tests then drive the lesson with clicks, single frames or whole seconds of run time, and assert
 * on which objects are active, animator states, transforms, texts, sprites and audio. The static
 * helpers at the top build the pieces that recur: UI objects, buttons, rows of numbered children,
 * the GameLoop sound manager, nine-key pads and camera rigs. Every test resets World first, the
 * inversion tests through their shared builder, so no scene state leaks between tests.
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
    // Area J: maths lessons. Their scenes come out of lesson bundles, so each test builds the objects as the scene holds them.
    public class AreaJTests
    {
        /// <summary>
        /// Puts RectTransform ahead of any requested component types and passes the name and parent
        /// on, so every UI object here carries a RectTransform before anything else is added.
        /// </summary>
        static GameObject Ui(string name, Transform parent, params Type[] components)
        {
            return Go(name, parent, new[] { typeof(RectTransform) }.Concat(components).ToArray());
        }
        /// <summary>
        /// Adds Image before Button, so the button has a graphic; the Alpha helper below reads that
        /// Image's colour to tell selected buttons from the rest.
        /// </summary>
        static Button Btn(string name, Transform parent) { return Ui(name, parent, typeof(Image), typeof(Button)).GetComponent<Button>(); }
        // An object with n children "0".."n-1".
        static GameObject Row(string name, Transform parent, int n)
        {
            var g = Go(name, parent);
            for (int i = 0; i < n; i++) Go(i.ToString(), g.transform);
            return g;
        }
        /// <summary>
        /// Reads activeSelf of each direct child in hierarchy order. A parent's own state does not
        /// affect the result, so a row can be checked even while the row itself is hidden.
        /// </summary>
        static bool[] Shown(GameObject row) { return row.transform.Cast<Transform>().Select(t => t.gameObject.activeSelf).ToArray(); }

        // The lesson's "GameLoop": the manager controller with its sound manager (narrations by name).
        static void GameLoop(params string[] sounds)
        {
            // The loop is built inactive and only switched on once every narration child exists.
            // The controller therefore wakes with its full sound list in place.
            var loop = Go("GameLoop");
            loop.SetActive(false);
            loop.AddComponent<WxlManagerCtrl>().useSoundManager = true;
            var sm = Go("SoundManager", loop.transform);
            // Each narration is one child of SoundManager named after its clip, with the clip
            // loaded under that same name. Tests can then find it by path, as
            // GameObject.Find("GameLoop/SoundManager/BG (1)") does later.
            foreach (var n in sounds) Go(n, sm.transform, typeof(AudioSource)).GetComponent<AudioSource>().clip = Resources.Load<AudioClip>(n);
            loop.SetActive(true);
        }
        // Number keys: each a WxlKeyboardItem over an input field.
        static GameObject Keys(string name, Transform parent)
        {
            var g = Ui(name, parent);
            // Builds nine children Key0..Key8, each with an Image and a WxlKeyboardItem and an
            // "Input" child holding the InputField. Tests index the keys by child order, so entry
            // i goes to key i.
            for (int i = 0; i < 9; i++) Ui("Input", Ui("Key" + i, g.transform, typeof(Image), typeof(WxlKeyboardItem)).transform, typeof(InputField));
            return g;
        }
        /// <summary>
        /// Writes directly into the first InputField under the key; the lessons read the entries
        /// from there.
        /// </summary>
        static void Type(GameObject key, string text) { key.GetComponentInChildren<InputField>().text = text; }
        /// <summary>
        /// The tests use 1 for the selected button and 0.6 for the others.
        /// </summary>
        static float Alpha(Component c) { return c.GetComponent<Image>().color.a; }

        // The camera rig that LookObjHelper turns: the object, its "CameraCtr(UPDown)" and the "Main Camera" in it.
        static GameObject View(string name)
        {
            var g = Go(name);
            // The rig is three levels deep: root, the up-down holder, then the camera. Both View
            // and Rig look the camera up by this exact path, so renaming a level breaks them.
            Go("Main Camera", Go("CameraCtr(UPDown)", g.transform).transform, typeof(Camera));
            return g;
        }
        static LookObjHelper Rig(string name)
        {
            // The three handles point into the View hierarchy: the root turns left-right, the
            // middle object turns up-down, and the camera is the innermost object.
            var rig = View(name).AddComponent<LookObjHelper>();
            rig.m_LeftRight = rig.gameObject;
            rig.m_UpDown = rig.transform.Find("CameraCtr(UPDown)").gameObject;
            rig.m_Camera = rig.transform.Find("CameraCtr(UPDown)/Main Camera").gameObject;
            // Every rig gets the same fixed limits, so that camera assertions stay comparable
            // between tests.
            rig.m_MaxUp = 80; rig.m_MaxYuan = 60; rig.m_Mixjin = 10;
            return rig;
        }

        // 截曲面: the cone's edges grow at 5.5 s (two ShengZhangAnimator groups, one backwards), the fusion circle at 16.5 s.
        [Fact]
        public void IntersectingSurfacesGrowEdgesAndCircleAfterTheirClips()
        {
            World.Reset();
            // Captured by the scene factory below and assigned when the scene is built, so the
            // assertions after StartScene can reach the lesson component.
            ar_shuxue_jieququmian_v1_s1_c1_t2017_9_26_10_53_48_2 c = null;
            Host.RegisterScene("Lesson", () =>
            {
                c = Go("JieQuQuMian", null, typeof(Animator)).AddComponent<ar_shuxue_jieququmian_v1_s1_c1_t2017_9_26_10_53_48_2>();
                c.m_BaseObj = Rig("Base").gameObject;
                // Each of the three views gets a distinct position (x = i), yaw (30·i degrees) and
                // camera distance (-10 - i). A position, rotation or camera match therefore shows
                // exactly which view the base rig copied.
                c.m_ObjTransform = Enumerable.Range(0, 3).Select(i =>
                {
                    var t = View("View" + i).transform;
                    t.position = new Vector3(i, 2, -5);
                    t.rotation = Quaternion.Euler(0, 30 * i, 0);
                    t.Find("CameraCtr(UPDown)/Main Camera").localPosition = new Vector3(0, 0, -10 - i);
                    return t.gameObject;
                }).ToArray();
                var cone = Go("Cone");
                // Four rows of three children: the first and third are edge rows, and the second
                // and fourth are their tips, giving the two ShengZhangAnimator groups.
                c.m_YuanZhui = new[] { Row("Edge0", cone.transform, 3), Row("Tip0", cone.transform, 3), Row("Edge1", cone.transform, 3), Row("Tip1", cone.transform, 3) };
                var curve = Go("Curve");
                c.m_PaoWuXian = Row("PaoWuXian", curve.transform, 2);
                c.m_PaoWuXian_001 = Row("PaoWuXian_001", curve.transform, 2);
                // The circle row has no parent, so its children are checked on their own after the
                // fusion button.
                c.m_RongHeQuan = Row("Circle", null, 3);
                c.m_MainObj = new[] { Go("Surface") };
                var canvas = Ui("Canvas", null);
                c.m_BtnParent = Ui("Buttons", canvas.transform);
                c.m_ShengChengYuanZhui = Btn("YuanZhui", c.m_BtnParent.transform);
                c.m_ShengChengPaoWuXian = Btn("PaoWuXian", c.m_BtnParent.transform);
                c.m_RongHe = Btn("RongHeQuMian", c.m_BtnParent.transform);
                c.m_ZuoBiao = Go("ZuoBiao");
                c.m_ZuoBiao_002 = Go("ZuoBiao_002");
                c.m_Title = Ui("Title", canvas.transform);
            });
            Host.StartScene("Lesson");
            // One frame lets the lesson start; the test expects the screen to be switched to
            // landscape-left by then.
            Host.Step();
            Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);

            // The cone button must move the base rig onto view 0, start the "YuanZhui" state and
            // hide the title, buttons, main surface and first axes, while the second axes stay
            // shown.
            Host.Click(c.m_ShengChengYuanZhui.gameObject);
            Host.Step();
            var view = c.m_ObjTransform[0].transform;
            // Both the rig root and its inner camera are compared, so the lesson must copy the
            // camera's offset as well as the root's position.
            Assert.Equal(view.position, c.m_BaseObj.transform.position);
            Assert.Equal(view.Find("CameraCtr(UPDown)/Main Camera").position, c.m_BaseObj.transform.Find("CameraCtr(UPDown)/Main Camera").position);
            Assert.True(c.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("YuanZhui"));
            Assert.False(c.m_Title.activeSelf || c.m_BtnParent.activeSelf || c.m_MainObj[0].activeSelf || c.m_ZuoBiao.activeSelf);
            Assert.True(c.m_ZuoBiao_002.activeSelf);
            // All four cone rows start hidden; the growth sequence is what shows them.
            Assert.All(c.m_YuanZhui, g => Assert.False(g.activeSelf));
            // 5.53 s is just past the 5.5 s onset. Row 0 (the forward group) shows its first
            // child, while row 2 (the backward group) shows its last.
            Host.RunSeconds(5.53f);   // the first step of each group: first edge forwards, last edge backwards, their tips
            Assert.Equal(new[] { true, false, false }, Shown(c.m_YuanZhui[0]));
            Assert.Equal(new[] { true, false, false }, Shown(c.m_YuanZhui[1]));
            Assert.Equal(new[] { false, false, true }, Shown(c.m_YuanZhui[2]));
            // At about 6.03 s the growth has finished: edge row 0 is fully shown and tip row 1 is
            // fully hidden again.
            Host.RunSeconds(0.5f);    // grown: every edge shown, each tip only during its own step
            Assert.Equal(new[] { true, true, true }, Shown(c.m_YuanZhui[0]));
            Assert.Equal(new[] { false, false, false }, Shown(c.m_YuanZhui[1]));
            // Cumulative time is about 13.13 s, just past the 13 s point where rows 2 and 3 are
            // deactivated whole while row 0 stays.
            Host.RunSeconds(7.1f);    // 13 s: the second cone pair is put away
            Assert.False(c.m_YuanZhui[2].activeSelf || c.m_YuanZhui[3].activeSelf);
            Assert.True(c.m_YuanZhui[0].activeSelf);

            // OpenAllBtn is called directly here, in place of the animation event that would
            // otherwise call it.
            c.OpenAllBtn();           // the clip's event gives the buttons back
            Host.Click(c.m_RongHe.gameObject);
            Host.Step();
            // The fusion button copies view 2's rotation, the 60° yaw, onto the base rig and
            // brings the first axes back in place of the second.
            Assert.Equal(c.m_ObjTransform[2].transform.rotation, c.m_BaseObj.transform.rotation);
            Assert.True(c.m_ZuoBiao.activeSelf && !c.m_ZuoBiao_002.activeSelf);
            // At 16.4 s after the fusion click, the circle rows still show their initial
            // all-active state.
            Host.RunSeconds(16.4f);
            Assert.Equal(new[] { true, true, true }, Shown(c.m_RongHeQuan));   // untouched until 16.5 s
            // At 16.52 s the circle steps to its first child only, and by 16.72 s all three
            // children are shown again.
            Host.RunSeconds(0.12f);
            Assert.Equal(new[] { true, false, false }, Shown(c.m_RongHeQuan));
            Host.RunSeconds(0.2f);
            Assert.Equal(new[] { true, true, true }, Shown(c.m_RongHeQuan));
        }

        // 偏导数: each partial's clip, surface and result, the camera homed to its view; back returns to the overview.
        [Fact]
        public void PartialDerivativeButtonsShowTheirClipAndHomeTheCamera()
        {
            World.Reset();
            LookObjHelper rig = null;
            ar_shuxue_piandaoshu_v1_s1_c1_t2017_9_26 c = null;
            Host.RegisterScene("Lesson", () =>
            {
                // Captured for the view helper below; it stands where the lesson expects its
                // "CameraFinger" camera.
                rig = Rig("CameraFinger");
                c = Go("PianDaoShu", null, typeof(Animator)).AddComponent<ar_shuxue_piandaoshu_v1_s1_c1_t2017_9_26>();
                c.m_MainAnimaotr = c.GetComponent<Animator>();
                c.m_QuMian = new[] { Go("QuMian1"), Go("QuMian2") };
                c.m_Result1 = Go("Result1");
                c.m_Result2 = Go("Result2");
                var canvas = Ui("Canvas", null).transform;
                c.m_PianBtn1 = Btn("Pian1", canvas);
                c.m_PianBtn2 = Btn("Pian2", canvas);
                // The two partial buttons form the lesson's whole state list; both are hidden
                // while a partial is shown.
                c.m_AllState = new[] { c.m_PianBtn1.gameObject, c.m_PianBtn2.gameObject };
                c.backBtn = Btn("Back", Ui("BackParent", canvas).transform);
            });
            Host.StartScene("Lesson");
            // Two frames let the lesson start and then place the camera at its overview pose.
            Host.Step(2);
            var cam = rig.m_Camera.GetComponent<Camera>();
            // Packs the rig's pitch, its yaw and the camera's field of view into one string, so
            // each camera check is a single comparison. For example, the overview reads "0,45,50".
            Func<string> view = () => rig.transform.eulerAngles.x + "," + rig.transform.eulerAngles.y + "," + cam.fieldOfView;
            Func<string, bool> playing = s => c.m_MainAnimaotr.GetCurrentAnimatorStateInfo(0).IsName(s);
            Assert.Equal("0,45,50", view());
            // The intro state shows the first surface and result, with the back button's parent
            // hidden.
            Assert.True(playing("MainAnimator") && c.m_QuMian[0].activeSelf && c.m_Result1.activeSelf && !c.backBtn.transform.parent.gameObject.activeSelf);

            // The second partial homes the camera to pitch 22, yaw 41 and field of view 27, plays
            // "Pian_2" and swaps surface and result to the second pair.
            Host.Click(c.m_PianBtn2.gameObject);
            Host.Step();
            Assert.Equal("22,41,27", view());
            Assert.True(playing("Pian_2") && c.m_QuMian[1].activeSelf && !c.m_QuMian[0].activeSelf && c.m_Result2.activeSelf && !c.m_Result1.activeSelf);
            Assert.True(c.backBtn.transform.parent.gameObject.activeSelf && !c.m_PianBtn1.gameObject.activeSelf);
            // Back restores the overview pose "0,45,50" exactly, so a later partial starts from a
            // known view.
            Host.Click(c.backBtn.gameObject);
            Host.Step();
            Assert.Equal("0,45,50", view());
            Host.Click(c.m_PianBtn1.gameObject);
            Host.Step();
            // The first partial keeps yaw near the overview (50 against 45) with no pitch, but
            // narrows the view to the same 27 as the second.
            Assert.Equal("0,50,27", view());
            Assert.True(playing("Pian_1") && c.m_QuMian[0].activeSelf && c.m_Result1.activeSelf);
        }

        // 线性方程组 (a PhysicalCommon lesson): the narration panel plays in with its audio; one animation shown at a time.
        [Fact]
        public void LinearEquationsIntroThenOneAnimationAtATime()
        {
            World.Reset();
            ar_shuxe_xianxingfangchengzu c = null;
            // Read by the factory each time the scene is built, so flipping it before the second
            // StartScene builds the lesson without a text panel.
            bool withPanel = true;
            Host.RegisterScene("Lesson", () =>
            {
                c = Go("XianXingFangChengZu").AddComponent<ar_shuxe_xianxingfangchengzu>();
                var camBg = Go("CameraBg", null, typeof(Canvas), typeof(CanvasScaler));
                Ui("Feed", camBg.transform, typeof(Image));
                c.allBg = new[] { camBg };
                c.sound = Go("Sound");
                // Clips are named "BG", "A" and "B" under "Sound"; PhysicalCommon.Play later
                // starts them by these names.
                foreach (var n in new[] { "BG", "A", "B" }) Go(n, c.sound.transform, typeof(AudioSource)).GetComponent<AudioSource>().clip = Resources.Load<AudioClip>(n);
                c.m_LeftRight = Go("CameraFinger", Go("CameraManager", Go("GameLoop").transform).transform);   // where the drag helper looks
                c.m_Camera = Go("Main Camera", c.m_LeftRight.transform, typeof(Camera));
                c.model = Go("Model");
                c.allBtnParent = Go("Parts");
                if (withPanel)
                {
                    c.showTextPanel = Go("TextPanel");
                    Ui("Text", c.showTextPanel.transform, typeof(Text));
                }
                c.modelMove = Go("ModelMove");
                c.BtnBase = new[] { Ui("Switch", null) };
                Btn("btn_3", c.BtnBase[0].transform);
                c.BaseModel = Go("BaseModel");
                c.UseModel = Go("UseModel");
                var intro = Ui("Intro", null, typeof(AudioSource));
                intro.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("intro");
                intro.SetActive(false);
                // The panel's animator sits under the inactive intro object, whose AudioSource
                // carries the intro clip. The test expects the lesson to activate the intro so the
                // panel and its audio start together.
                c.ShowTextPanel = Ui("ShowText", intro.transform, typeof(Animator)).GetComponent<Animator>();
                c.aniObjs = new[] { Go("Ani0"), Go("Ani1"), Go("Ani2") };
                c.MoveObj = Go("MoveObj");
            });
            Host.StartScene("Lesson");
            // Three frames give the lesson time to switch the intro on and enter the
            // "main_menu_showtxt_in" state.
            Host.Step(3);
            var audio = c.ShowTextPanel.transform.parent.GetComponent<AudioSource>();
            Assert.True(c.ShowTextPanel.gameObject.activeInHierarchy && audio.isPlaying);
            Assert.True(c.ShowTextPanel.GetCurrentAnimatorStateInfo(0).IsName("main_menu_showtxt_in"));
            Assert.False(c.MoveObj.activeSelf || c.aniObjs.Any(a => a.activeSelf));

            // Selecting animation 1 shows only that one of the three and brings MoveObj up with
            // it.
            c.SetAvtive(1);
            Assert.Equal(new[] { false, true, false }, c.aniObjs.Select(a => a.activeSelf));
            Assert.True(c.MoveObj.activeSelf);
            // Pausing and resuming act on the intro's AudioSource. Resuming also hides MoveObj
            // again.
            c.AudioPause();
            Assert.False(audio.isPlaying);
            c.AudioPlay();
            Assert.True(audio.isPlaying && !c.MoveObj.activeSelf);
            Host.Click(c.BtnBase[0].transform.GetChild(0).gameObject);   // "btn_3": the base state, then the other model
            Assert.True(c.UseModel.activeSelf && !c.BaseModel.activeSelf);
            // Leaving the common lesson plays the panel out through the "main_menu_showtxt_out"
            // state.
            c.OnExitCommon();
            Assert.True(c.ShowTextPanel.GetCurrentAnimatorStateInfo(0).IsName("main_menu_showtxt_out"));

            // A clip cut short by another: the background music waits for the second clip to end.
            var bg = c.sound.transform.Find("BG").GetComponent<AudioSource>();
            // With loop set, the music would keep sounding once started, so the check at 1.2 s
            // shows it was held back rather than simply finished.
            bg.loop = true;
            PhysicalCommon.Play("A");
            // B starts 0.5 s after A. The music must still be silent at 1.2 s and be playing by
            // 1.7 s.
            Host.RunSeconds(0.5f);
            PhysicalCommon.Play("B");
            Host.RunSeconds(0.7f);
            Assert.False(bg.isPlaying);
            Host.RunSeconds(0.5f);
            Assert.True(bg.isPlaying);

            // Without a text panel the lesson still starts: the animations are closed and the intro plays.
            withPanel = false;
            Host.StartScene("Lesson");
            Host.Step(3);
            Assert.True(c.ShowTextPanel.transform.parent.GetComponent<AudioSource>().isPlaying);
            // The factory ran again, so c now refers to the second lesson's component; its
            // animations and MoveObj must start hidden as in the first run.
            Assert.False(c.MoveObj.activeSelf || c.aniObjs.Any(a => a.activeSelf));
        }

        // Highlights: a scale-in blinker (iTween's "Fun1" starts the 0.3 s blink) and the synchronous blink of each
        // controller's red pair; stopping one controller shows its pair whichever controllers are still active.
        [Fact]
        public void BlinkersScaleInThenBlinkAndStopShowsTheRedPair()
        {
            World.Reset();
            ar_shuxue_ShanShuoAni[] ctr = null;
            ar_shuxue_TongBuShanShuo sync = null;
            Host.RegisterScene("Lesson", () =>
            {
                ctr = Enumerable.Range(0, 2).Select(i =>
                {
                    var block = Go("Block" + i);
                    // Each block's first child is its red pair, two children under "Red". The
                    // red(i) helper below reaches it through GetChild(0) of the blinker's parent.
                    Row("Red", block.transform, 2);
                    var b = Go("Blink", block.transform);
                    // The blinkers start inactive, so their scale-in begins only when a test
                    // switches one on.
                    b.SetActive(false);
                    var a = b.AddComponent<ar_shuxue_ShanShuoAni>();
                    a.anis = new[] { Go("A", b.transform), Go("B", b.transform) };
                    a.isScale = true;
                    return a;
                }).ToArray();
                sync = Go("Sync").AddComponent<ar_shuxue_TongBuShanShuo>();
                // The sync controller drives both blinkers, but only the active one, block 0,
                // takes part in Shan.
                sync.allCtr = ctr;
            });
            Host.StartScene("Lesson");
            Host.Step();
            var blink = ctr[0];
            blink.gameObject.SetActive(true);
            // On activation the first entry starts squashed on x, at (0,1,1), for the scale-in to
            // grow from.
            Assert.Equal(new Vector3(0, 1, 1), blink.anis[0].transform.localScale);
            // By 2.2 s the scale-in has reached full size and the blink has entered its first off
            // phase.
            Host.RunSeconds(2.2f);
            Assert.Equal(Vector3.one, blink.anis[1].transform.localScale);
            Assert.False(blink.anis[0].activeSelf);           // the blink's first off phase
            Host.RunSeconds(0.4f);
            Assert.True(blink.anis[0].activeSelf && blink.anis[1].activeSelf);
            Host.RunSeconds(0.3f);
            Assert.False(blink.anis[1].activeSelf);

            Func<int, bool[]> red = i => Shown(ctr[i].transform.parent.GetChild(0).gameObject);
            // Block 1's red row is made active but its children hidden, so any later showing of
            // them can only come from StopShan.
            ctr[1].transform.parent.GetChild(0).gameObject.SetActive(true);
            foreach (Transform t in ctr[1].transform.parent.GetChild(0)) t.gameObject.SetActive(false);
            sync.Shan();                                       // only the active controller's pair blinks: 0.7 s on, 0.3 s off
            Host.RunSeconds(0.8f);
            // 0.8 s after Shan, the active pair is in its off phase (0.7 s on); at 1.1 s it is on
            // again.
            Assert.Equal(new[] { false, false }, red(0));
            Host.RunSeconds(0.3f);
            Assert.Equal(new[] { true, true }, red(0));
            Assert.Equal(new[] { false, false }, red(1));
            sync.StopShan(ctr[1]);
            Assert.Equal(new[] { true, true }, red(1));

            blink.gameObject.SetActive(false);                 // put away: a scale blinker hides its entries
            Assert.False(blink.anis[0].activeSelf || blink.anis[1].activeSelf);
        }

        // The saddle surface: a state object moves the camera to its viewpoint and holds its clip's first pose;
        // the axis toggles turn the model to their reference views.
        [Fact]
        public void SaddleStateTakesItsViewpointAndAxisTogglesTurnTheModel()
        {
            World.Reset();
            GameObject item = null;
            MaAnMian_GuiWei[] axes = null;
            Host.RegisterScene("Lesson", () =>
            {
                var cam = Go("CameraRig");
                Go("Main", cam.transform, typeof(Camera));
                var target = Go("Target");
                // The target pose sits at a distinct position and pitch, so the rig's position
                // proves it was moved to this viewpoint.
                target.transform.position = new Vector3(1, 5, -8);
                target.transform.rotation = Quaternion.Euler(30, 0, 0);
                item = Go("MaAnMian_1", null, typeof(Animator));
                // The state object is built inactive, so its move to the viewpoint happens when
                // the test activates it after start.
                item.SetActive(false);
                item.AddComponent<MaAnMianItem>().m_Camera = cam;
                item.GetComponent<MaAnMianItem>().m_TargetCamera = target;
                var model = Go("Model");
                var refs = new[] { 0, 1, 2 }.Select(i => Go("Ref" + i)).ToArray();
                // Reference 0 supplies a position and reference 1 a 90° roll. The Y toggle's
                // result therefore mixes the two: position (0,3,0) with z rotation 90.
                refs[0].transform.position = new Vector3(0, 3, 0);
                refs[1].transform.rotation = Quaternion.Euler(0, 0, 90);
                var group = Ui("Axes", null).AddComponent<ToggleGroup>();
                axes = new[] { "X", "Y", "Z" }.Select(n =>
                {
                    var t = Ui(n, group.transform, typeof(Toggle)).GetComponent<Toggle>();
                    t.group = group;
                    var v = t.gameObject.AddComponent<MaAnMian_GuiWei>();
                    v.m_Obj = model; v.m_Obj1 = refs[0]; v.m_Obj2 = refs[1]; v.m_Obj3 = refs[2];
                    return v;
                }).ToArray();
            });
            Host.StartScene("Lesson");
            Host.Step();
            // Activation alone must move the rig to the target, set the camera's field of view to
            // 9 and start the clip of the same name at speed 1.
            item.SetActive(true);
            var rig = item.GetComponent<MaAnMianItem>().m_Camera.transform;
            Assert.Equal(new Vector3(1, 5, -8), rig.position);
            Assert.Equal(9f, rig.Find("Main").GetComponent<Camera>().fieldOfView);
            var ani = item.GetComponent<Animator>();
            Assert.True(ani.GetCurrentAnimatorStateInfo(0).IsName("MaAnMian_1") && ani.speed == 1);
            // One frame later the speed is 0, holding the clip on its first pose.
            Host.Step();
            Assert.Equal(0f, ani.speed);

            // Each toggle is wired to the same model and references, so clicking Y checks which
            // reference values that toggle applies.
            Host.Click(axes[1].gameObject);
            var m = axes[1].m_Obj.transform;
            Assert.Equal(new Vector3(0, 3, 0), m.position);
            // Compared to three decimal places, because the Euler angle read back from a rotation
            // is not exact.
            Assert.Equal(90f, m.eulerAngles.z, 3);
        }

        // 虚数 (WxlShuXueRepair): entering the 2D view swaps the back buttons after 2 s; its back button replays the main
        // animation and closes the 2D view a frame later.
        [Fact]
        public void ImaginaryNumbers2DBackReplaysAndCloses()
        {
            World.Reset();
            WxlShuXueRepair r = null;
            Host.RegisterScene("Lesson", () =>
            {
                var canvas = Ui("Canvas", null);
                Btn("Button", Ui("Back", canvas.transform).transform);
                Btn("Button", Ui("Back (1)", canvas.transform).transform);
                // The play button sits at "2DBG/BG/PlayBtn/Play" and drives the "Main" animator
                // with the state name "XuShu"; the test later reads the animator back through that
                // path.
                var play = Btn("Play", Ui("PlayBtn", Ui("BG", Ui("2DBG", canvas.transform).transform).transform).transform).gameObject.AddComponent<AnimatorPlayBtn>();
                play.ani = Go("Main", null, typeof(Animator)).GetComponent<Animator>();
                play.AniName = "XuShu";
                play.progressImg = Ui("Progress", play.transform, typeof(Image)).GetComponent<Image>();
                Ui("Show2D", Ui("DataShowParent", Ui("CeBianLanBG", canvas.transform).transform).transform, typeof(Toggle));
                // Added last, once the whole canvas exists, because the component is expected to
                // find its buttons and panels by path under its own transform.
                r = canvas.AddComponent<WxlShuXueRepair>();
            });
            Host.StartScene("Lesson");
            Host.Step();
            Func<string, GameObject> at = p => r.transform.Find(p).gameObject;
            Assert.True(at("Back").activeSelf && !at("Back (1)").activeSelf);

            // Opening the 2D view hides both back buttons at once, and only after 2 s does "Back
            // (1)" appear.
            Host.Click(at("CeBianLanBG/DataShowParent/Show2D"));
            Host.Step();
            Assert.False(at("Back").activeSelf || at("Back (1)").activeSelf);
            Host.RunSeconds(2f);
            Assert.True(at("Back (1)").activeSelf);

            var ani = at("2DBG/BG/PlayBtn/Play").GetComponent<AnimatorPlayBtn>().ani;
            // A different state is played first, so seeing "XuShu" afterwards proves the back
            // button restarted the main animation.
            ani.Play("Other");
            Host.Click(at("Back (1)/Button"));
            Assert.True(ani.GetCurrentAnimatorStateInfo(0).IsName("XuShu"));
            // Directly after the click the back buttons have swapped back but "2DBG" is still
            // active; it closes only after the next frame.
            Assert.True(at("Back").activeSelf && !at("Back (1)").activeSelf && at("2DBG").activeSelf);
            Host.Step();
            Assert.False(at("2DBG").activeSelf);
        }

        // 对角线法: the nine entries laid out as six triple products (negatives in brackets) and the determinant, a row per press.
        [Fact]
        public void DiagonalRuleShowsARowPerPressThenResets()
        {
            World.Reset();
            ar_shuxue_duijiaoxian_2018517 c = null;
            Host.RegisterScene("Lesson", () =>
            {
                // The lesson's narration clip "Main (1)" is made available under GameLoop's
                // SoundManager.
                GameLoop("Main (1)");
                var canvas = Ui("Canvas", null).transform;
                c = Ui("DuiJiaoXian", canvas).AddComponent<ar_shuxue_duijiaoxian_2018517>();
                // One object serves as both button parent and title parent, so the alpha checks on
                // the title buttons see the two buttons built here.
                c.m_ButtonParent = c.titleBtnParent = Ui("Title", canvas);
                Btn("Button (1)", c.m_ButtonParent.transform);
                Btn("Button (2)", c.m_ButtonParent.transform);
                c.duiJiaoXianPanel = Ui("DuiJiaoXianPanel", canvas);
                c.jiSuanPanel = Ui("JiSuanPanel", canvas);
                c.bianLiang9 = Keys("BianLiang", c.jiSuanPanel.transform);
                c.resultShow7 = Ui("Result", c.jiSuanPanel.transform);
                // Seven result rows, each with its own Text: the six triple products and then the
                // determinant.
                for (int i = 0; i < 7; i++) Ui("Text", Ui("Row" + i, c.resultShow7.transform).transform, typeof(Text));
                c.jiSuanInit = Btn("Init", c.jiSuanPanel.transform);
                c.jiSuanNext = Btn("Next", c.jiSuanPanel.transform);
                Ui("Text", c.jiSuanNext.transform, typeof(Text));
                c.inputZheZhao = Ui("ZheZhao", c.jiSuanPanel.transform, typeof(Image)).GetComponent<Image>();
            });
            Host.StartScene("Lesson");
            Host.Step();
            var rows = c.resultShow7.transform.Cast<Transform>().Select(r => r.gameObject).ToArray();
            var keys = c.bianLiang9.transform.Cast<Transform>().Select(k => k.gameObject).ToArray();
            var label = c.jiSuanNext.GetComponentInChildren<Text>(true);
            Assert.True(c.duiJiaoXianPanel.activeSelf && !c.jiSuanPanel.activeSelf);
            // At start the diagonal panel is selected, shown by the first title button at alpha 1
            // and the second at 0.6; every key begins with the text "0".
            Assert.Equal(new[] { 1f, 0.6f }, c.titleBtnParent.GetComponentsInChildren<Button>().Select(Alpha));
            Assert.Equal("展开", label.text);
            Assert.Equal("0", keys[4].GetComponentInChildren<InputField>(true).text);

            Host.Click(c.titleBtnParent.transform.Find("Button (2)").gameObject);
            Assert.True(c.jiSuanPanel.activeSelf && !c.duiJiaoXianPanel.activeSelf);
            Assert.Equal(new[] { 0.6f, 1f }, c.titleBtnParent.GetComponentsInChildren<Button>().Select(Alpha));
            // Read row by row this is the matrix [1 2 3; 4 5 6; 7 8 10].
            var entries = new[] { "1", "2", "3", "4", "5", "6", "7", "8", "10" };
            for (int i = 0; i < 9; i++) Type(keys[i], entries[i]);
            // The first press shows only row 0, turns on the input mask and changes the label from
            // its start text to its step text.
            Host.Click(c.jiSuanNext.gameObject);
            Assert.True(rows[0].activeSelf && !rows[1].activeSelf && c.inputZheZhao.gameObject.activeSelf);
            Assert.Equal("下一步", label.text);
            for (int i = 1; i < 7; i++) Host.Click(c.jiSuanNext.gameObject);
            // Positive products: 1·5·10 = 50, 2·6·7 = 84, 3·8·4 = 96. Negative products: 3·5·7 =
            // 105, 6·8·1 = 48, 10·4·2 = 80. The determinant is 230 − 233 = −3.
            Assert.Equal(new[] { "1*5*10", "2*6*7", "3*8*4", "3*5*7", "6*8*1", "10*4*2", "-3" }, rows.Select(r => r.GetComponentInChildren<Text>().text));
            Assert.All(rows, r => Assert.True(r.activeSelf));
            Assert.Equal("结果", label.text);
            // The reset hides every row, restores the start label, removes the mask and refills
            // the keys with "0".
            Host.Click(c.jiSuanNext.gameObject);   // the eighth press starts over
            Assert.All(rows, r => Assert.False(r.activeSelf));
            Assert.Equal("展开", label.text);
            Assert.False(c.inputZheZhao.gameObject.activeSelf);
            Assert.Equal("0", keys[0].GetComponentInChildren<InputField>().text);

            // All other keys are "0" now. The rows are read including inactive objects because
            // after one press only row 0 is shown, yet all seven texts are already set.
            Type(keys[1], "-2");
            Host.Click(c.jiSuanNext.gameObject);
            // A negative entry is bracketed wherever it appears: row 1 multiplies a12·a23·a31 and
            // row 5 multiplies a33·a21·a12.
            Assert.Equal("(-2)*0*0", rows[1].GetComponentInChildren<Text>(true).text);
            Assert.Equal("0*0*(-2)", rows[5].GetComponentInChildren<Text>(true).text);
        }

        // 二阶行列式: each button plays its clip from the base pose; the first two show their control panel.
        [Fact]
        public void SecondOrderButtonsPlayClipsFromBaseAndSwapPanels()
        {
            World.Reset();
            ar_shuxue_erjiehangleishi_2018526 c = null;
            Host.RegisterScene("Lesson", () =>
            {
                var canvas = Ui("Canvas", null).transform;
                c = Go("ErJie", null, typeof(Animator)).AddComponent<ar_shuxue_erjiehangleishi_2018526>();
                c.mainAnimator = c.GetComponent<Animator>();
                c.m_ButtonParent = Ui("Btns", canvas);
                // Five buttons Btn (1)..Btn (5); the btn helper maps the number i to child i - 1.
                for (int i = 1; i <= 5; i++) Btn("Btn (" + i + ")", c.m_ButtonParent.transform);
                // Only two control panels exist: button 2 shows the second panel, and button 4
                // shows neither.
                c.allCtrl = new[] { Ui("AnimatorCtrl_001", canvas), Ui("AnimatorCtrl_002", canvas) };
            });
            Host.StartScene("Lesson");
            Host.Step();
            Func<int, GameObject> btn = i => c.m_ButtonParent.transform.GetChild(i - 1).gameObject;
            Assert.Equal(1f, Alpha(btn(1).transform));
            Host.Click(btn(2));
            // Each button first returns the animator to "Base".
            Assert.True(c.mainAnimator.GetCurrentAnimatorStateInfo(0).IsName("Base"));
            Assert.True(!c.allCtrl[0].activeSelf && c.allCtrl[1].activeSelf);
            // State A is played and advanced 0.5 s, so button 4 has to cut it off and start "B"
            // from normalized time 0.
            c.mainAnimator.Play("A");
            Host.RunSeconds(0.5f);
            Host.Click(btn(4));
            var state = c.mainAnimator.GetCurrentAnimatorStateInfo(0);
            Assert.True(state.IsName("B") && state.normalizedTime == 0);
            Assert.False(c.allCtrl[0].activeSelf || c.allCtrl[1].activeSelf);
            // Only the pressed button, the fourth, is at full alpha; the others drop to 0.6.
            Assert.Equal(new[] { 0.6f, 0.6f, 0.6f, 1f, 0.6f }, c.m_ButtonParent.GetComponentsInChildren<Button>().Select(Alpha));
        }

        // 降阶法: each state button marks itself and slides its panel in; after all eight the marks clear and the
        // summary is narrated and typed out, the panel closing at 34 s.
        [Fact]
        public void ExpansionAfterAllEightStatesNarratesTheSummary()
        {
            World.Reset();
            ar_shuxue_jiangjiehangleishi_2018525 c = null;
            Host.RegisterScene("Lesson", () =>
            {
                GameLoop("BG (1)");
                var canvas = Ui("Canvas", null).transform;
                c = Ui("JiangJie", canvas).AddComponent<ar_shuxue_jiangjiehangleishi_2018525>();
                // Two separate sprites, so that Assert.Same tells the on mark from the off mark by
                // reference.
                c.btnOn = Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), Vector2.zero);
                c.btnOff = Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), Vector2.zero);
                var btns = Ui("Btns", canvas);
                // Buttons and panels share the names State (1)..State (8) and the same order, so
                // button i opens panel i.
                c.AllBtn = Enumerable.Range(1, 8).Select(i => Btn("State (" + i + ")", btns.transform).gameObject).ToArray();
                c.allState = Ui("AllState", canvas);
                for (int i = 1; i <= 8; i++) Ui("State (" + i + ")", c.allState.transform);
                c.resultPanel = Ui("Result", canvas);
                Ui("Text", c.resultPanel.transform, typeof(Text));
            });
            Host.StartScene("Lesson");
            Host.Step();
            var states = c.allState.transform;
            Assert.All(states.Cast<Transform>(), t => Assert.False(t.gameObject.activeSelf));
            Host.Click(c.AllBtn[2]);
            Assert.True(states.GetChild(2).gameObject.activeSelf && !states.GetChild(1).gameObject.activeSelf);
            // A panel starts 2000 units to the right and slides to x = 0 within 1.1 s.
            Assert.Equal(2000f, states.GetChild(2).GetComponent<RectTransform>().anchoredPosition.x);
            Assert.Same(c.btnOn, c.AllBtn[2].GetComponent<Image>().sprite);
            Host.RunSeconds(1.1f);
            Assert.Equal(0f, states.GetChild(2).GetComponent<RectTransform>().anchoredPosition.x);

            // Clicking in reverse ends on button 1, so panel 0 is the one shown. Having visited
            // all eight, the marks clear and the result panel opens.
            foreach (var b in c.AllBtn.Reverse()) Host.Click(b);
            Assert.All(c.AllBtn, b => Assert.Same(c.btnOff, b.GetComponent<Image>().sprite));
            Assert.True(states.GetChild(0).gameObject.activeSelf && c.resultPanel.activeSelf);
            var text = c.resultPanel.GetComponentInChildren<Text>();
            // 1.1 s after the eighth click the GameLoop narration is playing and the summary has
            // only just begun typing, with at most five characters.
            Host.RunSeconds(1.1f);
            Assert.True(GameObject.Find("GameLoop/SoundManager/BG (1)").GetComponent<AudioSource>().isPlaying);
            Assert.InRange(text.text.Length, 0, 5);
            // The length windows follow the typing: 70–110 characters at 18.1 s, and 130–200 at
            // 34.6 s with the final paragraph begun. The panel is still open at 34.6 s and closed
            // by 35.2 s.
            Host.RunSeconds(17f);
            Assert.InRange(text.text.Length, 70, 110);
            Host.RunSeconds(16.5f);
            Assert.StartsWith("　　从以上", text.text);
            Assert.InRange(text.text.Length, 130, 200);
            Assert.True(c.resultPanel.activeSelf);
            Host.RunSeconds(0.6f);
            Assert.False(c.resultPanel.activeSelf);
        }

        // 逆序数: nine keys entered one by one; each entry counts the earlier larger ones, and T adds them up.
        static ar_shuxue_nixushu Inversions()
        {
            World.Reset();
            ar_shuxue_nixushu c = null;
            Host.RegisterScene("Lesson", () =>
            {
                var canvas = Ui("Canvas", null).transform;
                // The lesson component sits on the nine-key pad, and the Text, PlayBtn and Clear
                // objects are its siblings under the canvas.
                c = Keys("NiXuShu", canvas).AddComponent<ar_shuxue_nixushu>();
                // The play and clear buttons are not assigned here; the tests read them back from
                // the component after start, as myBtn_Play and myBtn_Clear.
                Btn("PlayBtn", canvas);
                Btn("Clear", canvas);
                c.myText = Enumerable.Range(0, 6).Select(i => Ui("Text" + i, canvas, typeof(Text)).GetComponent<Text>()).ToArray();
                c.PanelHintWindows = Ui("Hint", canvas);
                c.PanelHintWindows.SetActive(false);
                // Sprites are loaded by name so the tests can tell key and play-button states
                // apart through sprite.name.
                c.BtnColor = new[] { "done", "now", "idle" }.Select(n => Resources.Load<Sprite>(n)).ToArray();
                c.PlayColor = new[] { "on", "off" }.Select(n => Resources.Load<Sprite>(n)).ToArray();
            });
            Host.StartScene("Lesson");
            Host.Step();
            return c;
        }

        [Fact]
        public void InversionNumberCountsEarlierGreaterAndSums()
        {
            var c = Inversions();
            // The inversions per entry are 0,0,2,0,4,2,5,3,5. For example, 1 has four larger
            // predecessors (5, 8, 3, 9) and 4 has five (5, 8, 9, 7, 6); the sum is 21.
            var entries = new[] { 5, 8, 3, 9, 1, 7, 2, 6, 4 };
            for (int i = 0; i < 9; i++)
            {
                Type(c.keys[i].gameObject, entries[i].ToString());
                Host.Click(c.myBtn_Play.gameObject);
                if (i == 2)
                {
                    // After the third entry, 3, the texts read "3", "2", "2". The running sum is
                    // "T=0+0+2" because 5 and 8 came before 3, and myText[5] stays empty until all
                    // nine are in.
                    Assert.Equal(new[] { "3", "2", "2", "T=0+0+2", "" }, new[] { 0, 1, 2, 4, 5 }.Select(k => c.myText[k].text ?? ""));
                    // Keys already entered show "done", the next key to fill shows "now" and later
                    // keys show "idle".
                    Assert.Equal(new[] { "done", "done", "now", "idle" }, c.keys.Take(4).Select(k => k.GetComponent<Image>().sprite.name));
                }
            }
            Assert.Equal("T=0+0+2+0+4+2+5+3+5", c.myText[4].text);
            Assert.Equal(" =21", c.myText[5].text);
            Assert.Equal("on", c.myBtn_Play.GetComponent<Image>().sprite.name);

            Host.Click(c.myBtn_Clear.gameObject);
            // Clear empties both sum lines and every key, and returns input to key 0: entering "6"
            // there gives "T=0", since nothing precedes it.
            Assert.True(string.IsNullOrEmpty(c.myText[4].text) && string.IsNullOrEmpty(c.myText[5].text));
            Assert.All(c.keys, k => Assert.Equal("", k.GetComponentInChildren<InputField>().text));
            Type(c.keys[0].gameObject, "6");
            Host.Click(c.myBtn_Play.gameObject);   // input starts again at the first key
            Assert.Equal("T=0", c.myText[4].text);
        }

        // Only 1..99 is taken: another entry is cleared, the hint shows for 1.5 s, and the same key is asked again.
        [Fact]
        public void InversionNumberRejectsOutOfRangeWithTheHint()
        {
            var c = Inversions();
            // "100" is one past the accepted range 1..99, so it is the smallest value that must be
            // rejected.
            Type(c.keys[0].gameObject, "100");
            Host.Click(c.myBtn_Play.gameObject);
            Host.Step();
            Assert.True(c.PanelHintWindows.activeSelf);
            Assert.Equal("", c.keys[0].GetComponentInChildren<InputField>().text);
            Assert.True(string.IsNullOrEmpty(c.myText[4].text));
            // The hint stays up for 1.5 s. Key 0 is still the one being asked, so "99", the
            // largest allowed value, lands in myText[0].
            Host.RunSeconds(1.5f);
            Assert.False(c.PanelHintWindows.activeSelf);
            Type(c.keys[0].gameObject, "99");
            Host.Click(c.myBtn_Play.gameObject);
            Assert.Equal("99", c.myText[0].text);
        }
    }
}
