using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

namespace Game.Tests
{
    // Area L: the university-physics lessons (four-tab base and its lessons, earth on an ellipse, zooms, time
    // dilation, example 10-1, effects, probe) and the animation players.
    public class AreaLTests
    {
        /// <summary>
        /// Creates a named object with the given components and parents it with worldPositionStays
        /// false, so its local position, rotation and scale stay as created under the parent.
        /// </summary>
        static GameObject Child(GameObject parent, string name, params System.Type[] components)
        {
            var go = new GameObject(name, components);
            go.transform.SetParent(parent.transform, false);
            return go;
        }
        /// <summary>
        /// Makes n children named with their index appended, for example "Window0" to "Window2",
        /// and returns them in index order. ToArray forces the lazy Select, so every child exists
        /// before the array is used.
        /// </summary>
        static GameObject[] Objs(GameObject parent, string name, int n) { return Enumerable.Range(0, n).Select(i => Child(parent, name + i)).ToArray(); }
        /// <summary>
        /// Adds an Image with the Button, because the light test reads the button's sprite from
        /// that Image.
        /// </summary>
        static Button Btn(GameObject parent, string name) { return Child(parent, name, typeof(Image), typeof(Button)).GetComponent<Button>(); }
        static Button[] Btns(GameObject parent, string name, int n) { return Enumerable.Range(0, n).Select(i => Btn(parent, name + i)).ToArray(); }
        /// <summary>
        /// Reads the object's own flag rather than activeInHierarchy, so it reports true for a
        /// child that was switched on even while its parent is still inactive.
        /// </summary>
        static bool On(GameObject go) { return go.activeSelf; }
        /// <summary>
        /// Checks only animator layer 0, the one layer every test here asserts on.
        /// </summary>
        static bool Playing(Animator a, string state) { return a.GetCurrentAnimatorStateInfo(0).IsName(state); }

        /// <summary>
        /// Places two moving touches side by side, `apart` pixels from each other, and runs one
        /// frame. A zoom component sees the change in distance from the previous Pinch call, so it
        /// is the order of calls that matters, not a single value.
        /// </summary>
        static void Pinch(float apart)
        {
            // The first touch leaves fingerId at its default of 0, so the two fingers have
            // different ids.
            Host.SetTouches(new Touch { phase = TouchPhase.Moved, position = new Vector2(640 - apart / 2, 360) },
                            new Touch { fingerId = 1, phase = TouchPhase.Moved, position = new Vector2(640 + apart / 2, 360) });
            Host.Step();
            // Clears the touches so that later Step or RunSeconds calls do not keep seeing the
            // same gesture.
            Host.SetTouches();
        }

        // The four-tab base's scene objects, as a lesson's scene holds them (the object stays inactive until started).
        static T FourTabLesson<T>(out GameObject root) where T : WL001Base
        {
            // Kept inactive so that every field below is assigned before the lesson's startup code
            // runs when the caller activates root.
            root = new GameObject("Lesson");
            root.SetActive(false);
            var l = root.AddComponent<T>();
            // Four tab buttons; the tests show tab 1 selecting GaiNian and window 0, and tab 3
            // selecting YingYong and window 2.
            l.m_4Btn = Btns(root, "Tab", 4);
            l.m_Window = Objs(root, "Window", 3);
            l.m_YanShi = Objs(root, "YanShi", 1); l.m_GaiNian = Objs(root, "GaiNian", 1);
            l.m_FenXi = Objs(root, "FenXi", 1); l.m_YingYong = Objs(root, "YingYong", 1);
            l.m_NullShow = Objs(root, "StartView", 1);
            l.m_3DUIParent = Child(root, "3DUI");
            // The back button sits under its own BackBar object, because the test checks that
            // parent's active flag to see whether the back bar is shown.
            l.m_Back = Btn(Child(root, "BackBar"), "Back");
            l.m_BackMain = Child(root, "BackMain");
            l.m_CloseLightBtn = Btn(root, "Light");
            // The sprites have no texture and an empty rect; they only need to be distinct
            // instances, since the tests compare them by reference.
            l.m_Open = Sprite.Create(null, new Rect(), Vector2.zero); l.m_Close = Sprite.Create(null, new Rect(), Vector2.zero);
            l.m_Bg = Objs(root, "Bg", 2);
            // An empty array rather than null, so code that iterates it has nothing to do.
            l.m_ObjCtrlNoAuto = new GameObject[0];
            return l;
        }

        [Fact]
        public void L1_FourTabsAndBackOnTheEngineLessonWithItsOwnStart()
        {
            World.Reset();
            WL001Base.SetState(WL001Base.State.YingYong); // left so by an earlier lesson
            var l = FourTabLesson<ar_xunhuanguocheng_v1_s1_c1_2017_8_31>(out var root);
            l.m_New4Btn = Btns(root, "New", 4);
            // The lesson's back button is the same Button as the base's m_Back, so one click
            // reaches both the lesson's listener and the base's.
            l.m_NewBack = l.m_Back;
            l.m_FaDongJi = Objs(root, "Scene", 2);
            // The animator component goes on the Engine child, and its m_Ani is pointed at that
            // same child's Animator.
            l.m_YanShiAni = Child(root, "Engine", typeof(Animator)).AddComponent<ar_fadongji_animator>();
            l.m_YanShiAni.m_Ani = l.m_YanShiAni.GetComponent<Animator>();
            root.SetActive(true);
            // One frame lets Start run after activation.
            Host.Step();
            // The base's Awake and Start run too: landscape, start state, its buttons wired.
            Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
            Assert.Equal(WL001Base.State.TheEmpty, WL001Base.GetState());
            // The upper scene (index 0) is shown at start and the lower one is hidden.
            Assert.True(On(l.m_FaDongJi[0]) && !On(l.m_FaDongJi[1]));

            Host.Click(l.m_4Btn[1].gameObject);
            Assert.Equal(WL001Base.State.GaiNian, WL001Base.GetState());
            Assert.Equal(new[] { true, false, false }, l.m_Window.Select(On));
            Assert.True(On(l.m_GaiNian[0]) && !On(l.m_YanShi[0]) && !On(l.m_3DUIParent) && !On(l.m_NullShow[0]));
            // Inside a tab the back bar is shown and BackMain is hidden.
            Assert.True(On(l.m_Back.transform.parent.gameObject) && !On(l.m_BackMain));
            Host.Click(l.m_4Btn[3].gameObject);
            Assert.Equal(new[] { false, false, true }, l.m_Window.Select(On));
            Assert.True(On(l.m_YingYong[0]) && !On(l.m_GaiNian[0]));

            // The engine demo: lower scene shown, the engine's animation played from its start.
            Host.Click(l.m_New4Btn[0].gameObject);
            // Half a second of play landing near normalizedTime 0.5 checks that the animation was
            // started from 0 rather than resumed part-way through.
            Host.RunSeconds(0.5f);
            Assert.True(!On(l.m_FaDongJi[0]) && On(l.m_FaDongJi[1]));
            Assert.True(Playing(l.m_YanShiAni.m_Ani, "FaDongJi"));
            Assert.InRange(l.m_YanShiAni.m_Ani.GetCurrentAnimatorStateInfo(0).normalizedTime, 0.45f, 0.55f);

            // Back: the lesson's own listener sees the tab's state and shows the upper scene; the base resets the view.
            Host.Click(l.m_Back.gameObject);
            Assert.Equal(WL001Base.State.TheEmpty, WL001Base.GetState());
            Assert.True(On(l.m_FaDongJi[0]) && !On(l.m_FaDongJi[1]));
            Assert.True(l.m_Window.All(w => !On(w)) && !On(l.m_YingYong[0]) && On(l.m_3DUIParent) && On(l.m_NullShow[0]));

            Host.Click(l.m_CloseLightBtn.gameObject);
            Assert.Same(l.m_Close, l.m_CloseLightBtn.GetComponent<Image>().sprite);
            Assert.True(!On(l.m_Bg[0]) && On(l.m_Bg[1]));

            // Back in the start view leaves the lesson.
            Host.Click(l.m_Back.gameObject);
            World.RunUntilScene("ARScanRestScene");
        }

        [Fact]
        public void L1_EarthLessonDrawsProjectionLinesToTheMovablePlane()
        {
            World.Reset();
            // Set explicitly because the state is static and another test may have left it
            // elsewhere.
            WL001Base.SetState(WL001Base.State.TheEmpty);
            var l = FourTabLesson<ar_particlemove_v1_s1_c1_2017_8_31>(out var root);
            l.m_New4Btn = Btns(root, "New", 4);
            l.m_NewBack = l.m_Back;
            // Eight vertex objects, V0 to V7; index 6 is the one the test expects to follow the
            // plane's drop point.
            l.m_VertexParent = Child(root, "Vertex"); Objs(l.m_VertexParent, "V", 8);
            l.m_LineParent = Child(root, "Lines");
            for (int i = 0; i < 12; i++) Child(l.m_LineParent, "L" + i, typeof(LineRenderer)).SetActive(false);
            l.m_PlaneParent = Child(root, "Plane");
            // Drop is nested two levels under Plane (Plane, Turn, Drop), so its world position
            // depends on both parents.
            l.m_PlaneDrop = Child(Child(l.m_PlaneParent, "Turn"), "Drop");
            l.m_PlaneHigh = Child(root, "High", typeof(Scrollbar)).GetComponent<Scrollbar>();
            l.m_PlaneFar = Child(root, "Far", typeof(Scrollbar)).GetComponent<Scrollbar>();
            l.m_Earth = Child(root, "Earth", typeof(Animator));
            l.m_MainLine = Child(root, "MainLine", typeof(LineRenderer)).GetComponent<LineRenderer>();
            l.m_PlaneMove = Child(root, "PlaneMove", typeof(Animator)).GetComponent<Animator>();
            l.m_Sound_2 = Child(root, "Sound2");
            l.m_Sound_2.SetActive(false);
            root.SetActive(true);
            Host.Step();

            // Tab 0 puts the base in the YanShi state, and New button 0 then starts the earth
            // demo.
            Host.Click(l.m_4Btn[0].gameObject);
            Host.Click(l.m_New4Btn[0].gameObject);
            Host.Step();
            var plane = l.m_PlaneParent.transform.position;
            Assert.Equal(new Vector3(-0.3f, 0.35f, -0.3f), plane);
            var vertex = LineHelper.AssignmentArrayUseOneObj(l.m_VertexParent);
            Assert.Equal(l.m_PlaneDrop.transform.position, vertex[6].transform.position);
            // The main line's second point (index 1) matches vertex 6, so the line ends at the
            // plane.
            Assert.Equal(vertex[6].transform.position, l.m_MainLine.GetPosition(1));
            Assert.True(l.m_LineParent.transform.Cast<Transform>().All(t => t.gameObject.activeSelf));
            Host.RunSeconds(0.6f);
            Assert.True(Playing(l.m_Earth.GetComponent<Animator>(), "YanShi"));

            // The height bar: y = m/4 + 0.1, and the lines follow the plane.
            l.m_PlaneHigh.value = 0.5f;
            Host.Step();
            Assert.Equal(0.225f, l.m_PlaneParent.transform.position.y, 4);
            Assert.Equal(l.m_PlaneDrop.transform.position, vertex[6].transform.position);
            // After six seconds the plane-move animator is disabled and Sound2 is shown.
            Host.RunSeconds(6f);
            Assert.False(l.m_PlaneMove.enabled);
            Assert.True(On(l.m_Sound_2));

            // Back ends the demo (the tab's state is YanShi) before the base resets the view.
            Host.Click(l.m_Back.gameObject);
            Assert.True(l.m_PlaneMove.enabled && !On(l.m_Sound_2));
            Assert.True(Playing(l.m_Earth.GetComponent<Animator>(), "Earth"));
            // Moving the far bar after the demo has ended still moves the plane, to x = -0.15, but
            // vertex 6 no longer follows the drop point.
            l.m_PlaneFar.value = 0.5f;
            Host.Step();
            Assert.Equal(-0.15f, l.m_PlaneParent.transform.position.x, 4);
            Assert.NotEqual(l.m_PlaneDrop.transform.position, vertex[6].transform.position);
        }

        [Fact]
        public void L2_EarthRunsTheEllipseInStagesPausesAndRestarts()
        {
            World.Reset();
            var gen = new GameObject("Ellipse");
            gen.SetActive(false);
            var ellipse = gen.AddComponent<AssWuLiNew_EarthEllipseGenerate>();
            // A 2 by 1 ellipse with 600 nodes; the indexes checked below (221, 280, above 560) lie
            // along these nodes.
            ellipse.a = 2; ellipse.b = 1; ellipse.nodeCount = 600;
            var earthGo = new GameObject("Earth", typeof(AudioSource));
            earthGo.SetActive(false);
            var e = earthGo.AddComponent<apply_earthCtr>();
            // Local helpers that put Image and Text children under the earth object.
            Image Img(string n) { return Child(earthGo, n, typeof(Image)).GetComponent<Image>(); }
            Text Txt(string n) { return Child(earthGo, n, typeof(Text)).GetComponent<Text>(); }
            e.wenzi = Img("wenzi"); e.trail1 = Img("trail1"); e.trail2 = Img("trail2"); e.line1 = Img("line1"); e.line2 = Img("line2");
            // Both guide lines start with an empty fill; the test expects line1 to grow from 0
            // during the stop.
            e.s1 = Txt("s1"); e.s2 = Txt("s2"); e.line1.fillAmount = e.line2.fillAmount = 0;
            e.trailspeed1 = e.trailspeed2 = 0.01f; e.linespeed = 0.05f; e.waittime = 0.5f;
            e.clip1 = Resources.Load<AudioClip>("voice");
            gen.SetActive(true);
            earthGo.SetActive(true);
            Host.Step();
            Host.RunSeconds(1.1f);
            // After just over a second the earth's AudioSource is playing the loaded clip.
            Assert.True(earthGo.GetComponent<AudioSource>().isPlaying);

            // One waypoint a frame up to 220, then a stop while line1 is drawn.
            Assert.True(Host.RunUntil(() => e.index2 == 221, 10));
            Host.Step(5);
            // Five more frames leave the index at 221, so the earth is holding still.
            Assert.Equal(221, e.index2);
            // 0.25 equals five frames times the linespeed of 0.05 per frame.
            Assert.Equal(0.25f, e.line1.fillAmount, 3);
            // After the 0.5 second waittime the earth moves on, line1 is hidden and trail2 starts
            // to fill.
            Host.RunSeconds(0.5f);
            Assert.True(e.index2 > 221 && !e.line1.gameObject.activeSelf && e.trail2.fillAmount > 0);
            Assert.True(Host.RunUntil(() => e.s1.gameObject.activeSelf, 5));
            Assert.Equal(280, e.index2);
            Assert.True(Host.RunUntil(() => e.wenzi.gameObject.activeSelf, 20));
            Assert.True(e.s2.gameObject.activeSelf && e.trail1.fillAmount > 0 && e.index2 > 560);

            // Three frames are allowed to pass before the position is sampled, and ten more frames
            // must not change it.
            e.Pauseani();
            Host.Step(3);
            var at = earthGo.transform.position;
            Host.Step(10);
            Assert.Equal(at, earthGo.transform.position);
            // Restart leaves timeScale at 1, sets the index to 0, hides the labels and puts the
            // earth back at a fixed local start position.
            e.Restart();
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(0, e.index2);
            Assert.False(e.s1.gameObject.activeSelf || e.s2.gameObject.activeSelf || e.wenzi.gameObject.activeSelf);
            Assert.Equal(new Vector3(-2.142f, 0.025f, 0), earthGo.transform.localPosition);
            // Both guide lines are shown empty again, so the next run draws them.
            Assert.True(e.line1.gameObject.activeSelf && e.line2.gameObject.activeSelf && e.line1.fillAmount == 0 && e.line2.fillAmount == 0);
        }

        /// <summary>
        /// Feeds one moving touch plus Mouse X and Mouse Y values for one frame. Only the touches
        /// are cleared afterwards; the axis values stay until the next call sets them.
        /// </summary>
        static void Swipe(float x, float y)
        {
            Host.SetTouches(new Touch { phase = TouchPhase.Moved, position = new Vector2(640, 400) });
            Host.SetAxis("Mouse X", x); Host.SetAxis("Mouse Y", y);
            Host.Step();
            Host.SetTouches();
        }

        // The animation player's objects: a model's animator, play and replay buttons, fill image and scrub bar.
        static Dra_AnimatorCtrl_001 Player(GameObject parent, string state = "Show")
        {
            // Built inactive so the player's fields are filled before it starts. Activating it
            // here only sets its own flag, so under an inactive parent it still waits for that
            // parent.
            var go = Child(parent, "Player");
            go.SetActive(false);
            var c = go.AddComponent<Dra_AnimatorCtrl_001>();
            c.m_ThisTimeAni = Child(go, "Model", typeof(Animator)).GetComponent<Animator>();
            c.m_ThisTimeAniName = state;
            // Three distinct sprites; the tests identify the button's state by which of these
            // instances is on its Image.
            c.m_ThisPlayImg = Sprite.Create(null, new Rect(), Vector2.zero); c.m_ThisPauseImg = Sprite.Create(null, new Rect(), Vector2.zero);
            c.m_ThisReplayImg = Sprite.Create(null, new Rect(), Vector2.zero);
            c.m_ThisProgressImg = Child(go, "Fill", typeof(Image)).GetComponent<Image>();
            c.m_ThisPlayBtn = Btn(go, "Play"); c.m_ThisRePlayBtn = Btn(go, "RePlay");
            // The scrollbar is the scrub bar that Press holds and releases in the tests below.
            c.progress = Child(go, "Progress", typeof(Scrollbar)).GetComponent<Scrollbar>();
            c.bgLine = Child(go, "Line", typeof(Image)).GetComponent<Image>();
            go.SetActive(true);
            return c;
        }
        /// <summary>
        /// Sends a pointer-down or pointer-up event straight to the component's object through
        /// ExecuteEvents with empty event data, without any click or raycast.
        /// </summary>
        static void Press(Component c, bool down)
        {
            var data = new UnityEngine.EventSystems.PointerEventData(null);
            if (down) UnityEngine.EventSystems.ExecuteEvents.Execute(c.gameObject, data, UnityEngine.EventSystems.ExecuteEvents.pointerDownHandler);
            else UnityEngine.EventSystems.ExecuteEvents.Execute(c.gameObject, data, UnityEngine.EventSystems.ExecuteEvents.pointerUpHandler);
        }

        [Fact]
        public void L3_MagnetisationPansAndZoomsThePictureAndResets()
        {
            World.Reset();
            // The root carries the single-finger pan and two-finger zoom components that the
            // lesson drives.
            var root = new GameObject("Lesson", typeof(DraSingleFingerLRUD), typeof(DraTwoFingerZoom));
            root.SetActive(false);
            var m = root.AddComponent<ar_daxuewuli_citiezhidecihua_201894>();
            m.imagePanel = Child(root, "Image", typeof(RectTransform));
            m.imagePanel.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(10, 20, 0);
            m.reshImageBtn = Btn(root, "Reset"); m.backBtn = Child(root, "Back"); m.title = Child(root, "Title");
            m.aniCtrl = Player(root);
            root.SetActive(true);
            Host.Step();
            Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
            var rect = m.imagePanel.GetComponent<RectTransform>();

            // The expected result fits a move of 5 along the larger axis of each swipe: (-1, 0.2)
            // moves x from 10 to 5, and (0, 1) moves y from 20 to 25.
            Swipe(-1, 0.2f); Swipe(0, 1);
            Assert.Equal(new Vector3(5, 25, 0), rect.anchoredPosition3D);
            // Panning hides the back button and the title.
            Assert.False(On(m.backBtn) || On(m.title));
            Pinch(100); // compared with the fingers of an earlier pinch
            float at = rect.localScale.x;
            Pinch(300);
            // Spreading from 100 to 300 adds 0.02 to the scale; squeezing from 300 to 200 removes
            // 0.02. The step is the same whatever the change in distance.
            Assert.Equal(at + 0.02f, rect.localScale.x, 4);
            Pinch(200);
            Assert.Equal(at, rect.localScale.x, 4);
            // Holding the player's scrub bar stops the panning.
            Press(m.aniCtrl.progress, true);
            Swipe(1, 0);
            // x stays at 5 while the scrub bar is held.
            Assert.Equal(5f, rect.anchoredPosition3D.x);
            Press(m.aniCtrl.progress, false);
            Swipe(1, 0);
            // Once the bar is released, the same swipe moves x by 5 to 10.
            Assert.Equal(10f, rect.anchoredPosition3D.x);

            Host.Click(m.reshImageBtn.gameObject);
            Assert.Equal(new Vector3(10, 20, 0), rect.anchoredPosition3D);
            // Reset sets the scale to 0.7 and shows the back button and title again.
            Assert.Equal(0.7f, rect.localScale.x, 4);
            Assert.True(On(m.backBtn) && On(m.title));
        }

        [Fact]
        public void L4_NewtonRingsPinchStaysBetweenItsLimits()
        {
            World.Reset();
            // The camera is tagged MainCamera so the rings component can find it.
            var cam = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" }.GetComponent<Camera>();
            // This component needs no fields, so it is added to an active object directly.
            var z = new GameObject("Rings").AddComponent<ar_niudunhuan_v1_2017_8_15>();
            Host.Step();
            // The field of view starts at 1.3.
            Assert.Equal(1.3f, cam.fieldOfView, 4);
            Pinch(400); // the first move compares with no earlier fingers: a spread, blocked at the closest view
            Pinch(300); Pinch(200);
            Host.Step();
            Assert.Equal(1.36f, cam.fieldOfView, 4);
            // One spread (200 to 300) removes 0.03, giving 1.33.
            Pinch(300);
            Host.Step();
            Assert.Equal(1.33f, cam.fieldOfView, 4);
            // Forty squeezes of 0.03 would reach 1.33 + 1.2 = 2.53, so the expected 2.02 shows the
            // upper limit holding.
            for (int i = 0; i < 40; i++) Pinch(200 - i);
            Host.Step();
            Assert.Equal(2.02f, cam.fieldOfView, 3);
        }

        [Fact]
        public void L5_TimeDilationPlaysTheCarAndGroundFrames()
        {
            World.Reset();
            var root = new GameObject("ZhongMan");
            root.SetActive(false);
            var z = root.AddComponent<ar_wuli_zhongman>();
            // Local helper that makes an Animator child under root.
            Animator A(string n) { return Child(root, n, typeof(Animator)).GetComponent<Animator>(); }
            z.bgani = A("bg"); z.whells = new[] { A("w0"), A("w1") }; z.humans = new[] { A("h0"), A("h1") };
            z.arrow = A("arrow"); z.clock = A("clock"); z.clocks = new[] { A("c0"), A("c1"), A("c2"), A("c3") }; z.car = A("car");
            z.twoBtns = Objs(root, "View", 2); z.resetbtn = Child(root, "Reset");
            root.SetActive(true);
            Host.Step();
            // At start both view buttons are shown, reset is hidden, the car is in carstop and the
            // first clock is hidden.
            Assert.True(z.twoBtns.All(On) && !On(z.resetbtn) && Playing(z.car, "carstop") && !On(z.clocks[0].gameObject));

            z.XiaoCheCanKaoXi();
            Assert.True(Playing(z.car, "carShake") && Playing(z.bgani, "buildstartAni") && Playing(z.arrow, "tanzhistart"));
            Assert.True(!On(z.humans[1].gameObject) && Playing(z.clock, "clockstart") && !z.twoBtns.Any(On) && On(z.resetbtn));
            // Ini is called between the two views so that DiMianCanKaoXi starts from the initial
            // setup.
            z.Ini();
            z.DiMianCanKaoXi();
            Assert.True(Playing(z.car, "carmove") && Playing(z.bgani, "buildstop") && Playing(z.arrow, "tanwanstart"));
            Assert.True(On(z.humans[1].gameObject) && Playing(z.humans[1], "start") && z.clocks.All(c => On(c.gameObject) && Playing(c, "clockstart")));
        }

        [Fact]
        public void L6_Example10_1TogglesViewAndSoundAndDimsWhenOff()
        {
            World.Reset();
            var root = new GameObject("Liti");
            root.SetActive(false);
            var l = root.AddComponent<ar_liti10_1_2018_1_30>();
            l.m_ShowObj = Objs(root, "View", 2); l.m_Sound = Objs(root, "Sound", 2);
            // Each toggle sits under an Image parent; the test reads that parent's alpha to see
            // whether the tab is dimmed.
            l.m_USU0_1 = Child(Child(root, "Tab1", typeof(Image)), "T", typeof(Toggle)).GetComponent<Toggle>();
            l.m_USU0_2 = Child(Child(root, "Tab2", typeof(Image)), "T", typeof(Toggle)).GetComponent<Toggle>();
            root.SetActive(true);
            Host.Step();
            // Setting isOn is asserted on without a Step, so the lesson's response has to take
            // effect at once.
            l.m_USU0_2.isOn = true;
            Assert.True(!On(l.m_ShowObj[0]) && On(l.m_ShowObj[1]) && On(l.m_Sound[1]));
            Assert.Equal(1f, l.m_USU0_2.transform.parent.GetComponent<Image>().color.a);
            // Switching off keeps view 1 shown but stops its sound and dims the tab to alpha 0.3.
            l.m_USU0_2.isOn = false;
            Assert.True(On(l.m_ShowObj[1]) && !On(l.m_Sound[1]));
            Assert.Equal(0.3f, l.m_USU0_2.transform.parent.GetComponent<Image>().color.a, 4);
            l.m_USU0_1.isOn = true;
            Assert.True(On(l.m_ShowObj[0]) && !On(l.m_ShowObj[1]) && On(l.m_Sound[0]));
        }

        [Fact]
        public void L7_DoTriggerShowsParticlesForTwoSecondsAndTheProbeShowsItsCable()
        {
            World.Reset();
            // A trigger collider; ball below starts five units away and is then moved onto it to
            // enter the trigger.
            var fx = new GameObject("Result", typeof(BoxCollider));
            fx.GetComponent<BoxCollider>().isTrigger = true;
            fx.SetActive(false);
            var r = fx.AddComponent<Ar_maikesiwei_ResultShow>();
            r.m_LiZi = Objs(fx, "LiZi", 3);
            foreach (var p in r.m_LiZi) p.SetActive(false);
            fx.SetActive(true);
            // The Rigidbody lets the ball's collider raise trigger events.
            var ball = new GameObject("Do", typeof(BoxCollider), typeof(Rigidbody));
            ball.transform.position = new Vector3(5, 0, 0);
            // One frame with the ball outside, so the next move onto the trigger counts as an
            // entry.
            Host.Step();
            ball.transform.position = Vector3.zero;
            Host.Step();
            // The first entry shows only the first particle object.
            Assert.Equal(new[] { true, false, false }, r.m_LiZi.Select(On));
            ball.transform.position = new Vector3(5, 0, 0);
            // The ball leaves and comes back after 0.3 seconds; the second entry shows the second
            // particle as well.
            Host.RunSeconds(0.3f);
            ball.transform.position = Vector3.zero;
            Host.Step();
            Assert.Equal(new[] { true, true, false }, r.m_LiZi.Select(On));
            // 2.1 seconds after the second entry, both particle objects shown so far are hidden
            // again.
            Host.RunSeconds(2.1f);
            Assert.DoesNotContain(r.m_LiZi, On);

            var point = new GameObject("Point", typeof(Image), typeof(Button));
            point.SetActive(false);
            var probe = point.AddComponent<ar_xianlandianji>();
            probe.xianlan = Child(point, "Cable"); probe.xianlan2 = Child(point, "Cable2");
            probe.qitahongxian = Objs(point, "Red", 3);
            // Three of the four start hidden; Red2 is left active.
            foreach (var g in new[] { probe.xianlan, probe.xianlan2, probe.qitahongxian[0], probe.qitahongxian[1] }) g.SetActive(false);
            int raised = 0;
            // Counts how many times the probe raises ToClick.
            probe.ToClick += () => raised++;
            point.SetActive(true);
            Host.Step();
            // With canClick and isSpacisel at their starting values, a click raises nothing and
            // shows no cable.
            Host.Click(point);
            Assert.True(raised == 0 && !On(probe.xianlan));
            probe.canClick = probe.isSpacisel = true;
            Host.Click(point);
            // With both flags set, a click raises ToClick once and shows Cable2 but not Cable.
            Assert.True(raised == 1 && On(probe.xianlan2) && !On(probe.xianlan));
        }

        [Fact]
        public void L8_PlayersFreezeOnShowReplayOnClickAndPause()
        {
            World.Reset();
            var go = new GameObject("PlayBtn", typeof(Image), typeof(Button), typeof(Animator));
            go.SetActive(false);
            var p = go.AddComponent<PlayAnimator>();
            p.m_Ani = go.GetComponent<Animator>(); p.m_AniName = "Show";
            go.SetActive(true);
            Host.RunSeconds(0.5f);
            // On start the player holds the Show state at its first frame with speed 0.
            Assert.True(Playing(p.m_Ani, "Show") && p.m_Ani.speed == 0);
            Assert.Equal(0f, p.m_Ani.GetCurrentAnimatorStateInfo(0).normalizedTime);
            // A click sets the speed to 1, and half a second later normalizedTime is near 0.5.
            Host.Click(go);
            Host.RunSeconds(0.5f);
            Assert.Equal(1f, p.m_Ani.speed);
            Assert.InRange(p.m_Ani.GetCurrentAnimatorStateInfo(0).normalizedTime, 0.45f, 0.55f);

            // The toggle runs its animators only while on.
            var t = new GameObject("Toggle", typeof(Toggle));
            t.SetActive(false);
            // The toggle controls the same animator that the player above used.
            t.AddComponent<Animator_Ctrl>().showObjs = new[] { p.m_Ani };
            t.SetActive(true);
            Host.Step();
            // After two clicks the toggle has been flipped twice, and the animator ends up
            // disabled.
            Host.Click(t); Host.Click(t);
            Assert.False(p.m_Ani.enabled);

            // The momentum-conservation player: pause the clip, pause the scene, load the next scene.
            var show = new GameObject("Show", typeof(AudioSource), typeof(Animation));
            show.SetActive(false);
            var s = show.AddComponent<show_showCtr>();
            s.trail = Child(show, "Trail", typeof(Image)).GetComponent<Image>();
            s.ball = Child(show, "Ball", typeof(TrailRenderer)).transform;
            // cirtf and shengzimiddle point to the same transform.
            s.cirtf = s.shengzimiddle = Child(show, "Middle").transform;
            s.hand = Child(show, "Hand"); s.speed = 1;
            show.SetActive(true);
            Host.Step();
            // playanim0101 enables the trail image and starts the Animation.
            s.playanim0101();
            Assert.True(s.trail.enabled && show.GetComponent<Animation>().isPlaying);
            // PauseAni switches the named clip's speed between 0 and 1, so two calls restore it.
            s.PauseAni();
            Assert.Equal(0f, show.GetComponent<Animation>()["jiaodongliangshouheng"].speed);
            s.PauseAni();
            Assert.Equal(1f, show.GetComponent<Animation>()["jiaodongliangshouheng"].speed);
            // PauseScene switches Time.timeScale between 0 and 1 in the same way.
            s.PauseScene();
            Assert.Equal(0f, Time.timeScale);
            s.PauseScene();
            Assert.Equal(1f, Time.timeScale);
            // The scene load is checked after two frames.
            s.loadanim0103();
            Host.Step(2);
            Assert.Equal("anim0103", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void L8_AnimationPlayerPausesScrubsAndReplaysWithItsNarration()
        {
            World.Reset();
            // The narration source is a child named "Main (1)" under SoundManager under GameLoop.
            var sound = Child(new GameObject("GameLoop"), "SoundManager");
            var talk = Child(sound, "Main (1)", typeof(AudioSource)).GetComponent<AudioSource>();
            talk.clip = Resources.Load<AudioClip>("talk");
            // Static, so it stays set for later tests.
            WxlManagerCtrl.SoundManager = sound.AddComponent<WxlSoundManager>();
            // A two-second state length makes the numbers below easy to trace: 0.5 seconds of play
            // is 0.5 / 2 = 0.25 of the clip.
            Animator.StateLengths["Demo"] = 2f;
            var c = Player(new GameObject("Canvas"), "Demo");
            var ani = c.m_ThisTimeAni;
            var img = c.m_ThisPlayBtn.GetComponent<Image>();
            Host.Step();
            // The player starts frozen, showing the play sprite.
            Assert.True(ani.speed == 0 && img.sprite == c.m_ThisPlayImg);

            // The narration is started before the first click so that pausing can be seen to stop
            // it.
            WxlManagerCtrl.SoundManager.Play("Main (1)");
            Host.Click(c.m_ThisPlayBtn.gameObject);
            Host.RunSeconds(0.5f);
            Assert.True(ani.speed == 1 && img.sprite == c.m_ThisPauseImg);
            Assert.Equal(0.25f, c.progress.value, 2);
            Host.Click(c.m_ThisPlayBtn.gameObject);
            Host.RunSeconds(0.5f);
            // Pausing sets the speed to 0, shows the play sprite and stops the narration; the fill
            // stays at 0.25 while paused.
            Assert.True(ani.speed == 0 && img.sprite == c.m_ThisPlayImg && !talk.isPlaying);
            Assert.Equal(0.25f, c.m_ThisProgressImg.fillAmount, 2);
            Host.Click(c.m_ThisPlayBtn.gameObject);
            // Resuming restarts both the animation and the narration.
            Assert.True(ani.speed == 1 && talk.isPlaying);

            // Scrubbing: held, the animation and narration stop; released, both play on from the bar's place.
            Press(c.progress, true);
            Assert.True(ani.speed == 0 && !talk.isPlaying);
            c.progress.value = 0.8f;
            Press(c.progress, false);
            // Releasing the bar at 0.8 moves the animation to normalizedTime 0.8 and resumes the
            // narration.
            Assert.Equal(0.8f, ani.GetCurrentAnimatorStateInfo(0).normalizedTime, 3);
            Assert.True(talk.isPlaying);
            // Half a second from 0.8 adds 0.25, which passes the end of the clip.
            Host.RunSeconds(0.5f);
            // At the end: frozen, narration stopped, and the button offers a replay.
            Assert.True(ani.speed == 0 && !talk.isPlaying && img.sprite == c.m_ThisReplayImg);
            // Clicking the replay sprite returns the player to its start: frozen, play sprite
            // shown, bar at 0.
            Host.Click(c.m_ThisPlayBtn.gameObject);
            Host.Step();
            Assert.True(ani.speed == 0 && img.sprite == c.m_ThisPlayImg && c.progress.value == 0);
            Host.Click(c.m_ThisPlayBtn.gameObject);
            Host.RunSeconds(0.5f);
            // RePlay during play sets the animation back to normalizedTime 0.
            Host.Click(c.m_ThisRePlayBtn.gameObject);
            Assert.Equal(0f, ani.GetCurrentAnimatorStateInfo(0).normalizedTime);
        }

        [Fact]
        public void L8_ExperimentManagersTurnTheCameraAndEndPutsItBack()
        {
            World.Reset();
            var loop = new GameObject("GameLoop");
            var finger = Child(loop, "CameraFinger");
            finger.transform.localEulerAngles = new Vector3(20, 30, 0);
            var cam = Child(finger, "Main Camera", typeof(Camera)).GetComponent<Camera>();
            cam.fieldOfView = 40;
            var bg = Child(loop, "BG", typeof(AudioSource)).GetComponent<AudioSource>();
            var talk = Child(loop, "Main (1)", typeof(AudioSource)).GetComponent<AudioSource>();
            // Both sources share one clip, so isPlaying tells them apart only by which was started
            // or stopped.
            bg.clip = talk.clip = Resources.Load<AudioClip>("c");
            // ResetSceneButton is the component passed to Init.
            var mono = loop.AddComponent<ResetSceneButton>();
            // Init starts the BG source.
            Dra_ManagerCtrl_001.Init(mono);
            Assert.True(bg.isPlaying);
            talk.Play();
            // Menu stops the narration and leaves BG playing.
            Dra_ManagerCtrl_001.Menu();
            Assert.True(!talk.isPlaying && bg.isPlaying);

            Host.SetTouches(new Touch { phase = TouchPhase.Moved, position = new Vector2(640, 400) });
            Host.SetAxis("Mouse X", 1); Host.SetAxis("Mouse Y", 0);
            // One touch with Mouse X at 1 turns the finger's yaw from 30 to 32, so one axis unit
            // gives two degrees.
            Dra_ManagerCtrl_001.UpDate();
            Host.SetTouches();
            Assert.Equal(32f, finger.transform.localEulerAngles.y, 3);

            // End puts the yaw back to 30 and stops BG.
            X_PhysicalExperiment.End();
            Assert.Equal(30f, finger.transform.localEulerAngles.y, 3);
            Assert.False(bg.isPlaying);
        }
    }
}
