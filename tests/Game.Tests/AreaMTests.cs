/*
 * Tests for the area M physics lessons: each test builds a lesson controller and its scene objects
 * by hand, fills the controller's fields before Awake runs, then drives it through Host with
 * clicks, pointer events, touches, axis values, key taps and simulated time. The assertions check
 * object activity, animator states, texts, transforms and camera values. Go, Get and Btn create
 * the objects. Make holds Awake back until the fields are set, Set reaches fields by name through
 * reflection, Swipe feeds a one-finger drag, and MakeShell wires the view and light controls that
 * most lessons share. Each test calls Reset first, then usually one Host.Step so Start has run
 * before the first input. Several checks read class-wide state, such as the static GetState and
 * CanActive members, LookObjHelper_MoDian.m_CtrlCanDo and Time.timeScale.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

namespace Game.Tests
{
    // Area M: the Ass* physics lessons, each built as its scene holds it and driven through the host.
    public class AreaMTests
    {
        /// <summary>
        /// Builds a named object with the given components, optionally under a parent; every other
        /// builder here starts from this one.
        /// </summary>
        static GameObject Go(string name, GameObject parent = null, params Type[] comps)
        {
            var go = new GameObject(name, comps);
            // Passing false to SetParent keeps the new object's local transform at its defaults
            // under the parent rather than keeping its world pose, so children start exactly at
            // the parent's origin.
            if (parent != null) go.transform.SetParent(parent.transform, false);
            return go;
        }
        /// <summary>
        /// The RectTransform is added before T, so UI components such as Image, Text, Slider or
        /// Scrollbar sit on a rect from the start.
        /// </summary>
        static T Get<T>(string name, GameObject parent = null) where T : Component { return Go(name, parent, typeof(RectTransform), typeof(T)).GetComponent<T>(); }
        /// <summary>
        /// An Image is added next to each Button; the light test reads the sprite from this Image,
        /// and the side bar test reads the marked sprite from it.
        /// </summary>
        static Button Btn(string name, GameObject parent = null) { var b = Get<Button>(name, parent); b.gameObject.AddComponent<Image>(); return b; }
        // A component on an inactive object, its fields set before Awake, then the object is switched on.
        static T Make<T>(string name, Action<T> setup, GameObject go = null) where T : Component
        {
            // When an existing object is passed in, the name is ignored and the component joins
            // that object; the tests pass an empty name in that case.
            go = go ?? Go(name);
            // Adding a component to an inactive object delays its Awake and OnEnable until the
            // object is activated, so setup can fill fields that Awake already reads. Start still
            // waits for the next frame, which is why most tests call Host.Step after Make before
            // they send input.
            go.SetActive(false);
            var c = go.AddComponent<T>();
            setup(c);
            // If the object passed in was already active, switching it off and on also runs
            // OnDisable and OnEnable on the components it already has.
            go.SetActive(true);
            return c;
        }
        /// <summary>
        /// GetField returns null when no field of that name exists on the runtime type, so a
        /// misspelt name ends in a NullReferenceException and fails the test. Private fields
        /// declared only on a base class are not found this way.
        /// </summary>
        static void Set(object o, string field, object v) { o.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, v); }
        /// <summary>
        /// Reads layer 0 only; IsName compares against the state name, so the tests pass plain
        /// state names without a layer prefix.
        /// </summary>
        static bool Playing(Animator a, string state) { return a.GetCurrentAnimatorStateInfo(0).IsName(state); }
        /// <summary>
        /// Animators are made bare; the tests check only the state name after a Play call, never
        /// clip content.
        /// </summary>
        static Animator Anim(string name, GameObject parent = null) { return Go(name, parent, typeof(Animator)).GetComponent<Animator>(); }
        // Frames of a one-finger drag at a point, with the mouse axes Unity maps from it.
        static void Swipe(float x, float y, int frames = 1, float atX = 640, float atY = 400)
        {
            // One Moved touch is held at (atX, atY) for every frame of the drag, so code that
            // looks at where the finger is sees the same screen point on each frame.
            Host.SetTouches(new Touch { phase = TouchPhase.Moved, position = new Vector2(atX, atY) });
            // The axes are set again before each Step, so each frame reads the same drag amount.
            // For example, Swipe(0, 1, 5, 300) gives five frames of Mouse Y = 1 at x = 300.
            for (int i = 0; i < frames; i++) { Host.SetAxis("Mouse X", x); Host.SetAxis("Mouse Y", y); Host.Step(); }
            // Calling SetTouches with no arguments clears the touch, so the frames that follow see
            // no finger down.
            Host.SetTouches();
        }

        // The common lesson shell of the Ass_*_CtrBase classes: light switch, four view buttons, three windows, back.
        sealed class Shell { public GameObject Finger, Ui3D; public GameObject[] Bg, Win; public Button Light, Back; public Button[] Views; public Camera Cam; public Sprite Open, Close; }
        /// <summary>
        /// Wires the shell objects into the controller's private fields by name. It must run inside
        /// Make's setup so the fields are set before the controller's Awake.
        /// </summary>
        static Shell MakeShell(MonoBehaviour c)
        {
            // Open and Close are two separate sprites made only to be compared by identity with
            // Assert.Same; their content does not matter.
            var s = new Shell
            {
                Finger = Go("CameraFinger"), Ui3D = Go("3DUI"), Cam = Go("Main Camera", null, typeof(Camera)).GetComponent<Camera>(),
                Bg = new[] { Go("Bg0"), Go("Bg1") }, Win = new[] { Go("Win0"), Go("Win1"), Go("Win2") },
                Light = Btn("Light"), Back = Btn("Back"), Views = new[] { Btn("YanShi"), Btn("GaiNian"), Btn("FenXi"), Btn("YingYong") },
                Open = Sprite.Create(null, default, default), Close = Sprite.Create(null, default, default),
            };
            // The start state the lesson tests assume: background 0 on, background 1 off and all
            // three windows closed. The light switch test checks that one click swaps these.
            s.Bg[1].SetActive(false);
            foreach (var w in s.Win) w.SetActive(false);
            // The Set calls use the controller's field names exactly; a rename on the controller
            // makes these lines throw rather than silently skip a field.
            Set(c, "m_CameraFinger", s.Finger); Set(c, "m_MainCamera", s.Cam); Set(c, "m_CloseLightBtn", s.Light); Set(c, "m_Open", s.Open);
            Set(c, "m_Close", s.Close); Set(c, "m_Bg", s.Bg); Set(c, "m_3DUIParent", s.Ui3D); Set(c, "m_4Btn", s.Views); Set(c, "m_Window", s.Win); Set(c, "m_Back", s.Back);
            return s;
        }

        // A fresh app; the data folder exists again, as on a device (the module's logger may still name a file in it).
        static void Reset()
        {
            // Clears everything the previous test built, so objects found later with
            // GameObject.Find or FindObjectOfType can only come from the current test.
            World.Reset();
            // World.Reset can leave the persistent data folder missing, so it is recreated before
            // any controller starts.
            System.IO.Directory.CreateDirectory(Application.persistentDataPath);
        }

        [Fact]
        public void M1_ShellSwitchesLightAndViewsAndTheBackButtonLeavesTheLesson()
        {
            // Each test begins from a fresh world; all state the assertions read comes from the
            // objects built below.
            Reset();
            // No picture was scanned in this run: leaving reports OutUnity.
            ARScanInitScene.SetObjName(string.Empty);
            Shell s = null;
            // The closure stores the shell in s, so the test can reach the buttons after Make
            // returns.
            Make<Ass_JindDianPingBi_CtrBase>("Ctr", c => s = MakeShell(c));
            // The check comes straight after Make, with no Step in between, so the orientation is
            // expected to be set by the time the controller has woken up and been enabled.
            Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
            // One frame lets Start run; the button listeners are expected to be in place only
            // after it.
            Host.Step();

            Host.Click(s.Light.gameObject);
            Assert.True(s.Bg[1].activeSelf && !s.Bg[0].activeSelf);
            Assert.Same(s.Close, s.Light.GetComponent<Image>().sprite);

            Host.Click(s.Views[2].gameObject);
            // GetState is static, so the lesson's view state is read from the class, not from the
            // instance made above.
            Assert.Equal(Ass_JindDianPingBi_CtrBase.State.FenXi, Ass_JindDianPingBi_CtrBase.GetState());
            Assert.True(s.Win[1].activeSelf && !s.Ui3D.activeSelf);
            Host.Click(s.Back.gameObject);
            Assert.Equal(Ass_JindDianPingBi_CtrBase.State.TheEmpty, Ass_JindDianPingBi_CtrBase.GetState());
            Assert.True(!s.Win[1].activeSelf && s.Ui3D.activeSelf);

            // The controller is looked up by type, which works only because Reset left a single
            // instance in the world.
            UnityEngine.Object.FindObjectOfType<Ass_JindDianPingBi_CtrBase>().SetCameraIniPos(20, 200, 50);
            Assert.Equal(50, s.Cam.fieldOfView);
            // Unity's Vector3 == compares within a small tolerance, so rotation round-off in
            // eulerAngles does not fail the check the way exact equality could.
            Assert.True(new Vector3(20, 200, 0) == s.Finger.transform.eulerAngles);

            // Back from the lesson's start: the module goes back to its init scene, which tells the native app.
            Host.Click(s.Back.gameObject);
            // Waits until the init scene is active, then lets one more second pass so the message
            // to the native app has time to be sent.
            World.RunUntilScene("ARScanInitScene");
            Host.RunSeconds(1);
            Assert.Contains("AndroidCallBack(OutUnity)", Host.SentToNativeApp);
        }

        static Image[] Spots(GameObject parent)
        {
            // Makes nine UI spots under one parent, each with an Image and the disappear
            // component; the diffraction models look their spots up through this parent.
            return Enumerable.Range(0, 9).Select(i => { var g = Go("Spot" + i, parent, typeof(RectTransform), typeof(Image)); g.AddComponent<Ass_DianZiYanShe_ParticleDesappear>(); return g.GetComponent<Image>(); }).ToArray();
        }

        [Fact]
        public void M2_ElectronDiffractionPlacesSpotsOnTheGridAtTheSliderRate()
        {
            Reset();
            var spots = Spots(Go("Spots"));
            // GbParent points at the spots' common parent, which is how the model finds the nine
            // Images it places.
            var model = Make<Ass_DianZiYanShe_NewCtrModel>("Model", m => m.GbParent = spots[0].transform.parent.gameObject);
            var needle = Go("Needle");
            var slider = Make<Ass_DianZiYanShe_SliderCtr>("SliderCtr", c =>
            {
                c.mySlider = Get<Slider>("Slider"); c.myParOne = Go("P1", null, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
                c.myParTwo = Go("P2", null, typeof(ParticleSystem)).GetComponent<ParticleSystem>(); c.Curve = Get<Image>("Curve"); c.zhizhen = needle.transform; c.mymove = model;
            });
            Shell s = null;
            var parParent = Go("ParParent");
            Make<Ass_DianZiYanShe_CtrBase>("Ctr", c =>
            {
                s = MakeShell(c);
                c.YanShiUI = Go("YanShiUI"); c.mbtn_yanshi1 = Btn("b1"); c.mbtn_yanshi2 = Btn("b2"); c.ParParent = parParent;
                // All three particle fields share one system under ParParent, so clicking the demo
                // view toggles one object the test can watch.
                c.btn1 = c.btn2 = c.btn3 = Go("Par", parParent, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
                c.myModel = model; c.mySlider = slider; c.Obj1Add = new[] { Go("Obj1") }; c.title = Go("Title");
            });
            // Start runs for the model, the slider and the lesson together before the slider is
            // moved.
            Host.Step();

            // Changing Slider.value fires its value-changed event, so the needle, curve and
            // emission values below are updated without a Step.
            slider.mySlider.value = 0.1f;
            Assert.Equal(35f, needle.transform.localEulerAngles.z, 3);
            Assert.Equal(0.01f, slider.TeXiao(0), 5);
            Assert.Equal(17.5f, slider.myParTwo.emissionRate, 3);

            // The demo shows its particles; spots start six seconds later, one a frame at this rate, on the 8 x 11 grid.
            Host.Click(s.Views[0].gameObject);
            Assert.True(parParent.activeSelf && !s.Ui3D.activeSelf);
            // The 88 points of the 11-column by 8-row grid. Column c = k % 11 gives x = 0.44 c /
            // 11 - 0.22, and row r = k / 11 gives y = 0.15 - 0.3 r / 8. For example, k = 12 is row
            // 1, column 1, at (-0.18, 0.1125).
            var grid = Enumerable.Range(0, 88).Select(k => new Vector3(Mathf.Abs(2 * -0.22f * (k % 11) / 11) - 0.22f, 0.15f - Mathf.Abs(2 * 0.15f * (k / 11) / 8), 0)).ToList();
            bool OnGrid(Image i) { return grid.Any(p => Vector3.Distance(p, i.transform.localPosition) < 1e-4f); }
            // After 5.8 s, which is still under the six-second wait, no spot may sit on any grid
            // point yet.
            Host.RunSeconds(5.8f);
            Assert.DoesNotContain(spots, OnGrid);
            // By 6.4 s, all nine spots are expected on grid points and visible, at one spot a
            // frame.
            Host.RunSeconds(0.6f);
            Assert.All(spots, i => Assert.True(OnGrid(i) && i.gameObject.activeSelf));

            // The particle variant: a hit on "Cube017" (row 1, column 6) puts the next spot there, on this grid's own edges.
            var hits = Spots(Go("HitSpots"));
            // This collider uses its own edges: Right = -0.3 and Up = 0.2 take the place of the
            // model's -0.22 and 0.15 in the grid formula.
            var collider = Make<Ass_DianZiYanShe_ParticleCollider>("Hits", c => { c.GbParent = hits[0].transform.parent.gameObject; c.Right = -0.3f; c.Up = 0.2f; });
            collider.gameObject.SendMessage("OnParticleCollision", Go("Cube017"));
            // The name Cube017 is 1 * 11 + 6, so row 1 and column 6. With the formula above, x =
            // 0.6 * 6 / 11 - 0.3, about 0.027, and y = 0.2 - 0.4 * 1 / 8 = 0.15. The spot placed
            // is hits[1], not hits[0].
            Assert.Equal(new Vector3(2 * 0.3f * 6 / 11 - 0.3f, 0.2f - 0.05f, 0), hits[1].transform.localPosition);

            // The blackboard variant: the dial starts at 50 V; a downward swipe turns it to 51 V, current from its square root.
            var dial = Make<AssDianZiYanShe_ActiveCtr>("Dial", c =>
            {
                c.m_MainCamera = s.Cam; c.obj = Go("Obj"); c.my = c.angleSys = Go("Cone", null, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
                c.caozuopan = Go("Pan"); c.dianya = Go("U", null, typeof(TextMesh)).GetComponent<TextMesh>(); c.dianliu = Go("I", null, typeof(TextMesh)).GetComponent<TextMesh>(); c.change = Get<Image>("Fill");
            });
            Host.Step();
            // The values are compared as the formatted strings shown, with two decimals, so any
            // change in rounding or format fails here.
            Assert.Equal(("50.00", "5.29"), (dial.dianya.text, dial.dianliu.text));
            Swipe(0, -1);
            Assert.Equal(("51.00", "5.08"), (dial.dianya.text, dial.dianliu.text));

            // Its concept button hands the dial over and shows the concept panel once the camera is at the board.
            s.Cam.tag = "MainCamera";
            // The board's camera is s.Cam, which was tagged MainCamera just above, so it can also
            // be found through Camera.main.
            var board = Make<AssDianZiYanShe_MainCtr>("Board", m => { m.main = s.Cam; m.blackpos = Go("BlackPos"); m.Concerpt = Go("Concerpt"); m.Analyse = Go("Analyse"); m.Apply = Go("Apply"); });
            var concept = Btn("ConceptBtn");
            // The toggle controller is added to the button's own object, so a click on that button
            // reaches it.
            Make<AssDianZiYanSh_ToggleCtr>("", t => t.type = TYPE.Concerpt, concept.gameObject);
            Host.Step();
            Host.Click(concept.gameObject);
            Host.Step();
            // The frame after the click must have switched the dial off, set the camera to 60 and
            // shown only the concept panel among those the test checks.
            Assert.True(!dial.enabled && s.Cam.fieldOfView == 60 && board.Concerpt.activeSelf && !board.Apply.activeSelf);
        }

        [Fact]
        public void M14_CartsMeetSwapTheirMotionAndShowTheirSpeeds()
        {
            Reset();
            // Each cart has a collider, a rigidbody, a child Animator named TanHuang and a speed
            // TextMesh at Cube/SuduText; the cart component is added last, once those children
            // exist.
            DongLiangShouHengCarAI Car(string name, float x)
            {
                var go = Go(name, null, typeof(BoxCollider), typeof(Rigidbody));
                go.transform.position = new Vector3(x, 0, 0);
                Go("TanHuang", go, typeof(Animator));
                Go("SuduText", Go("Cube", go), typeof(TextMesh));
                return go.AddComponent<DongLiangShouHengCarAI>();
            }
            var che1 = Car("Che1", 0);
            var che2 = Car("Che2", 1.5f);
            TextMesh Text(DongLiangShouHengCarAI c) { return c.transform.Find("Cube/SuduText").GetComponent<TextMesh>(); }
            Host.Step();
            // A push of 0.012 shows on the first cart after one frame as the text 1.20m/s.
            che1.AddFourceToCar(0.012f);
            Host.Step();
            Assert.Equal("1.20m/s", Text(che1).text);
            // The second cart, 1.5 to the right, must show the same speed within the limit of 10
            // given to RunUntil, so the motion has passed from one cart to the other.
            Assert.True(Host.RunUntil(() => Text(che2).text == "1.20m/s", 10));
            // Five more frames after the meeting are expected to bring the first cart's text down
            // to 0.00m/s.
            Host.Step(5);
            Assert.Equal("0.00m/s", Text(che1).text);
            Assert.True(che1.transform.Find("TanHuang").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("TanHuang"));
            float x1 = che1.transform.position.x, x2 = che2.transform.position.x;
            // Over ten frames the first cart stays put while the second moves 10 × 0.012 = 0.12,
            // the push amount per frame.
            Host.Step(10);
            Assert.Equal(x1, che1.transform.position.x);
            Assert.Equal(x2 + 0.12f, che2.transform.position.x, 4);

            // A stop while the speed text is counting down: the next push shows its speed again.
            che1.AddFourceToCar(0.012f);
            // Calls the collision handler directly with an object named TangHuang, in place of a
            // physics contact, while the first cart's speed text is still counting.
            che1.CarOnCollisionDo(new GameObject("TangHuang"));
            Host.Step(2);
            // Stopping part-way and pushing again must show the new speed at once, not keep the
            // interrupted countdown.
            che1.SetCarStop();
            che1.AddFourceToCar(0.012f);
            Host.Step();
            Assert.Equal("1.20m/s", Text(che1).text);
        }
        [Fact]
        public void M3_HallEffectSwitchRunsTheCircuitAndTheNeedlesFollowItsEvents()
        {
            Reset();
            Shell s = null;
            var dianLu = Anim("DianLu");
            var events = dianLu.gameObject.AddComponent<AssWuLiNew_AnimationEvent>();
            var kaiguan = Go("KaiGuan", null, typeof(RectTransform));
            Ass_HuoErXiaoYin_CtrBase ctr = null;
            ctr = Make<Ass_HuoErXiaoYin_CtrBase>("Ctr", c =>
            {
                s = MakeShell(c);
                c.YanShiUI = Go("YanShiUI"); c.DianLuM = dianLu; c.DianLuName = "dianlu"; c.myDlb = Anim("Dlb"); c.myDyb = Anim("Dyb"); c.myCiChang = Anim("CiChang");
                c.myKaiGuan = Anim("KaiGuanAni"); c.mySource = Go("Sound", null, typeof(AudioSource)); c.playbtn = Go("Play"); c.pausebtn = Go("Pause"); c.hintClick = Go("Hint");
                c.ClickCtr = Make<AssWuliNew_KaiGuanCtr>("", k => { k.my = c; k.hint = Go("KaiGuanHint"); }, kaiguan);
            });
            // The pause button starts hidden, so the first playE call counts as play; see the
            // timeScale checks below.
            ctr.pausebtn.SetActive(false);
            Host.Step();

            // Before any view is chosen, a click on the switch must not start the switch
            // animation.
            Host.Click(kaiguan);
            Assert.False(Playing(ctr.myKaiGuan, "kaiguanani"));
            Host.Click(s.Views[0].gameObject);
            Assert.True(ctr.YanShiUI.activeSelf && ctr.hintClick.activeSelf);
            Host.Click(kaiguan);
            Assert.True(Playing(ctr.myKaiGuan, "kaiguanani") && Playing(dianLu, "dianlu") && !ctr.mySource.activeSelf);
            // SendMessage calls the animation-event methods on the circuit object by name, as a
            // clip's events would, so the needles can be checked without playing clips.
            dianLu.SendMessage("EnterDLB");
            Assert.True(Playing(ctr.myDlb, "dianliuzhizhenmove") && ctr.mySource.activeSelf);
            dianLu.SendMessage("EnterDYB");
            Assert.True(Playing(ctr.myDyb, "dianyabiaomove") && Playing(ctr.myCiChang, "cichang"));

            // Time.timeScale is global; the first call keeps it at 1 and the second sets it to 0,
            // so the test must end with Replay setting it back to 1.
            ctr.playE();
            Assert.Equal(1, Time.timeScale);
            ctr.playE();
            Assert.True(Time.timeScale == 0 && ctr.playbtn.activeSelf);
            ctr.Replay();
            Assert.True(Time.timeScale == 1 && Playing(dianLu, "dianlu"));

            // The camera control starts at its normal field of view; a click on the switch hands over to the animation.
            var cam = Go("Cam", null, typeof(Camera)).GetComponent<Camera>();
            var move = Make<AssHuoErXiaoYing_CtrMove>("Move", c => { c.m_MainCamera = cam; c.CoreAni = Anim("Core"); c.RotateObj = Go("Rotate"); });
            var ipoint = Make<AssHuoErXiaoYing_IpointCtr>("Point", c => { c.core = move; c.myDianLiuManager = Anim("M1"); c.myDianLiuManager2 = Anim("M2"); });
            Host.Step();
            // The camera control sets a field of view of 49.1 when it starts, before any click.
            Assert.Equal(49.1f, cam.fieldOfView, 3);
            Host.Click(ipoint.gameObject);
            Assert.True(!move.enabled && Playing(ipoint.myDianLiuManager, "kaiguanbihe") && Playing(ipoint.myDianLiuManager2, "HuoErDingLi"));
        }

        [Fact]
        public void M4_AngularMomentumApplicationViewAndBackBringTheHandsHome()
        {
            Reset();
            Shell s = null;
            // The hand's local position (1, 0, 0) is set before the game control wakes, so that is
            // the position Back is expected to restore.
            var game = Make<AssWuliNew_GameMain_GameControl>("Game", g => Go("Hand", g.gameObject).transform.localPosition = new Vector3(1, 0, 0));
            var ctr = Make<Ass_JiaoDongLiang_CtrBase>("Ctr", c =>
            {
                s = MakeShell(c);
                c.YanShiUI = Go("YanShiUI"); c.OBJ = new[] { Go("O0"), Go("O1"), Go("O2"), Go("O3") }; c.table = Go("Table"); c.myCtr = game;
            });
            Host.Step();
            Assert.True(ctr.OBJ[0].activeSelf && !ctr.OBJ[2].activeSelf);

            Host.Click(s.Views[3].gameObject);
            Assert.True(ctr.OBJ[2].activeSelf && !ctr.OBJ[0].activeSelf && s.Win[2].activeSelf && s.Bg[1].activeSelf && !s.Light.gameObject.activeSelf && !ctr.table.activeSelf);
            var hand = game.transform.Find("Hand");
            hand.localPosition = new Vector3(0.2f, 0.5f, 0);
            // CanActive is static; the test sets it by hand so the Back click can be seen to clear
            // it.
            AssWuliNew_GameMain_GameControl.CanActive = true;
            Host.Click(s.Back.gameObject);
            // Back must clear the flag and put the hand back to (1, 0, 0) even though it was moved
            // to (0.2, 0.5, 0).
            Assert.False(AssWuliNew_GameMain_GameControl.CanActive);
            Assert.Equal(new Vector3(1, 0, 0), hand.localPosition);
            Assert.True(ctr.OBJ[0].activeSelf && s.Light.gameObject.activeSelf && s.Bg[0].activeSelf && ctr.table.activeSelf);
            Assert.Equal(Ass_JiaoDongLiang_CtrBase.State.TheEmpty, Ass_JiaoDongLiang_CtrBase.GetState());

            // The Animator is added in setup, so it already exists when the animation control
            // wakes.
            var ani = Make<AssJiaoDongLiangShouHeng_AddAniCtr>("Ani", a => { a.gameObject.AddComponent<Animator>(); a.AniName1 = "zhuan1"; });
            Host.Step();
            var animator = ani.GetComponent<Animator>();
            // The first PauseAnimation sets the speed to 0; the second sets it back to 1 and the
            // zhuan1 state is still current.
            ani.PlayAnimationOne();
            ani.PauseAnimation();
            Assert.Equal(0, animator.speed);
            ani.PauseAnimation();
            Assert.True(animator.speed == 1 && Playing(animator, "zhuan1"));
        }

        [Fact]
        public void M5_ShieldingSwitchTurnsAndTheFigureOutsideFreezes()
        {
            Reset();
            Shell s = null;
            var main = Anim("MainCtr");
            main.gameObject.AddComponent<Ass_JindDianPingBi_EventHandle>();
            var ctr = Make<Ass_JindDianPingBi_CtrNew>("Ctr", c =>
            {
                s = MakeShell(c);
                c.longziAni = Anim("Longzi"); c.ObjShow = new[] { Go("Show") }; c.dianyuanqidong = Get<Text>("Power"); c.KAIGUAN = Go("KAIGUAN"); c.AudioOne = Go("AudioOne");
                c.mBtnParent = new[] { Get<Image>("B0") }; c.NewLight = Go("NewLight"); c.WoAniOut = Anim("Out"); c.WoAniIn = Anim("In");
                c.e = Go("Figure").AddComponent<Ass_JindDianPingBi_EventHandle>(); c.MainCtr = main; c.hint = Go("Hint"); c.title = Go("Title"); c.moveCam = Go("MoveCam");
            });
            // The switch is given a rotation before Start; the test then checks only the start
            // animations.
            ctr.KAIGUAN.transform.localEulerAngles = new Vector3(45, 90, 0);
            Host.Step();
            Assert.True(Playing(ctr.longziAni, "longzi") && Playing(ctr.WoAniOut, "idle"));

            // Views reset the figures each time; the current's event still reaches its handler once.
            Host.Click(s.Views[1].gameObject);
            // Clicking view 1 and then view 0 makes the lesson reset the figures twice, which is
            // what the single log line below must survive.
            Host.Click(s.Views[0].gameObject);
            Assert.True(Playing(main, "start") && ctr.moveCam.activeSelf && !s.Cam.gameObject.activeSelf && ctr.ObjShow[0].activeSelf);
            main.SendMessage("PlAYELC");
            // Exactly one log line ending in "events" after two view changes means the handler was
            // not registered twice.
            Assert.Single(Host.Log, l => l.EndsWith("events"));
            Assert.True(ctr.hint.activeSelf);

            Host.Tap(KeyCode.C);
            Assert.True(Host.RunUntil(() => !ctr.hint.activeSelf, 10));
            Assert.True(s.Cam.gameObject.activeSelf && !ctr.moveCam.activeSelf && ctr.AudioOne.activeSelf);
            Host.RunSeconds(2.1f);
            Assert.True(Playing(ctr.WoAniOut, "skill01"));
            ctr.e.SendMessage("PlAYELC");
            Assert.True(ctr.WoAniOut.speed == 0 && Playing(ctr.WoAniIn, "run") && ctr.NewLight.activeSelf);
            // Switched off and on again, the lesson still freezes the outside figure on the current.
            ctr.enabled = false; ctr.enabled = true;
            // The speed is set back to 1 by hand, so the next event must set it to 0 again after
            // the disable and enable.
            ctr.WoAniOut.speed = 1;
            ctr.e.SendMessage("PlAYELC");
            Assert.Equal(0, ctr.WoAniOut.speed);

            // IsTongDian alternates between two captions on successive calls; the second call must
            // give the other text.
            ctr.IsTongDian();
            Assert.Equal("电源启动", ctr.dianyuanqidong.text);
            ctr.IsTongDian();
            Assert.Equal("电源关闭", ctr.dianyuanqidong.text);

            // A choice toggle shows its objects and loads its prefab; switched off it takes them away again.
            var toggle = Get<Toggle>("Choice");
            // Starting with the toggle off makes the later switch to on a real change that fires
            // the toggle's event.
            toggle.isOn = false;
            var choice = Make<JingDianPingBi_ChoiceController>("", c => { c.showObjs = new[] { Go("Cage") }; c.m_Prefabpath = "JingDianPingBi/Ball"; c.DisappearObj = new[] { Go("Old") }; }, toggle.gameObject);
            Host.Step();
            toggle.isOn = true;
            Host.Step();
            // GameObject.Find only returns active objects, so the null check after switching off
            // holds whether the clone is destroyed or only hidden. Ball(Clone) is the name Unity
            // gives an instance of the prefab named Ball.
            Assert.True(choice.showObjs[0].activeSelf && !choice.DisappearObj[0].activeSelf && GameObject.Find("Ball(Clone)") != null);
            toggle.isOn = false;
            Host.Step();
            Assert.True(!choice.showObjs[0].activeSelf && GameObject.Find("Ball(Clone)") == null);
        }

        [Fact]
        public void M6_ThermodynamicsPressStartsThePistonAndTheStaggeredParticles()
        {
            Reset();
            Shell s = null;
            var parts = Go("Particles");
            var pars = Enumerable.Range(0, 4).Select(i => Go("P" + i, parts, typeof(ParticleSystem)).GetComponent<ParticleSystem>()).ToArray();
            var ctr = Make<Ass_ReLiXue_CtrBase>("Ctr", c =>
            {
                s = MakeShell(c);
                c.gameObject.AddComponent<Animator>(); c.gameObject.AddComponent<AudioSource>();
                c.YanShiUI = Go("YanShiUI"); c.mbtn1Open = Go("Open"); c.mbtn1Close = Go("Close"); c.ParticalParent = parts; c.San = pars[0]; c.Xi = pars[1]; c.WORD = Go("Word");
                // laymaskOne = 1 is the bit for layer 0 and laymaskTwo = 256 is the bit for layer
                // 8; the cullingMask checks below tell which of the two the camera is using.
                c.CLip1 = new[] { new AudioClip(), new AudioClip(), new AudioClip() }; c.MoveCam = Go("MoveCam", null, typeof(Camera)); c.pars2 = new ParticleSystem[0]; c.laymaskOne = 1; c.laymaskTwo = 256;
            });
            // The close button starts hidden, so btnYaJi's first call is the press.
            ctr.mbtn1Close.SetActive(false);
            Host.Step();
            var ani = ctr.GetComponent<Animator>();

            Host.Click(s.Views[0].gameObject);
            // The demo view must switch the camera to the second mask, 256.
            Assert.True(ctr.YanShiUI.activeSelf && parts.activeSelf && s.Cam.cullingMask == 256);
            ctr.btnYaJi();
            Assert.True(Playing(ani, "Yaji2") && ctr.MoveCam.activeSelf && !s.Cam.enabled && ctr.mbtn1Close.activeSelf);
            // The four particle systems are staggered with start delays of 0, 2, 5 and 8 seconds,
            // in child order.
            Assert.Equal(new[] { 0f, 2f, 5f, 8f }, pars.Select(p => p.startDelay));
            Assert.Same(ctr.CLip1[1], ctr.GetComponent<AudioSource>().clip);
            // The second call releases: animation Yaji1, all particles active and the camera back
            // on mask 1.
            ctr.btnYaJi();
            Assert.True(Playing(ani, "Yaji1") && pars.All(p => p.gameObject.activeSelf) && s.Cam.cullingMask == 1);
            Host.Click(s.Back.gameObject);
            Assert.True(!ctr.MoveCam.activeSelf && s.Cam.enabled && !ctr.YanShiUI.activeSelf && !parts.activeSelf);

            // A click on the model toggles its animators.
            var cam = Go("Main Camera", null, typeof(Camera));
            cam.tag = "MainCamera";
            cam.transform.position = new Vector3(0, 0, -10);
            Go("Model", null, typeof(BoxCollider));
            var obj = Make<ReLiXue_ObjCtrl>("ObjCtrl", c => { c.m_NuoDunAnimator = new[] { Anim("Gas") }; c.m_AnimatorName = "move"; });
            // The press at (640, 360) is expected to fall on the model's collider at the origin,
            // seen from the camera at z = -10; one frame after the release, the click is handled.
            Host.MouseDown(new Vector3(640, 360, 0)); Host.MouseUp(); Host.Step();
            Assert.True(obj.m_NuoDunAnimator[0].enabled && Playing(obj.m_NuoDunAnimator[0], "move"));
            Host.MouseDown(new Vector3(640, 360, 0)); Host.MouseUp(); Host.Step();
            Assert.False(obj.m_NuoDunAnimator[0].enabled);
        }
        /// <summary>
        /// Sends the pointer event straight to the object through ExecuteEvents, with no raycast;
        /// pointerEnter tells the handler which object is under the finger.
        /// </summary>
        static void PointerDown(GameObject go) { ExecuteEvents.Execute(go, new PointerEventData(EventSystem.current) { pointerEnter = go }, ExecuteEvents.pointerDownHandler); }
        static void PointerUp(GameObject go) { ExecuteEvents.Execute(go, new PointerEventData(EventSystem.current) { pointerEnter = go }, ExecuteEvents.pointerUpHandler); }

        [Fact]
        public void M7_SimultaneityTrainsPlayPauseAndTheViewPansOnALongPress()
        {
            Reset();
            Shell s = null;
            // The bar is a child of the animated object, so GetComponentInParent on the bar finds
            // the DiBianAni Animator.
            var bar = Go("DiBian", Go("DiBianAni", null, typeof(Animator)));
            var camera = Go("PanCamera");
            camera.transform.localPosition = new Vector3(-4.5f, 0, 0);
            var ctr = Make<Ass_TongShiDeXiangDuiXing_CtrBase>("Ctr", c =>
            {
                s = MakeShell(c);
                c.gameObject.AddComponent<Animator>(); c.gameObject.AddComponent<AudioSource>();
                c.m_MaxLeftTwo = 6; c.m_MaxRightTwo = -6; c.moveSpeed = 0.5f; c.m_Camera = camera; c.Title = Go("Title"); c.MoveUI = Go("MoveUI");
                c.All_Ctr = new[] { Go("Left").AddComponent<AssWuLiNew_MoveDirectionCtr>(), Go("Right").AddComponent<AssWuLiNew_MoveDirectionCtr>() };
                c.clips = new[] { new AudioClip(), new AudioClip() }; c.TrainShort = Go("Short"); c.TrainLong = Go("Long");
                c.YanShiUI = Make<AssWuLiNew_DiBianLanCtrTwo>("", d =>
                {
                    d.playOne = Go("p1"); d.pauseOne = Go("s1"); d.playTwo = Go("p2"); d.pauseTwo = Go("s2"); d.m_PlayOne = Btn("PlayOne"); d.m_PlayTwo = Btn("PlayTwo"); d.mybase = c;
                }, bar);
            });
            // Both pause buttons start hidden, so the first click on each play button counts as
            // play.
            ctr.YanShiUI.pauseOne.SetActive(false); ctr.YanShiUI.pauseTwo.SetActive(false);
            Host.Step();
            var ani = ctr.GetComponent<Animator>();
            var audio = ctr.GetComponent<AudioSource>();
            Assert.True(Playing(ani, "AniStart"));

            Host.Click(s.Views[0].gameObject);
            Assert.True(Playing(ani, "AniNone") && ctr.TrainLong.activeSelf && Playing(bar.GetComponentInParent<Animator>(), "DiBianStart") && !ctr.MoveUI.activeSelf);
            Host.Click(ctr.YanShiUI.m_PlayOne.gameObject);
            // Play one starts the first clip with the short train, audio clip 0 at pitch 1.2, and
            // shows its pause button.
            Assert.True(Playing(ani, "AniOneFirst") && ctr.TrainShort.activeSelf && audio.clip == ctr.clips[0] && audio.pitch == 1.2f && ctr.YanShiUI.pauseOne.activeSelf);
            Host.Click(ctr.YanShiUI.m_PlayOne.gameObject);
            // A second click on the same button pauses by setting the animator speed to 0.
            Assert.Equal(0, ani.speed);
            Host.Click(ctr.YanShiUI.m_PlayTwo.gameObject);
            Assert.True(Playing(ani, "AniTwoFirst") && ani.speed == 1 && audio.clip == ctr.clips[1]);
            Host.Click(s.Back.gameObject);
            // Back must restore the start animation, pitch 1 and the pan camera's start position
            // of -4.5.
            Assert.True(Playing(ani, "AniStart") && audio.pitch == 1 && camera.transform.localPosition.x == -4.5f);

            // Held for the button's delay (1 s), the view pans left one step each 0.1 s.
            PointerDown(ctr.All_Ctr[0].gameObject);
            // At 0.9 s of holding, still under the 1 s delay, the view has not moved.
            Host.RunSeconds(0.9f);
            Assert.Equal(-4.5f, camera.transform.localPosition.x);
            Host.RunSeconds(0.35f);
            PointerUp(ctr.All_Ctr[0].gameObject);
            // Held for 1.25 s in all, steps fall at 1.0, 1.1 and 1.2 s; three steps of moveSpeed
            // 0.5 take x from -4.5 to -6.
            Assert.Equal(-6f, camera.transform.localPosition.x, 3);
            // After the release, ten more frames leave the camera where it stopped.
            Host.Step(10);
            Assert.Equal(-6f, camera.transform.localPosition.x, 3);

            // Dragging the overview camera stops at its box; the beam reaches the first thing in front of it.
            var cam = Go("Cam", null, typeof(Camera)).GetComponent<Camera>();
            Make<AssTongShiDeXiangDuiXing_CameraCtr>("CamCtr", c => { c.m_MainCamera = cam; c.height = 5; });
            Host.Step();
            // Ten frames of leftward drag stop at x = 5, and twenty frames back stop at x = -5;
            // the camera stays inside ±5 whatever the drag adds up to.
            Swipe(-1, 0, 10);
            Assert.Equal(5, cam.transform.position.x, 3);
            Swipe(1, 0, 20);
            Assert.Equal(-5, cam.transform.position.x, 3);
            var line = Go("Line");
            var xline = Make<AssTongShiDeXiangDuiXing_XLine>("Beam", c => { c.Line = line; c.FXef = Go("Fx"); c.x = c.y = 0.1f; });
            var wall = Go("Wall", null, typeof(BoxCollider));
            wall.transform.position = new Vector3(0, 0, 3.5f);
            Host.Step();
            // A BoxCollider is 1 unit deep by default, so the wall centred at z = 3.5 has its near
            // face at z = 3. The beam is scaled to that distance and the hit effect sits there.
            Assert.Equal(3f, line.transform.localScale.y, 3);
            Assert.True(xline.FXef.activeSelf && xline.FXef.transform.position == new Vector3(0, 0, 3));
            // Destroy takes effect at the end of the frame, so the two steps let the beam see the
            // empty space: a full length of 500 and no hit effect.
            UnityEngine.Object.Destroy(wall);
            Host.Step(2);
            Assert.True(line.transform.localScale.y == 500 && !xline.FXef.activeSelf);
        }

        [Fact]
        public void M8_PolarisationValueFollowsTheAngleAndTheCameraFliesToTheBoard()
        {
            Reset();
            Image Img(string n) { return Get<Image>(n); }
            var ctr = Make<AssGuangDePianZhen_GameCtr>("Ctr", c =>
            {
                c.mytext = Get<Text>("Value"); c.xuanzhuan = Img("Turn"); c.quxian = Img("Curve"); c.XianGuangBan = Img("Linear"); c.BuFenGuangBan = Img("Partial");
                c.ZiRanGuangBan = Img("Natural"); c.FenxiGuangBan = Img("Analyse");
            });
            Host.Step();
            // A downward drag of 45 frames is expected to give the value 0.5 and the alphas and
            // curve position checked below.
            Swipe(0, -1, 45);
            Assert.Equal("0.5", ctr.mytext.text);
            Assert.Equal(0f, ctr.XianGuangBan.color.a, 4);
            Assert.Equal(0.1f, ctr.BuFenGuangBan.color.a, 4);
            Assert.Equal(0.05f, ctr.quxian.transform.localPosition.x, 4);
            Swipe(0, 1, 60);
            // The expected text is built with float.ToString, so it is formatted the same way as
            // the controller's text under any culture.
            Assert.Equal((150f / 180).ToString(), ctr.mytext.text);
            Assert.Equal(60f / 90, ctr.XianGuangBan.color.a, 4);

            // The board flight: the concept button shows only at the board; the apply flight ends in the ball animation.
            var cam = Go("Main", null, typeof(Camera)).GetComponent<Camera>();
            GameObject At(string n, float x) { var g = Go(n); g.transform.position = new Vector3(x, 0, 0); return g; }
            var core = Make<AssGuangDePianZhen_GameCore>("Core", c =>
            {
                c.myctr = ctr; c.main = cam; c.blackcamera = At("Black", 5); c.applycamera = At("Apply", -5); c.yanjingtarget = c.puke = c.maobi = c.jingjia1 = c.jingjia2 = Go("Parts");
                c.MyapplyObj = Anim("Apply").gameObject; c.gainian = Go("GaiNian"); c.m_buttonGainian = Go("GaiNianBtn"); c.Inum = Go("Inum"); c.t = 1; c.applyObj = new[] { Go("Table") };
            });
            Host.Step();
            Assert.False(core.m_buttonGainian.activeSelf);
            // With t = 1 the flight lasts about a second; 1.1 s later the concept button must be
            // showing.
            core.moveToBlackBoard();
            Host.RunSeconds(1.1f);
            Assert.True(core.m_buttonGainian.activeSelf);
            core.applyFinalCtr();
            Host.RunSeconds(1.1f);
            Assert.True(Playing(core.MyapplyObj.GetComponent<Animator>(), "pukeAnimation") && !core.m_buttonGainian.activeSelf && !core.applyObj[0].activeSelf);

            // The concept text types in one letter each 0.2 s, then the next button shows.
            core.canShouText = true;
            // The text starts as the full word; the letter control must cut it down and type it
            // back in.
            var text = Get<Text>("Letters");
            text.text = "光的偏振";
            var letters = Make<AssGuangDePianZhen_letterCtr>("LetterCtr", l => { l.m_NShowText = text; l.m_Obj = Go("Next"); l.core = core; });
            // After the first frame only the first letter shows; later letters follow every 0.2 s,
            // so all four are in by 0.6 s and the next button shows after that.
            Host.Step();
            Assert.Equal("光", text.text);
            Host.RunSeconds(0.25f);
            Assert.Equal("光的", text.text);
            Host.RunSeconds(0.6f);
            Assert.True(text.text == "光的偏振" && letters.m_Obj.activeSelf);

            // The beam's hit effect goes when the beam no longer hits.
            var fx = Go("Fx");
            // The same hit test as the simultaneity beam: the effect shows while the wall is there
            // and goes two frames after it is destroyed.
            Make<AssGuangDePianZhen_XLine>("Beam", c => { c.Line = Go("Line"); c.FXef = fx; });
            var wall = Go("Wall", null, typeof(BoxCollider));
            wall.transform.position = new Vector3(0, 0, 3);
            Host.Step();
            Assert.True(fx.activeSelf);
            UnityEngine.Object.Destroy(wall);
            Host.Step(2);
            Assert.False(fx.activeSelf);
        }

        [Fact]
        public void M9_PolarisationWuLiNewSpotFollowsLightTypeAndRingAngle()
        {
            Reset();
            var spot = Get<Image>("GuangBan");
            var ring = Make<AssWuLiNew_XuanZhuanKongZhi>("Ring", r =>
            {
                r.neihuan = Go("NeiHuan").transform; r.Guangban = spot; r.mm = Get<Text>("mm"); r.t1 = Get<Text>("t1"); r.t2 = Get<Text>("t2"); r.t3 = Get<Text>("t3"); r.DuShuDetal = 9;
            });
            var main = Make<AssWuLiNew_GuangDePianZhenMainCtr>("Main", m =>
            {
                m.gameObject.AddComponent<Animator>();
                m.mySlider = ring; m.GuangBan = spot; m.m_3Btn = new[] { Btn("Linear"), Btn("Partial"), Btn("Natural") }; m.threeLine = new[] { Go("L0"), Go("L1"), Go("L2") };
                m.titleyanshi = Get<Text>("Title"); m.m_StartAniCtr = Anim("StartAni"); m.moveCam = Go("MoveCam"); m.CtrParent = Go("Ctrs");
            });
            Host.Step();
            Host.Click(main.m_3Btn[0].gameObject);
            // The linear button sets the ring's light type, a red spot, only the first line and
            // the demo animation.
            Assert.True(ring.myChar == LineCharacter.XianPianZhenGuang && spot.color == Color.red && main.threeLine[0].activeSelf && !main.threeLine[1].activeSelf);
            Assert.True(Playing(main.GetComponent<Animator>(), "NiuDunHuan_YanShi"));

            // Upward drags on the left turn the ring 9 degrees a frame: 45 degrees lets half the linear light through, 90 none.
            Swipe(0, 1, 5, 300);
            // Five frames of 9 degrees turn the ring 45 degrees, and half the linear light gets
            // through.
            Assert.Equal(0.5f, spot.color.a, 4);
            Assert.Equal(45f, ring.neihuan.localEulerAngles.z, 3);
            // Five more frames reach 90 degrees, and no linear light gets through.
            Swipe(0, 1, 5, 300);
            Assert.Equal(0f, spot.color.a, 4);
            Host.Click(main.m_3Btn[1].gameObject);
            // After switching to partial light, one more frame must give a yellow spot at alpha
            // 0.5, so partial light does not go out at these angles.
            Swipe(0, 1, 1, 300);
            Assert.True(spot.color.r == 1 && spot.color.g == 1 && spot.color.b == 0 && Mathf.Abs(spot.color.a - 0.5f) < 1e-4f);

            // The scrollbar version, on the ring's curves: a quarter turn and a bit (0.3) leaves 0.8 of the partial light, which never goes out.
            var bar = Get<Scrollbar>("Bar");
            var needle = Go("Needle");
            Make<AssWuLiNew_YangShiSlader>("", y => { y.Guangban = spot; y.myChar = LineCharacter.PianZhenGuang; y.RotateJingPian = Go("Plate"); y.zhenzhi = needle.transform; }, bar.gameObject);
            Host.Step();
            // Scrollbar.value fires its event at once; 0.3 of a full turn is 0.3 × 360 = 108
            // degrees on the needle, with alpha 0.8.
            bar.value = 0.3f;
            Assert.Equal(0.8f, spot.color.a, 4);
            Assert.Equal(108f, needle.transform.localEulerAngles.z, 3);

            // Back to the start window from a demo: model 0 shows and the 3D menu stays hidden.
            main.ui3dshow = Go("UI3D"); main.m_CloseBtn = Go("Close", Go("Closes")); main.FourModel = new[] { Go("Model0") }; main.OPEN = Go("Open"); main.sounds = new GameObject[0]; main.Title3 = Go("Title3"); main.FenXi = Go("FenXi");
            // The fields set just above are read only by this call, so they are set after Start
            // without affecting it.
            main.iniCloseStartWindows();
            Assert.True(main.FourModel[0].activeSelf && !main.ui3dshow.activeSelf && !main.m_CloseBtn.transform.parent.gameObject.activeSelf);
        }

        [Fact]
        public void M10_DoubleSlitStripeSpacingFollowsBothSliders()
        {
            Reset();
            var screenBar = Get<Scrollbar>("PingMuBar");
            var slitBar = Get<Scrollbar>("ShuangFengBar");
            var grid = Get<GridLayoutGroup>("Stripes");
            var screen = Go("PingMu");
            var slit = Go("ShuangFeng");
            var cam = Go("Cam", null, typeof(Camera)).GetComponent<Camera>();
            AssWuLiNew_SliderChange Slider(string n, bool pingMu)
            {
                return Make<AssWuLiNew_SliderChange>(n, c =>
                {
                    c.isPingMuOrShuangFeng = pingMu; c.SliderPinMu = screenBar; c.SliderShuangFeng = slitBar; c.myGrid = grid; c.pinMu = screen.transform; c.ShuangFengPingMu = slit.transform;
                    c.MaxDis = 2; c.MinDis = 1; c.guangDeDongXi = Go("Light"); c.HeiYingtrans = Go("Shadow").transform; c.PinnMuCtr = Make<AssWuLiNew_CameraCtrGai>("CamCtr", k => k.m_MainCamera = cam);
                    c.shuangfengt = c.pinmut = c.shuangfengt2 = c.pinmut2 = Go(n + "Text", null, typeof(TextMesh)).GetComponent<TextMesh>();
                });
            }
            var screenCtr = Slider("ScreenCtr", true);
            var slitCtr = Slider("SlitCtr", false);
            Host.Step();

            // Scrollbar value 0.5 places the screen halfway between MinDis 1 and MaxDis 2: 1 + 0.5
            // × (2 - 1) = 1.5.
            screenBar.value = 0.5f;
            // The tolerance of 4 digits covers float round-off in the placement.
            Assert.Equal(1.5f, screen.transform.localPosition.x, 4);
            Assert.Equal("90.00", screenCtr.pinmut2.text);
            Assert.Equal(0.002f, grid.spacing.x, 5);
            Assert.True(new Vector2(0.07f, 0.3f) == grid.cellSize);
            // The slit bar uses the same halfway value for the slit's scale, 1.5; the grid spacing
            // and cell width are then expected to shrink as checked.
            slitBar.value = 0.5f;
            Assert.Equal(1.5f, slit.transform.localScale.x, 4);
            Assert.Equal("0.0345", slitCtr.shuangfengt2.text);
            Assert.Equal(0.001f, grid.spacing.x, 5);
            Assert.True(new Vector2(0.06f, 0.3f) == grid.cellSize);

            // The demo view and its close button: the demo model goes again and taps come back.
            GameObject[] Gos(string n, int k) { return Enumerable.Range(0, k).Select(i => Go(n + i)).ToArray(); }
            var ui3d = Go("UI3D");
            var main = Make<AssWuLiNew_YangShiShuangFengMainCtr>("Main", m =>
            {
                m.gameObject.AddComponent<Animator>();
                m.m_4KuaiBtn = new[] { Btn("k0"), Btn("k1"), Btn("k2"), Btn("k3") }; m.m_CloseBtns = new[] { Btn("c0"), Btn("c1"), Btn("c2"), Btn("c3"), Btn("c4") };
                m.FourModel = Gos("Model", 5); m.m_MainCtrlAnimator = Go("Rig"); m.m_CloseBtn = Go("Close", Go("Closes")); m.yanshiObj = Gos("Y", 1); m.yanshiNoObj = Gos("N", 2);
                m.TiaoWen = Go("TiaoWen"); m.CoverBack = Go("Cover"); m.pmz = Go("pmz"); m.SheXian = Go("SheXian"); m.JiGuangBuDong1 = Go("JiGuang"); m.ui3dshow = ui3d; m.ctrs = new AssWuLiNew_OnClickRespond[0];
            });
            foreach (var m in main.FourModel) m.SetActive(false);
            Host.Step();
            // Demo button 0 shows model 4 and hides the 3D menu; the four models were switched off
            // above so the change can be seen.
            Host.Click(main.m_4KuaiBtn[0].gameObject);
            Assert.True(main.FourModel[4].activeSelf && !ui3d.activeSelf && Playing(main.GetComponent<Animator>(), "NiuDunHuan_YanShi"));
            // Close button 4 undoes the demo: model 4 goes, the menu comes back, and the demo and
            // non-demo object groups are set.
            Host.Click(main.m_CloseBtns[4].gameObject);
            Assert.True(!main.FourModel[4].activeSelf && ui3d.activeSelf && main.yanshiObj[0].activeSelf && !main.yanshiNoObj[1].activeSelf);
            // The concept view after the demo closed: its clip runs.
            Host.Click(main.m_4KuaiBtn[1].gameObject);
            // Half a second in, the concept clip must be current and past 0.4 of its length, so it
            // was started and is running.
            Host.RunSeconds(0.5f);
            Assert.True(Playing(main.GetComponent<Animator>(), "NiuDunHuan_GaiNian") && main.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime > 0.4f);

            // The board flight calls back by name when it lands and shows that panel.
            var thisCam = Go("ThisCam");
            Go("Camera", thisCam, typeof(Camera));
            var board = Go("Board");
            board.transform.position = new Vector3(0, 2, 0);
            var gan = Make<AssYangShiShuangFengGanShe_GameCtr>("GanShe", g =>
            {
                g.thisCam = thisCam; g.blackCam = board; g.t = 1; g.concerpt = Go("Concerpt"); g.apply = Go("ApplyPanel"); g.femxi = Go("FenXi");
                thisCam.AddComponent<AssYangShiShuangFengGanShe_FingerCtrl3DModel>().target = thisCam.transform;
            });
            gan.concerpt.SetActive(false); gan.apply.SetActive(false); gan.femxi.SetActive(false);
            Host.Step();
            // The flight to the board uses t = 1: at 0.5 s the panel is still hidden, and by 1.2 s
            // the camera sits at the board and the panel named by "active1" shows.
            gan.ConCerptOrFenxiOrApplyCtr("active1");
            Host.RunSeconds(0.5f);
            Assert.False(gan.concerpt.activeSelf);
            Host.RunSeconds(0.7f);
            Assert.True(gan.concerpt.activeSelf && thisCam.transform.position == board.transform.position);
            // "active3" shows the analysis panel at once and hides the concept panel.
            gan.ConCerptOrFenxiOrApplyCtr("active3");
            Assert.True(gan.femxi.activeSelf && !gan.concerpt.activeSelf);
        }
        [Fact]
        public void M11_PlanetRunsTheEllipseFromItsStartPointAndWaitsAtTheStops()
        {
            Reset();
            // indexStartPos 3 makes the point list start from point 3 of the ellipse.
            var ellipse = Make<AssWuLiNew_EarthEllipseGenerate>("Ellipse", e => e.indexStartPos = 3);
            var points = ellipse.pointList;
            Vector3 P(int k) { return new Vector3(-50 * Mathf.Cos(k * 0.2f * Mathf.PI), -30 * Mathf.Sin(k * 0.2f * Mathf.PI), 0); }
            // P(k) lies on an ellipse with half-axes 50 and 30, one point every 0.2π (36 degrees).
            // The list runs from P(3) and ends with P(0), P(1), P(2), so the start index only
            // rotates the order.
            Assert.True(points[0].localPosition == P(3) && points[points.Count - 1].localPosition == P(2) && points[points.Count - 3].localPosition == P(0));

            foreach (var n in new[] { "ShanXing1", "ShanXing2" }) { var g = Go(n); Go("a", g); Go("b", g); }
            var earth = Go("Earth", null, typeof(AudioSource));
            earth.transform.position = points[0].position;
            var ctr = Make<AssWuLiNew_earthCtr>("", c =>
            {
                c.StopOne = 1; c.StopTwo = 2; c.StopThree = c.StopFour = 100; c.WaitTime = 1; c.moveSpeed = 60; c.moveEarthSpeed = 30;
                c.S1 = Go("S1"); c.S2 = Go("S2"); c.S12 = Go("S12"); c.btn = new[] { Go("Resume"), Go("Pause") };
            }, earth);
            // Six frames into the run, child a of the first sector is no longer found by
            // GameObject.Find, which skips inactive objects.
            Host.Step(6);
            // The checks use paths such as ShanXing1/a, so the sector parents and their children
            // must keep these names.
            Assert.Null(GameObject.Find("ShanXing1/a"));
            var waiting = earth.transform.position;
            Assert.Equal(354f, earth.transform.localEulerAngles.z, 2);
            // During the wait at the first stop, 18 frames leave the planet where it was, and
            // child b of the sector is now active.
            Host.Step(18);
            Assert.Equal(waiting, earth.transform.position);
            Assert.NotNull(GameObject.Find("ShanXing1/b"));
            // Twelve frames later it has moved on and index2 has reached 1; within the next 3 it
            // reaches 2 and S1 shows.
            Host.Step(12);
            Assert.True(earth.transform.position != waiting && ctr.index2 == 1);
            Assert.True(Host.RunUntil(() => ctr.index2 == 2, 3) && ctr.S1.activeSelf);

            // The first call pauses: timeScale 0, no movement over five frames, and the resume
            // button shows; the second call restores timeScale 1.
            ctr.GetBuTonUse();
            var paused = earth.transform.position;
            Host.Step(5);
            Assert.True(Time.timeScale == 0 && earth.transform.position == paused && ctr.btn[0].activeSelf);
            ctr.GetBuTonUse();
            Assert.True(Time.timeScale == 1 && ctr.btn[1].activeSelf);
        }

        [Fact]
        public void M12_DifferentiatorCircuitShowsEachModeAndTheMeasuringSteps()
        {
            Reset();
            var cam = Go("MainCam", null, typeof(Camera)).GetComponent<Camera>();
            // The window's scale of 2 is taken as right for a field of view of 35; the scale check
            // below depends on this pairing.
            cam.fieldOfView = 35;
            var win = Go("Window");
            win.transform.localScale = new Vector3(2, 2, 2);
            var ctr = Make<AssWeiFenDianLu_MainCtr>("Ctr", c =>
            {
                c.gameObject.AddComponent<AudioSource>();
                c.mBt_JiFenWeiFen = Btn("JiFenWeiFen"); c.mBt_KaiGuan = Btn("KaiGuan"); c.mbn11 = Get<Text>("11"); c.mbn12 = Get<Text>("12"); c.mbn21 = Get<Text>("21"); c.mbn22 = Get<Text>("22");
                c.myAni = Anim("Scope"); c.myAni2 = Anim("Switch"); c.myText = Get<Text>("Say"); c.one = Go("one"); c.two = Go("two"); c.three = Go("three"); c.four = Go("four");
                c.ZUOBIAO1 = Go("Z1"); c.ZUOBIAO2 = Go("Z2"); c.MainCam = cam; c.SingleWin = win;
            });
            Host.Step();
            // With the field of view unchanged, the first frame leaves the scale alone.
            Assert.True(win.transform.localScale == new Vector3(2, 2, 2));
            cam.fieldOfView = 60;
            Host.Step();
            // The window keeps its on-screen size: scale = 2 · tan(30°) / tan(17.5°), about 3.66,
            // where 30° is half of the new 60 and 0.30543265 rad is 17.5°, half of the old 35.
            Assert.Equal(2 * Mathf.Tan(Mathf.PI / 6) / Mathf.Tan(0.30543265f), win.transform.localScale.x, 4);

            Host.Click(ctr.mBt_JiFenWeiFen.gameObject);
            Assert.True(Playing(ctr.myAni, "fang1") && ctr.two.activeSelf && !ctr.one.activeSelf);
            Assert.Equal("示波器输入是方波信号，输出信号是0,电路是微分电路。", ctr.myText.text);
            Host.Click(ctr.mBt_KaiGuan.gameObject);
            Assert.True(Playing(ctr.myAni2, "guan") && Playing(ctr.myAni, "bihe2") && ctr.ZUOBIAO2.activeSelf && !ctr.ZUOBIAO1.activeSelf);
            Assert.Equal("示波器输入是方波信号，输出是尖脉冲信号,电路是微分电路。", ctr.myText.text);

            // The measuring steps: the panel goes while the step's animation starts half a second later, then comes back.
            Make<AssDianGongDianZi_CameraCtrGai>("MainCameraCtr", c => c.m_MainCamera = Go("OrbitCam", null, typeof(Camera)).GetComponent<Camera>());
            Make<AssDianWeiDeDuoZhiXing_YinDaoCtr>("picHint", y => y.hands = new GameObject[0]);
            var respond = Make<AssWeiFenDianLu_OnClickRespond>("Point", r => { r.CamTwo = Go("CamTwo", null, typeof(Camera)).GetComponent<Camera>(); Set(r, "CloseObj", new[] { Go("Hide") }); Set(r, "OpenObj", new[] { Go("Show") }); r.layerNum = 512; });
            var two = Make<AssWeiFenDianLu_MainCtrTwo>("Two", c =>
            {
                c.gameObject.AddComponent<Animator>(); c.gameObject.AddComponent<AudioSource>();
                c.CloseEvents = Make<AssDianWeiDeDuoZhiXing_OnCloseClick>("Close", o => { o.m_ObjShow = new GameObject[0]; o.m_ObjShowNot = new GameObject[0]; });
                c.hand1 = Go("Hand"); c.myRespond = new[] { respond }; c.camTwo = respond.CamTwo; c.cam = cam; c.MainCtr = ctr.gameObject; c.myText = Get<Text>("Caption", Go("CaptionPanel")); c.MainCam = cam; c.SingleWin = Go("Win2");
            });
            Host.Step();
            // B1 hides the main controller, resets the field of view to 35 and starts the caption,
            // then the step animation follows about half a second later.
            two.B1();
            Assert.True(!ctr.gameObject.activeSelf && cam.fieldOfView == 35 && two.myText.text.StartsWith("将电压表的红表棒"));
            Host.RunSeconds(0.6f);
            Assert.True(ctr.gameObject.activeSelf && Playing(two.GetComponent<Animator>(), "jierudianyabiao"));
            // B2 locks the model (CanUse false) and opens the second camera in the viewport rect
            // (0.6, 0, 1, 0.6) with its caption.
            two.B2();
            Assert.True(!respond.CanUse && respond.CamTwo.gameObject.activeSelf && respond.CamTwo.rect == new Rect(0.6f, 0, 1, 0.6f) && two.myText.text == "在开关断开时，电压表显示读数为5V。");
            Host.Click(respond.gameObject);
            Assert.True(GameObject.Find("Hide") != null);
            // SetInvisble hides the caption panel and unlocks the model, so the next click opens
            // its objects and sets the second camera's mask to layerNum 512.
            two.SetInvisble();
            Assert.True(respond.CanUse && !two.myText.transform.parent.gameObject.activeSelf);
            Host.Click(respond.gameObject);
            Assert.True(GameObject.Find("Hide") == null && GameObject.Find("Show") != null && respond.CamTwo.cullingMask == 512 && GameObject.Find("picHint") == null);
        }

        [Fact]
        public void M13_MoDianSwitchStartsTheMagnetiserAndTheDialSetsTheCurve()
        {
            Reset();
            var main = Go("Main Camera", null, typeof(Camera));
            main.tag = "MainCamera";
            main.transform.position = new Vector3(0, 0, -10);
            Go("kaiguan", null, typeof(BoxCollider));
            var ctr = Make<AssMoDian_AniCtr>("Ctr", c =>
            {
                c.myAni = Anim("ChongCiQi"); c.AniName = "chongci"; c.CamCtr = Go("CamCtr"); c.objs = new[] { Go("o1"), Go("o2") }; c.MainCam = Go("AniCam", null, typeof(Camera)).GetComponent<Camera>();
                c.m_Back = Btn("Back"); c.kaiguan = Go("KaiGuanUI"); c.kaiguan2 = Go("KaiGuan2");
            });
            Host.Step();
            // Show arms the switch: the first switch UI shows, the second hides and isShow is set.
            ctr.Show();
            Assert.True(ctr.isShow && ctr.kaiguan.activeSelf && !ctr.kaiguan2.activeSelf);
            // A click on the switch collider, seen through the MainCamera-tagged camera at z =
            // -10, starts the charger animation two frames later and clears isShow.
            Host.MouseDown(new Vector3(640, 360, 0)); Host.MouseUp(); Host.Step(2);
            Assert.True(Playing(ctr.myAni, "chongci") && !ctr.objs[0].activeSelf && ctr.MainCam.gameObject.activeSelf && !ctr.isShow);
            // Back resets the animation and objects, and the scene must not change to
            // ARScanRestScene.
            Host.Click(ctr.m_Back.gameObject);
            Assert.True(Playing(ctr.myAni, "New State") && ctr.objs[0].activeSelf && !ctr.kaiguan.activeSelf && Host.ActiveScene != "ARScanRestScene");

            // Pressing the dial takes the camera's gestures; dragging at 45 degrees from its corner turns the pointer there.
            var conductor = Go("DaoDian");
            var dial = Make<AssMoDian_CirCleCtr>("xuanzhuan", c =>
            {
                c.zhizhen = Get<Image>("Pointer"); c.mytext = Get<Text>("t1"); c.mytext2 = Get<Text>("t2"); c.myCurve = Get<Image>("Curve"); c.DaoDianGouDao = conductor;
            });
            Host.Step();
            PointerDown(dial.gameObject);
            // A press on the dial takes the camera's gestures away by clearing the static
            // m_CtrlCanDo flag.
            Assert.False(LookObjHelper_MoDian.m_CtrlCanDo);
            // The touch at (1620, 300) lies at 45 degrees from the dial's corner, giving the
            // pointer angle of 315 (-45) degrees checked below.
            Host.SetTouches(new Touch { phase = TouchPhase.Moved, position = new Vector2(1620, 300) });
            Host.Step(2);
            Host.SetTouches();
            // (-π/4 · 2/3 + 1) · 1.05 ≈ (1 - 0.5236) · 1.05 ≈ 0.5002 is the expected fill for a
            // pointer at -45 degrees.
            float curve = (-Mathf.PI / 4 * 2 / 3 + 1) * 1.05f;
            Assert.Equal(315f, dial.zhizhen.rectTransform.localEulerAngles.z, 2);
            Assert.Equal(curve, dial.myCurve.fillAmount, 4);
            // The conductor's x scale follows the fill: 0.08 × (1 - 0.5002) + 0.01 ≈ 0.05.
            Assert.Equal(0.08f * (1 - curve) + 0.01f, conductor.transform.localScale.x, 4);
            PointerUp(dial.gameObject);
            Assert.True(LookObjHelper_MoDian.m_CtrlCanDo);
            // A finger lifted off the dial, over something else, still gives the camera back.
            PointerDown(dial.gameObject);
            // The release is sent with pointerEnter on the conductor, as if the finger left the
            // dial, and the flag must still be set back.
            ExecuteEvents.Execute(dial.gameObject, new PointerEventData(EventSystem.current) { pointerEnter = conductor }, ExecuteEvents.pointerUpHandler);
            Assert.True(LookObjHelper_MoDian.m_CtrlCanDo);

            // Charges fill the grid outside the conductor box; those inside the moving box are hidden; key S widens it.
            Transform At(string n, float x, float y, float z) { var g = Go(n); g.transform.position = new Vector3(x, y, z); return g.transform; }
            var markers = Go("Markers");
            // Forty markers at x = 0 to 39 under one parent; AssMoDian_None is added to each.
            for (int i = 0; i < 40; i++) Go("m" + i, markers, typeof(AssMoDian_None)).transform.localPosition = new Vector3(i, 0, 0);
            var pmove = Go("PMove");
            var sort = Make<AssMoDian_RmSort>("Sort", r =>
            {
                r.parentzhenghao = markers.transform; r.RUP1 = At("RUP1", 0, 0, 0); r.LDP1 = At("LDP1", 4, 4, 3); r.LD = At("LD", 1.5f, 1.5f, 0.5f); r.RU = At("RU", 2.5f, 2.5f, 2.5f);
                r.LDMOVE = At("LDMOVE", 0, 0, 0); r.RUMOVE = At("RUMOVE", 1.5f, 4, 4); r.Dianzifu = Go("Charge"); r.parent = Go("Charges").transform; r.pmove = pmove.transform; r.left1 = Go("Lamp");
            });
            Host.Step();
            var charges = sort.parent.Cast<Transform>().ToList();
            // Sixteen charges are made under the Charges parent, and six of them are hidden at x =
            // 1, inside the 0 to 1.5 x span set by LDMOVE and RUMOVE.
            Assert.Equal(16, charges.Count);
            Assert.Equal(6, charges.Count(c => !c.gameObject.activeSelf && c.position.x == 1));
            Assert.InRange(sort.left1.transform.localPosition.x, 5, 19);
            // One tap of S is expected to widen the moving box by 0.002, from 1 to 1.002.
            Host.Tap(KeyCode.S);
            Assert.Equal(1.002f, pmove.transform.localScale.x, 4);
        }

        [Fact]
        public void M15_WuLiNewWidgets()
        {
            Reset();
            // The dial: upward drags on the left edge add 25 a frame, shown as degrees, wrapping at 100.
            var q = Make<AssWuLiNew_QuXianShow>("QuXian", c => { c.quxian = Get<Image>("Fill").transform; c.dushu = Get<Text>("Deg"); c.handle = Go("Handle").transform; c.MoveDetal = 25; });
            Host.Step();
            // One frame at x = 200 adds MoveDetal 25: 25 of 100 is a quarter turn, shown as 90°
            // with fill 0.25.
            Swipe(0, 1, 1, 200);
            Assert.Equal(("90°", 0.25f), (q.dushu.text, q.quxian.GetComponent<Image>().fillAmount));
            // The same drag at x = 500 is away from the left edge and must change nothing.
            Swipe(0, 1, 1, 500);
            Assert.Equal("90°", q.dushu.text);
            // Three more frames add 75 and reach 100, which wraps to 0°.
            Swipe(0, 1, 3, 200);
            Assert.Equal("0°", q.dushu.text);

            // The side bar opens and closes; a chosen entry is the only one marked.
            var bg = Anim("CeBianLan");
            Sprite no = Sprite.Create(null, default, default), yes = Sprite.Create(null, default, default);
            var side = Make<AssWuLiNew_CeBianLanCtr>("Side", c => { c.m_Open = Btn("Open"); c.m_Close = Btn("CloseSide"); c.m_CeBianLanBG = bg.gameObject; c.btns = new[] { Btn("e0"), Btn("e1"), Btn("e2"), Btn("e3") }; c.NoClick = no; c.OnClick = yes; });
            Host.Step();
            Host.Click(side.m_Open.gameObject);
            Assert.True(Playing(bg, "TheCeBianLanOpen") && !side.m_Open.gameObject.activeSelf && side.m_Close.gameObject.activeSelf);
            Host.Click(side.btns[2].gameObject);
            // Only the chosen entry gets the OnClick sprite; the other three keep NoClick, and the
            // bar closes.
            Assert.Equal(new[] { no, no, yes, no }, side.btns.Select(b => b.GetComponent<Image>().sprite));
            Assert.True(Playing(bg, "TheCeBianLanClose") && side.m_Open.gameObject.activeSelf);

            // A tap on a model opens its detail window; the close button brings the scene back.
            var hidden = Go("Scene");
            var respond = Make<AssWuLiNew_OnClickRespond>("Model", r => { r.SingleWindows = Go("Detail"); Set(r, "CloseObj", new[] { hidden }); Set(r, "OpenObj", new[] { Go("DetailCam") }); Set(r, "CamTwo", Go("Cam2", null, typeof(Camera)).GetComponent<Camera>()); r.layerNum = 256; });
            // The detail window starts hidden so the tap can be seen to open it.
            respond.SingleWindows.SetActive(false);
            var close = Make<AssWuliNew_OnCloseClick>("CloseDetail", c => { c.m_ObjShow = new[] { hidden }; c.m_ObjShowNot = new[] { respond.SingleWindows }; });
            Host.Step();
            // The detail camera is switched off after Start; since Find skips inactive objects,
            // the later Find calls show when the tap turns it on again.
            GameObject.Find("DetailCam").SetActive(false);
            Host.Click(respond.gameObject);
            Assert.True(!hidden.activeSelf && respond.SingleWindows.activeSelf && GameObject.Find("DetailCam") == null);
            // The detail camera comes on within 1.1 s of the tap, not at once.
            Host.RunSeconds(1.1f);
            Assert.NotNull(GameObject.Find("DetailCam"));
            Host.Click(close.gameObject);
            Assert.True(hidden.activeSelf && !respond.SingleWindows.activeSelf);
            // A tap on a model that is switched off leaves the look rig turning.
            var lookRig = Go("LookRig");
            Make<LookObjHelper>("", l => { l.m_LeftRight = lookRig; l.m_Camera = Go("Main Camera", Go("CameraCtr(UPDown)", lookRig), typeof(Camera)); l.m_FuDu = 3; l.m_MaxYuan = 60; }, lookRig);
            // With CanUse false the tap is ignored, and the look rig still turns by the drag times
            // m_FuDu: 1 × 3 = 3 degrees.
            respond.CanUse = false;
            Host.Click(respond.gameObject);
            Swipe(1, 0.5f);
            Assert.Equal(3f, lookRig.transform.eulerAngles.y, 3);

            // Particles scale with the object; the window keeps its size on screen; a button plays its animation.
            var ps = Make<AssNuoDunDingLi_ScaleParticles>("Smoke", c => { c.ScaleSize = 2; Go("Puff", c.gameObject, typeof(ParticleSystem), typeof(ParticleSystemRenderer)); });
            var puff = ps.GetComponentInChildren<ParticleSystem>();
            Host.Step();
            // ScaleSize 2 doubles the defaults of startSize (1) and lengthScale (2), giving 2 and
            // 4. The child starts hidden and shows within 0.3 s.
            Assert.True(puff.startSize == 2 && puff.GetComponent<ParticleSystemRenderer>().lengthScale == 4 && !puff.gameObject.activeSelf);
            Host.RunSeconds(0.3f);
            Assert.True(puff.gameObject.activeSelf);
            // A system on the object itself: after the delay the object and its child both show.
            var ps2 = Make<AssNuoDunDingLi_ScaleParticles>("", c => Go("Puff2", c.gameObject, typeof(ParticleSystem), typeof(ParticleSystemRenderer)), Go("Smoke2", null, typeof(ParticleSystem), typeof(ParticleSystemRenderer)));
            Host.Step();
            Host.RunSeconds(0.3f);
            // When the system is on the object itself, both the object and its child must be
            // active after the delay.
            Assert.True(ps2.gameObject.activeSelf && ps2.transform.GetChild(0).gameObject.activeSelf);
            var cam = Go("MaskCam", null, typeof(Camera)).GetComponent<Camera>();
            cam.fieldOfView = 30;
            var mask = Make<AssWuLiNew_SingMaskCtr>("Mask", c => { c.MainCam = cam; c.SingleWin = Go("Win"); c.FieldOfView = 60; });
            Host.Step();
            // The window keeps its on-screen size between the camera's 30 degrees and the set 60:
            // tan(15°) / tan(30°), about 0.464.
            Assert.Equal(Mathf.Tan(Mathf.PI / 12) / Mathf.Tan(Mathf.PI / 6), mask.SingleWin.transform.localScale.x, 4);
            var btnAni = Make<AssWuliNew_BtnAniTwo>("BtnAni", c => { c.gameObject.AddComponent<Animator>(); c.AniName = "press"; c.myBtn = Btn("Press"); });
            Host.Step();
            Host.Click(btnAni.myBtn.gameObject);
            // UnscaledTime lets the button's animation run even while Time.timeScale is 0.
            Assert.True(Playing(btnAni.GetComponent<Animator>(), "press") && btnAni.GetComponent<Animator>().updateMode == AnimatorUpdateMode.UnscaledTime);

            // The orbit camera turns with a drag and keeps turning a little after the finger stops pushing.
            var orbitCam = Go("OrbitCam", null, typeof(Camera)).GetComponent<Camera>();
            var orbit = Make<AssWuLiNew_CameraCtrGai>("Orbit", c => { c.m_MainCamera = orbitCam; c.target = Go("Target").transform; });
            Host.Step();
            // The drag counts as a mouse drag only while Mouse0 is held.
            Host.KeyDown(KeyCode.Mouse0);
            Swipe(1, 0);
            Host.KeyUp(KeyCode.Mouse0);
            // One frame of drag turns the camera 1.5 about y; the next frame, with no push, it
            // keeps turning to between 1.9 and 2.
            Assert.Equal(1.5f, orbit.rotationYAxis, 4);
            Swipe(0, 0);
            Assert.InRange(orbit.rotationYAxis, 1.9f, 2f);
            // The camera is expected at distance 5 behind its rotation, raised by 2 in y, around
            // the target at the origin.
            Assert.True(orbitCam.transform.position == Quaternion.Euler(orbit.rotationXAxis, orbit.rotationYAxis, 0) * new Vector3(0, 0, -5) + new Vector3(0, 2, 0));

            // The lesson's own look rig turns with a swipe.
            var rig = Go("Rig");
            var look = Make<AssWuLiNew_LookObjHelper>("", l => { l.m_LeftRight = rig; l.m_Camera = Go("RigCam", rig, typeof(Camera)); l.m_FuDu = 3; l.m_MaxUp = 60; l.m_Mixjin = 20; l.m_MaxYuan = 60; }, rig);
            // SetCanDo is static and lets the look rig take gestures; without it the swipe below
            // would not turn the rig.
            AssWuLiNew_LookObjHelper.SetCanDo(true);
            Host.Step();
            Swipe(-1, 0, 2);
            // Two frames of -1 at m_FuDu 3 turn the rig by -6 degrees, which localEulerAngles
            // reports as 354.
            Assert.Equal(354f, rig.transform.localEulerAngles.y, 3);
        }
    }
}
