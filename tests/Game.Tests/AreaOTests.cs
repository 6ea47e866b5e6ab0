/*
 * Xunit tests that drive the lesson components of one teaching area inside a scripted Unity-style
 * host and check what each lesson does to cameras, animators, UI objects and sound. Each test
 * builds its scene in a callback passed to Lesson, which resets the world, starts the scene and
 * advances it one step. Fill then gives every unset serialised reference a fresh child object, so
 * a test only wires the objects it inspects. After that the tests feed input through the host
 * (steps, elapsed seconds, touches, axes, keys, clicks and pointer events) and assert on state.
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
    // Area O: the Ass* electrical and electronics lessons.
    public class AreaOTests
    {
        /// <summary>
        /// Builds a UI object that always carries a RectTransform, followed by any extra component
        /// types; callers must not list RectTransform again, which is why Fill passes an empty list
        /// for Transform fields.
        /// </summary>
        static GameObject Ui(string name, Transform parent = null, params Type[] types)
        {
            var go = new GameObject(name, new[] { typeof(RectTransform) }.Concat(types).ToArray());
            if (parent != null) go.transform.SetParent(parent);
            return go;
        }

        /// <summary>
        /// World.Reset comes first so objects left by an earlier test are not found by name. The
        /// single Step after StartScene lets the scene's first frame run before the test's first
        /// assertion.
        /// </summary>
        static void Lesson(Action build)
        {
            World.Reset();
            Host.RegisterScene("lesson", build);
            Host.StartScene("lesson");
            Host.Step();
        }

        // The scene's references that a test does not look at: a fresh object for each unset public field.
        static T Fill<T>(T c) where T : Component
        {
            // Both public and private instance fields are scanned, because private fields marked
            // with SerializeField are scene references too.
            foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
            {
                // The && binds tighter than ||: a field is skipped when it is private without
                // SerializeField, or when it already holds a live object, so anything the build
                // callback set before Fill is kept.
                if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null || f.GetValue(c) is UnityEngine.Object o && o != null) continue;
                // Serialised arrays are empty, never null.
                if (f.FieldType.IsArray && f.GetValue(c) == null) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                // A GameObject field gets a child object named after the field, parented under the
                // component so it goes away with it.
                if (f.FieldType == typeof(GameObject)) f.SetValue(c, Ui(f.Name, c.transform));
                else if (typeof(Component).IsAssignableFrom(f.FieldType))
                {
                    // For Transform and RectTransform no extra component is added: the
                    // RectTransform that Ui always creates satisfies both types through
                    // GetComponent.
                    var go = Ui(f.Name, c.transform, f.FieldType == typeof(RectTransform) || f.FieldType == typeof(Transform) ? new Type[0] : new[] { f.FieldType });
                    f.SetValue(c, go.GetComponent(f.FieldType));
                }
            }
            // The same component is returned, so Fill can wrap AddComponent in one expression.
            return c;
        }

        /// <summary>
        /// Press and enter both point at the target, so handlers that read either field see the
        /// same object.
        /// </summary>
        static PointerEventData Pointer(GameObject go) { return new PointerEventData(EventSystem.current) { pointerEnter = go, pointerPress = go }; }
        /// <summary>
        /// ExecuteHierarchy walks up from the object to the first parent that handles the event, so
        /// a press on a child still reaches a handler on its parent.
        /// </summary>
        static void Down(GameObject go) { ExecuteEvents.ExecuteHierarchy(go, Pointer(go), ExecuteEvents.pointerDownHandler); }
        static void Up(GameObject go) { ExecuteEvents.ExecuteHierarchy(go, Pointer(go), ExecuteEvents.pointerUpHandler); }
        /// <summary>
        /// Finger ids matter in the pinch tests: the second finger is given id 1 so the two touches
        /// are told apart.
        /// </summary>
        static Touch Finger(float x, float y, TouchPhase phase = TouchPhase.Moved, int id = 0) { return new Touch { position = new Vector2(x, y), phase = phase, fingerId = id }; }
        /// <summary>
        /// These colours are compared exactly against the circuit labels' Text colours.
        /// </summary>
        static readonly Color Orange = new Color(1f, 0.51f, 0.03f), White = new Color(1, 1, 1);

        // The lessons' camera rig: yaw object, pitch child "CameraCtr(UPDown)" and its "Main Camera".
        static Camera Rig()
        {
            // The root is its own yaw object (m_LeftRight); the test later finds it by the name
            // "Rig" to read its Euler angles.
            var rig = new GameObject("Rig").AddComponent<LookObjHelper_DianGong>();
            rig.m_LeftRight = rig.gameObject;
            rig.m_UpDown = new GameObject("CameraCtr(UPDown)");
            rig.m_UpDown.transform.SetParent(rig.transform);
            rig.m_Camera = new GameObject("Main Camera", typeof(Camera));
            rig.m_Camera.transform.SetParent(rig.m_UpDown.transform);
            return rig.m_Camera.GetComponent<Camera>();
        }

        [Fact]
        public void MotorIntroHomesTheCameraPartsNarrateAndTheRotorTurns()
        {
            AssDianDongDianZi_New_FiveCtr c = null;
            AssDianDongDianZi_New_ThreeCtr three = null;
            Camera cam = null;
            Lesson(() =>
            {
                // The rig is built before the lesson component, so the component finds its camera
                // already in place.
                cam = Rig();
                c = Fill(Ui("Five").AddComponent<AssDianDongDianZi_New_FiveCtr>());
                c.threeGS = Enumerable.Range(0, 4).Select(i => Ui("Part" + i)).ToArray();
                // The same three clips are shared with the rotor controller, so a test can check
                // which clip index each one plays.
                c.clips = new[] { "one", "two", "three" }.Select(Resources.Load<AudioClip>).ToArray();
                // These values are read back after 2.1 s: time 2 is the homing delay, guiweiX 10
                // and guiweiY 30 become the rig's x and y angles, and guiweiF 40 becomes the field
                // of view.
                c.time = 2; c.guiweiY = 30; c.guiweiX = 10; c.guiweiF = 40;
                three = Fill(Ui("Three", null, typeof(Animator)).AddComponent<AssDianDongDianZi_New_ThreeCtr>());
                three.time = 5; three.rotateSpeed = 0.2f;
                three.clips = c.clips;
            });
            Assert.True(c.mainCtr.GetCurrentAnimatorStateInfo(0).IsName("startAni"));
            Assert.True(three.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("startAni"));
            // 2.1 s is just past the 2 s homing time.
            Host.RunSeconds(2.1f);
            Assert.True(c.MainCam.activeSelf && !c.MoveCam.activeSelf);
            Assert.Equal(40, cam.fieldOfView);
            Assert.True(Vector3.Distance(new Vector3(10, 30, 0), GameObject.Find("Rig").transform.eulerAngles) < 1e-3f);

            // Two switches to the second part: animator state "mytwo", clip index 1 playing, the
            // close button shown, and the field of view narrowed to 10.
            c.Two();
            Host.Step();
            Assert.True(c.Main.GetCurrentAnimatorStateInfo(0).IsName("mytwo"));
            Assert.True(c.mySouce.isPlaying && c.mySouce.clip == c.clips[1]);
            Assert.True(!c.startObj.activeSelf && c.CloseObj.activeSelf);
            Assert.Equal(10, cam.fieldOfView);
            // UIthree shows only the first and last of the four parts, read here as the pattern
            // "1001".
            c.UIthree();
            Assert.Equal("1001", string.Concat(c.threeGS.Select(o => o.activeSelf ? "1" : "0")));
            // Close returns the field of view to guiweiF and hides the parts again.
            c.Close();
            Host.Step();
            Assert.Equal(40, cam.fieldOfView);
            Assert.True(c.startObj.activeSelf && !c.threeGS[0].activeSelf);

            // The speed is clamped to 1..5: 0.2 turns for 1 + 5/1 = 6 s.
            three.Two();
            Assert.True(three.mySouce.clip == c.clips[1]);
            // 5.8 s is still inside the 6 s turn, so the iTween is still attached; 0.4 s more (6.2
            // s) is past it, and the tween is gone and the casing hidden.
            Host.RunSeconds(5.8f);
            Assert.NotNull(three.DingZi.GetComponent<iTween>());
            Host.RunSeconds(0.4f);
            Assert.Null(three.DingZi.GetComponent<iTween>());
            Assert.False(three.WaiKe.activeSelf);

            // BackMenu leaves the lesson and the host runs until the scan scene loads.
            c.BackMenu();
            World.RunUntilScene("ARScanInitScene");
        }

        [Fact]
        public void WaveViewOpensOnTheScopeAndSlidersScaleAmplitudeAndSpeed()
        {
            AssDianDongDianZi_New_FourCtr c = null;
            Lesson(() =>
            {
                // The tag makes this camera the one returned by Camera.main.
                Rig().gameObject.tag = "MainCamera";
                c = Fill(Ui("Four").AddComponent<AssDianDongDianZi_New_FourCtr>());
                c.objShow = new[] { Ui("Wave") };
                c.objShow[0].SetActive(false);
                // A collider named "shiboqi" in front of the camera is the object the tap has to
                // hit to open the wave view.
                var scope = new GameObject("shiboqi", typeof(BoxCollider));
                scope.transform.position = new Vector3(0, 0, 5);
            });
            // The touch is cleared after one step, so the Began phase is seen only once.
            Host.SetTouches(Finger(640, 360, TouchPhase.Began));
            Host.Step();
            Host.SetTouches();
            Assert.True(c.objShow[0].activeSelf && !c.Title.activeSelf);
            Assert.True(c.QuXianAni.GetCurrentAnimatorStateInfo(0).IsName("Start"));
            // Amplitude 0.6 is expected to give a y scale of 1.3, and frequency 0.5 an animator
            // speed of 1.6.
            c.FuZhi.value = 0.6f;
            c.PinLv.value = 0.5f;
            Assert.Equal(new Vector3(1, 1.3f, 1), c.SanJiaoBo.rectTransform.localScale);
            Assert.Equal(1.6f, c.QuXianAni.speed, 4);
            // Close reverses the opening: the wave view is hidden and the title comes back.
            c.Close();
            Assert.True(!c.objShow[0].activeSelf && c.Title.activeSelf);
        }

        [Fact]
        public void MotorPlayButtonPausesResumesAndRestartsTheFinishedClip()
        {
            AssDianDongDianZi_New_OneGaiCtr c = null;
            Lesson(() => { c = Fill(Ui("Canvas").AddComponent<AssDianDongDianZi_New_OneGaiCtr>()); c.On = Sprite.Create(null, default, default); c.Stop = Sprite.Create(null, default, default); });
            // Under this host 0.5 s gives normalizedTime 0.5, so the clip lasts 1 s.
            c.MainAni.Play("start");
            Host.RunSeconds(0.5f);
            // The first press pauses: the sprite switches to Stop, and normalizedTime stays at 0.5
            // through the next second.
            c.PlayBtn();
            Assert.Same(c.Stop, c.mbt.sprite);
            Host.RunSeconds(1);
            Assert.Equal(0.5f, c.MainAni.GetCurrentAnimatorStateInfo(0).normalizedTime, 2);
            // The second press resumes the clip with the On sprite; 0.6 s later normalizedTime is
            // past 1.
            c.PlayBtn();
            Assert.Same(c.On, c.mbt.sprite);
            Host.RunSeconds(0.6f);
            // Two more presses are made once the clip has passed its end.
            c.PlayBtn();
            c.PlayBtn();
            // Past 95 % the clip starts over, showing the play sprite again.
            Assert.Same(c.On, c.mbt.sprite);
            Assert.Equal(0f, c.MainAni.GetCurrentAnimatorStateInfo(0).normalizedTime, 2);
        }

        [Fact]
        public void CoilLessonDialTurnsTheNeedleAndTheMeterWindowsOpen()
        {
            AssDianGongDianZi_CtrMove c = null;
            AssDianGongDianZi_MyDrag drag = null;
            Lesson(() =>
            {
                // The canvas gets an AudioSource before the component is added, so the controller
                // finds one on its own object.
                c = Fill(Ui("Canvas", null, typeof(AudioSource)).AddComponent<AssDianGongDianZi_CtrMove>());
                c.CurveWindows.AddComponent<Animator>();
                c.XianQuanWindows.AddComponent<Animator>();
                // The coil window, hand hint and second camera start hidden so the test can watch
                // them open.
                c.XianQuanWindows.SetActive(false);
                c.handAni.SetActive(false);
                c.MyCamTwo.gameObject.SetActive(false);
                // Each clickable part carries the enum value that tells the controller which part
                // was hit.
                foreach (var part in new[] { ClickObj.DianYuan, ClickObj.XianQuan })
                    Ui(part.ToString()).AddComponent<AssDianGongDianZi_WhenClickObj>().myClick = part;
                drag = Ui("Drag", c.transform).AddComponent<AssDianGongDianZi_MyDrag>();
                drag.Obj = drag.GetComponent<RectTransform>();
                drag.canvas = c.GetComponent<RectTransform>();
            });
            // 49.1 is the main camera's starting field of view.
            Assert.Equal(49.1f, c.m_MainCamera.fieldOfView);
            Assert.False(c.xuanzhuan.gameObject.activeSelf);
            var source = GameObject.Find("DianYuan");
            // The first click on the source shows only the hand hint; the dial appears on the
            // second click.
            Host.Click(source);
            Assert.True(c.handAni.activeSelf && !c.xuanzhuan.gameObject.activeSelf);
            Host.Click(source);
            Assert.True(c.xuanzhuan.gameObject.activeSelf);

            // Turning the dial 45° from the corner (1920, 0): needle (45 - 90) - JiaoZhun 2, curve 1 - 45/90.
            Down(c.xuanzhuan.gameObject);
            Assert.True(c.CurveWindows.activeSelf);
            // The mouse key plus a touch at (1620, 300) supply the drag position; the offset from
            // (1920, 0) is (−300, 300), which is 45°.
            Host.KeyDown(KeyCode.Mouse0);
            Host.SetTouches(Finger(1620, 300));
            // The angle −45 − 2 = −47 reads back as 313 in localEulerAngles, and 0.2 + 0.5·1.33 =
            // 0.865, times 150, gives 129.75.
            Host.Step(2);
            Assert.Equal(313f, c.zhizhen.rectTransform.localEulerAngles.z, 3);
            Assert.Equal(0.5f, c.Curve.fillAmount, 4);
            // The meter reads the curve: 0.2 + (1 - 0.5)·1.33, times 150.
            Assert.Equal(129.75f, c.DianYaZhiZhen.transform.localEulerAngles.z, 3);
            Up(c.xuanzhuan.gameObject);
            Host.KeyUp(KeyCode.Mouse0);
            Host.SetTouches();
            // Released over another object, the dial lets go too: a one-finger drag orbits the camera again.
            Down(c.xuanzhuan.gameObject);
            // The release is sent with the source under the pointer, not the dial.
            c.OnPointerUp(Pointer(source));
            var yaw = c.m_MainCamera.transform.eulerAngles.y;
            Host.KeyDown(KeyCode.Mouse0);
            Host.SetTouches(Finger(600, 300));
            // One step with Mouse X at 1 must change the yaw, which shows that the dial no longer
            // holds the drag.
            Host.SetAxis("Mouse X", 1);
            Host.Step();
            Host.KeyUp(KeyCode.Mouse0);
            Host.SetTouches();
            Assert.NotEqual(yaw, c.m_MainCamera.transform.eulerAngles.y);

            // The coil window opens at once, but the second camera only turns on after a delay (on
            // by 0.6 s).
            Host.Click(GameObject.Find("XianQuan"));
            Assert.True(c.XianQuanWindows.activeSelf && !c.MyCamTwo.gameObject.activeSelf);
            Host.RunSeconds(0.6f);
            Assert.True(c.MyCamTwo.gameObject.activeSelf);
            Assert.Equal(40f, c.MyCamTwo.fieldOfView);
            // Two fingers 100 px apart move to 300 px apart over two steps; the expected field of
            // view is 45 − 0.06 − 5 = 39.94.
            Host.SetTouches(Finger(500, 300), Finger(600, 300, TouchPhase.Moved, 1));
            Host.Step();
            Host.SetTouches(Finger(400, 300), Finger(700, 300, TouchPhase.Moved, 1));
            Host.Step();
            Host.SetTouches();
            Assert.Equal(45 - 2 * 0.03f - 5, c.MyCamTwo.fieldOfView, 4);
            // Closing hides the second camera at once; the window itself is still shown and is off
            // by 1.1 s.
            c.CloseXianQuanWindows();
            Assert.False(c.MyCamTwo.gameObject.activeSelf);
            Host.RunSeconds(1.1f);
            Assert.False(c.XianQuanWindows.activeSelf);

            // A panel dragged past its bounds snaps back into x -300..300, y -60..60.
            var data = new PointerEventData(EventSystem.current) { position = new Vector2(10, 10) };
            // Dragging from (10, 10) to (510, 210) moves the panel by the pointer's delta, (500,
            // 200), from its start at the origin.
            drag.OnPointerDown(data);
            data.position = new Vector2(510, 210);
            drag.OnDrag(data);
            Assert.Equal(new Vector2(500, 200), drag.Obj.anchoredPosition);
            // On release x is clamped from 500 to 300 and y from 200 to 60.
            drag.OnEndDrag(data);
            Assert.Equal(new Vector2(300, 60), drag.Obj.anchoredPosition);
        }

        [Fact]
        public void OrbitCameraCirclesTheTargetClampsPitchAndRestoresItsPose()
        {
            AssDianGongDianZi_CameraCtrGai c = null;
            AssDianGongDianZi_AddCompomentReset r = null;
            Lesson(() =>
            {
                c = Fill(new GameObject("MainCameraCtr").AddComponent<AssDianGongDianZi_CameraCtrGai>());
                // The target sits at (1, 0, 0); with xMoveBond 0.2 and a vertical offset the orbit
                // centre is (1.2, 2, 0), five units in front of the camera.
                c.target.position = new Vector3(1, 0, 0);
                // rotationYAxisRetset 30 sets the starting yaw and size 40 the starting field of
                // view; normalSize 50 is what Reset restores.
                c.xMoveBond = 0.2f; c.size = 40; c.normalSize = 50; c.rotationYAxisRetset = 30; c.CanResetDis = true;
                r = Ui("ResetBtn").AddComponent<AssDianGongDianZi_AddCompomentReset>();
                r.Obj = c.m_MainCamera.gameObject; r.Mcam = c.m_MainCamera; r.isClick = r.isCanField = true;
            });
            var cam = c.m_MainCamera.transform;
            var start = cam.position;
            // A camera on the orbit sits five units back along its own forward axis from the orbit
            // centre, whatever its rotation.
            bool OnOrbit() => Vector3.Distance(cam.position, cam.rotation * new Vector3(0, 0, -5) + new Vector3(1.2f, 2, 0)) < 1e-4f;
            Assert.True(OnOrbit());
            Assert.Equal(30f, cam.eulerAngles.y, 3);
            Assert.Equal(40f, c.m_MainCamera.fieldOfView);

            Host.KeyDown(KeyCode.Mouse0);
            Host.SetTouches(Finger(600, 300));
            // Ten frames of Mouse Y 5 pitch far past the limit, which stops at −20 (read back as
            // 340); Mouse X 1 pushes the yaw past 35.
            for (int i = 0; i < 10; i++) { Host.SetAxis("Mouse X", 1); Host.SetAxis("Mouse Y", 5); Host.Step(); }
            Host.KeyUp(KeyCode.Mouse0);
            Host.SetTouches();
            Assert.True(OnOrbit());
            Assert.True(cam.eulerAngles.y > 35);
            Assert.Equal(340f, cam.eulerAngles.x, 3);
            // xMoveBond 0.2 also becomes the camera viewport's x offset.
            Assert.Equal(new Rect(0.2f, 0, 1, 1), c.m_MainCamera.rect);

            // Switched off and on, the rig keeps the pose it had.
            float yaw = c.rotationYAxis;
            c.gameObject.SetActive(false);
            c.gameObject.SetActive(true);
            Assert.Equal((-20f, yaw), (c.rotationXAxis, c.rotationYAxis));
            // The reset button puts the camera back where it started and sets its field of view to
            // 60.
            Host.Click(r.gameObject);
            Assert.Equal(start, cam.position);
            Assert.Equal(60f, c.m_MainCamera.fieldOfView);
            // Reset applies normalSize 50 after one step.
            c.Reset();
            Host.Step();
            Assert.Equal(50f, c.m_MainCamera.fieldOfView);
        }

        [Fact]
        public void StandAloneCameraPinchZoomsAroundItsNormalFieldOfView()
        {
            AssDianGongDianZi_CameraCtr c = null;
            Lesson(() => c = Fill(new GameObject("CameraCtr").AddComponent<AssDianGongDianZi_CameraCtr>()));
            // The camera starts at 60, the field of view that the zoom stays near.
            Assert.Equal(60f, c.m_MainCamera.fieldOfView);
            // The first pinch frame compares with no earlier fingers (a spread); then the fingers close twice.
            foreach (var apart in new[] { 200, 100, 50 })
            {
                // The finger spacings are 200, then 100, then 50 px, centred on x = 600.
                Host.SetTouches(Finger(600 - apart / 2, 300), Finger(600 + apart / 2, 300, TouchPhase.Moved, 1));
                Host.Step();
            }
            Assert.Equal(60.03f, c.m_MainCamera.fieldOfView, 4);
            // Over 400 frames the fingers spread 2 px further apart each frame, and the zoom has
            // to settle between 54.97 and 55.
            for (int i = 0; i < 400; i++)
            {
                Host.SetTouches(Finger(500 - i, 300), Finger(700 + i, 300, TouchPhase.Moved, 1));
                Host.Step();
            }
            Host.SetTouches();
            Assert.InRange(c.m_MainCamera.fieldOfView, 54.97f, 55f);
        }

        [Fact]
        public void ElectronsRunThroughTheirPointsAndButtonsCloseTheCircuit()
        {
            AssDianGongDianZi_DianLuCtr ctr = null;
            GameObject Node(string name, Vector3 at, float speed)
            {
                // Each node is a waypoint generator with one child electron that has a collider
                // and a rigidbody, so triggers can detect it.
                var node = new GameObject(name).AddComponent<AssDianGongDianZi_wayPointsGenerate>();
                node.transform.position = at;
                var e = new GameObject("e", typeof(SphereCollider), typeof(Rigidbody)).AddComponent<AssDianGongDianZi_DoMovement>();
                e.transform.SetParent(node.transform, false);
                e.myEG = node; e.moveSpeed = speed;
                return node.gameObject;
            }
            Lesson(() =>
            {
                // Only "Fast" moves; the others have speed 0, so only their lamp contact matters.
                Node("Fast", Vector3.zero, 300);
                Node("InLamp", new Vector3(10, 0, 0), 0);
                Node("Later", new Vector3(20, 0, 0), 0);
                // A trigger named N1 on top of "InLamp" is the lamp the electron starts inside.
                var lamp = new GameObject("N1").AddComponent<BoxCollider>();
                lamp.isTrigger = true;
                lamp.transform.position = new Vector3(10, 0, 0);
                ctr = Fill(Ui("Canvas").AddComponent<AssDianGongDianZi_DianLuCtr>());
                ctr.HuiLu = Enumerable.Range(0, 4).Select(i => new GameObject("HuiLu" + i).transform).ToArray();
                ctr.yindao5.SetActive(false);
                ctr.DiDi.clip = Resources.Load<AudioClip>("didi");
                // SB1 is the normally closed switch (isChangKai false); SB2 to SB4 are normally
                // open.
                var choice = new[] { DianluChoice.HuiluThree, DianluChoice.HuiluOneShang, DianluChoice.HuiluOneShang, DianluChoice.HuiluTwo };
                for (int i = 0; i < 4; i++)
                {
                    var sb = new GameObject("SB" + (i + 1), typeof(Animator)).AddComponent<AssDianGongDianZi_WhenClick>();
                    sb.myChoice = choice[i];
                    sb.isChangKai = i > 0;
                }
            });
            var fast = GameObject.Find("Fast").GetComponent<AssDianGongDianZi_wayPointsGenerate>();
            // The generator makes ten points, each within one unit of its node in x and z.
            Assert.Equal(10, fast.pointList.Count);
            Assert.All(fast.pointList, t => Assert.True(Mathf.Abs(t.localPosition.x) <= 1 && Mathf.Abs(t.localPosition.z) <= 1));
            // At speed 300 the electron reaches one point per step, so three steps leave it at
            // point 3.
            Host.Step(3);
            var e = fast.GetComponentInChildren<AssDianGongDianZi_DoMovement>();
            Assert.Equal(3, e.index);
            Assert.Equal(fast.pointList[3].position, e.transform.position);
            // Born inside a lamp the electron goes with its node; a lamp reached later leaves it alone.
            Assert.Null(GameObject.Find("InLamp"));
            Host.RunSeconds(0.3f);
            // After 0.3 s the lamp is moved onto "Later", which must survive.
            GameObject.Find("N1").transform.position = new Vector3(20, 0, 0);
            Host.Step(3);
            Assert.NotNull(GameObject.Find("Later"));

            GameObject SB(int i) => GameObject.Find("SB" + i);
            Assert.False(ctr.DianZi.activeSelf);
            // Pressing SB2 selects circuit 0 and records its open state in both dictionaries, but
            // the electrons stay hidden until a second switch closes.
            Host.Click(SB(2));
            Assert.True(ctr.Sb2Click);
            Assert.Equal(ctr.HuiLu[0], ctr.DianZi.transform.parent);
            Assert.Equal("SB2OPEN", ctr.DianLuOneShang["SB2"]);
            Assert.Equal("CLOSE", ctr.myDic["SB2"]);
            Assert.False(ctr.DianZi.activeSelf);
            // After about a second the fifth guide is shown.
            Host.RunSeconds(1.1f);
            Assert.True(ctr.yindao5.activeSelf);
            // SB3 closes the second switch of that circuit: the electrons show and the guide index
            // moves to 2.
            Host.Click(SB(3));
            Assert.True(ctr.DianZi.activeSelf);
            Assert.Equal(2, ctr.indexyinDao);
            // The normally closed SB1 opens its circuit; pressed again it beeps.
            Host.Click(SB(1));
            Assert.Equal(ctr.HuiLu[3], ctr.DianZi.transform.parent);
            Assert.False(ctr.DianZi.activeSelf);
            Assert.False(ctr.DiDi.isPlaying);
            Host.Click(SB(1));
            Assert.True(ctr.DiDi.isPlaying);
        }

        [Fact]
        public void PhasorLabelsFollowTheSlidersAndThePlayRunStopsAfterThePhase()
        {
            AssDianGongDianZi_XuanZhuanYouXianCtr c = null;
            Lesson(() => c = Fill(Ui("Canvas").AddComponent<AssDianGongDianZi_XuanZhuanYouXianCtr>()));
            // Phase 0.25 of a turn is expected to read 90° (0.25 · 360), and amplitude 0.5 to read
            // 1.25.
            c.mSlider_phase.value = 0.25f;
            c.mSlider_amplitude.value = 0.5f;
            Host.Step();
            Assert.Equal("90°", c.dushuResult.text);
            Assert.Equal("1.25", c.fuzhiDushu.text);
            Assert.Equal(0.25f, c.ratioDegree.fillAmount);

            Host.Click(c.PlayBtn.gameObject);
            Assert.True(c.AniCtr.GetCurrentAnimatorStateInfo(0).IsName("PlayAni"));
            Assert.False(c.Coverbtn.gameObject.activeSelf);
            // The bar shows normalizedTime·1.3 − phase; the run ends once normalizedTime·2.6 passes phase + 1.
            Host.RunSeconds(0.3f);
            float t = c.AniCtr.GetCurrentAnimatorStateInfo(0).normalizedTime;
            Assert.Equal(t * 1.3f - 0.25f, c.progressImg.fillAmount, 1);
            // At 0.45 s, 0.45·2.6 = 1.17 is below 1.25, so the run goes on; at 0.55 s, 1.43 is
            // past it, and the run stops.
            Host.RunSeconds(0.15f);
            Assert.Equal(1f, c.AniCtr.speed);
            Host.RunSeconds(0.1f);
            Assert.Equal(0f, c.AniCtr.speed);
            Assert.True(c.Coverbtn.gameObject.activeSelf);
            Assert.Equal(0f, c.progressImg.fillAmount);

            // Pressing play again restarts the clip from 0 at full speed.
            Host.Click(c.PlayBtn.gameObject);
            Assert.Equal((1f, 0f), (c.AniCtr.speed, c.AniCtr.GetCurrentAnimatorStateInfo(0).normalizedTime));
            // Changing the phase drops the animator back to "New State".
            c.mSlider_phase.value = 0.5f;
            Assert.True(c.AniCtr.GetCurrentAnimatorStateInfo(0).IsName("New State"));
        }

        [Fact]
        public void PotentialReadingsAlternateAndTheWindowKeepsItsSize()
        {
            AssDianWeiDeDuoZhiXing_MainCtr c = null;
            AssDianGongDianZi_OnClickRespond part = null;
            Lesson(() =>
            {
                var rig = Fill(new GameObject("MainCameraCtr").AddComponent<AssDianGongDianZi_CameraCtrGai>());
                var hint = new GameObject("picHint").AddComponent<AssDianWeiDeDuoZhiXing_YinDaoCtr>();
                hint.hands = new[] { new GameObject("h1"), new GameObject("h2") };
                c = Fill(Ui("Canvas", null, typeof(AudioSource), typeof(Animator)).AddComponent<AssDianWeiDeDuoZhiXing_MainCtr>());
                // The text is placed under its own background so that hiding the background can be
                // checked later.
                c.myText.transform.SetParent(Ui("TextBG").transform);
                c.CloseEvents.m_ObjShow = new GameObject[0];
                c.CloseEvents.m_ObjShowNot = new[] { Ui("Detail") };
                part = Ui("Part").AddComponent<AssDianGongDianZi_OnClickRespond>();
                // layerNum 512 is the culling mask the second camera gets when the part is tapped.
                part.myCam = rig; part.CamTwo = c.camTwo; part.layerNum = 512;
                // Fill runs after the fields above are set, so it only fills the rest.
                Fill(part);
                c.myRespond = new[] { part };
                // With 60° the window scale is tan 30° / tan 15° = 0.5774 / 0.2679 ≈ 2.1547; at
                // 30° it falls to 1.
                c.MainCam.fieldOfView = 60;
            });
            var hands = GameObject.Find("picHint").GetComponent<AssDianWeiDeDuoZhiXing_YinDaoCtr>().hands;
            Assert.True(hands[0].activeSelf && !hands[1].activeSelf);
            // scale = tan(60°/2) / tan(15°)
            Assert.Equal(2.1547f, c.SingleWin.transform.localScale.x, 3);

            // The first press shows the switch-open reading, swaps the two labels, points the
            // second camera at mask 256 in its upper-right viewport and hides the detail object.
            Host.Click(c.mBtn_KaiGuan.gameObject);
            Assert.Equal("在开关断开时，电压表显示读数为5V。", c.myText.text);
            Assert.True(c.text2.gameObject.activeSelf && !c.text1.gameObject.activeSelf);
            Assert.Equal(256, c.camTwo.cullingMask);
            Assert.Equal(new Rect(0.6f, 0, 1, 0.6f), c.camTwo.rect);
            // GameObject.Find skips inactive objects, so false here means "Detail" was hidden.
            Assert.False(GameObject.Find("Detail"));
            Host.RunSeconds(0.2f);
            Assert.True(c.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("kaiguanOpen"));
            // Taps on the model wait while a reading is told.
            Host.Click(part.gameObject);
            Assert.Equal(256, c.camTwo.cullingMask);
            // The second press shows the closed-switch reading and brings back the first label.
            Host.Click(c.mBtn_KaiGuan.gameObject);
            Assert.Equal("在开关闭合时，电压表显示读数为-2.5V。", c.myText.text);
            Assert.True(c.text1.gameObject.activeSelf);

            // dianlutu hides the text background; the first guide hand is still showing.
            c.dianlutu();
            Assert.False(c.myText.transform.parent.gameObject.activeSelf);
            Assert.True(hands[0].activeSelf);
            // With no reading running, the tap goes through: the mask becomes layerNum and the
            // hint object is destroyed.
            Host.Click(part.gameObject);
            Assert.Equal(512, c.camTwo.cullingMask);
            Assert.Null(GameObject.Find("picHint"));
            c.MainCam.fieldOfView = 30;
            Host.Step();
            Assert.Equal(1f, c.SingleWin.transform.localScale.x, 4);
            // Any logged line containing "xception" (matching "Exception" and "exception") fails
            // the test.
            foreach (var l in Host.Log.Where(l => l.Contains("xception"))) Assert.Fail(l);
        }

        [Fact]
        public void GuideHandsShowThreeSecondsEach()
        {
            Lesson(() => new GameObject("picHint").AddComponent<AssDianWeiDeDuoZhiXing_YinDaoCtr>().hands = new[] { new GameObject("h1"), new GameObject("h2") });
            var hint = GameObject.Find("picHint");
            var hands = hint.GetComponent<AssDianWeiDeDuoZhiXing_YinDaoCtr>().hands;
            // Each hand shows for 3 s: at 3.1 s the second has replaced the first, and 3 s later
            // the whole hint is off.
            Host.RunSeconds(3.1f);
            Assert.True(!hands[0].activeSelf && hands[1].activeSelf);
            Host.RunSeconds(3);
            Assert.False(hint.activeSelf || hands[1].activeSelf);
        }

        static AssDianDongDianZi_New_TwoCtr Circuit()
        {
            AssDianDongDianZi_New_TwoCtr c = null;
            Lesson(() =>
            {
                c = Fill(Ui("Canvas").AddComponent<AssDianDongDianZi_New_TwoCtr>());
                c.LineOne = new[] { Ui("L1") }; c.LineTwo = new[] { Ui("L2") }; c.LineThree = new[] { Ui("L3") };
                c.textParent = Enumerable.Range(0, 4).Select(i => Ui("T" + i, null, typeof(Text)).GetComponent<Text>()).ToArray();
                // The field is set to null on purpose after Fill gave it an object.
                c.yumen = null;
                for (int i = 1; i <= 3; i++)
                {
                    // The switches are children of the canvas, so tests find them by the path
                    // "Canvas/Switch" + i; each has a hand image.
                    var s = Ui("Switch" + i, c.transform).AddComponent<AssDianDongDianZi_New_TwoHover>();
                    s.TwoCtr = c;
                    s.imag = Ui("Hand" + i);
                }
            });
            return c;
        }

        [Fact]
        public void ThreeSwitchesLightThePathOfEachClosedPairWhileHeld()
        {
            var c = Circuit();
            GameObject S(int i) => GameObject.Find("Canvas/Switch" + i);
            // The letters read Line_ONE, Line_Two, Line_Three, ResultLight in that order.
            string Lit() => string.Concat(new[] { c.Line_ONE, c.Line_Two, c.Line_Three, c.ResultLight }.Select(o => o.activeSelf ? "1" : "0"));
            // Holding switches 1 and 3 lights the third path and the result; the last two labels
            // turn orange.
            Down(S(1));
            Down(S(3));
            Assert.Equal("0011", Lit());
            Assert.Equal(new[] { White, White, Orange, Orange }, c.textParent.Select(t => t.color));
            Assert.True(c.LineThree[0].activeSelf && !c.LineTwo[0].activeSelf);
            // With all three held, every path lights.
            Down(S(2));
            Assert.Equal("1111", Lit());
            // Releasing 3 leaves pair 1–2, which lights the first path and the result.
            Up(S(3));
            Assert.Equal("1001", Lit());
            Assert.True(S(2).GetComponent<AssDianDongDianZi_New_TwoHover>().imag.activeSelf);
            // A full tap leaves a switch as it was.
            Host.Click(S(3));
            Assert.Equal("1001", Lit());
        }

        [Fact]
        public void OneClosedSwitchLightsNoPath()
        {
            var c = Circuit();
            Down(GameObject.Find("Canvas/Switch2"));
            // A lone held switch shows only its own line.
            Assert.True(c.LineTwo[0].activeSelf);
            Assert.False(c.Line_ONE.activeSelf || c.Line_Two.activeSelf || c.Line_Three.activeSelf || c.ResultLight.activeSelf);
            Assert.All(c.textParent, t => Assert.Equal(White, t.color));
            // The debug key A toggles every switch: 1 and 3 close, 2 opens.
            Host.Tap(KeyCode.A);
            Assert.True(c.Line_Three.activeSelf && c.ResultLight.activeSelf);
            Assert.False(c.LineTwo[0].activeSelf);
        }

        [Fact]
        public void PauseButtonStopsTimeAndTappedPartsShowTheirObjects()
        {
            AssDianDongDianZi_New_SixLinShiCtr c = null;
            AssDianDongDianZi_New_SixLinShiTwoCtr part = null;
            Lesson(() =>
            {
                c = Fill(Ui("Canvas").AddComponent<AssDianDongDianZi_New_SixLinShiCtr>());
                c.on = Sprite.Create(null, default, default); c.stop = Sprite.Create(null, default, default);
                // The button starts on the On sprite with play already started.
                c.btns.sprite = c.on; c.isPLayStart = true;
                part = Ui("Part").AddComponent<AssDianDongDianZi_New_SixLinShiTwoCtr>();
                part.name = "2"; part.objShows = new[] { Ui("Show") }; part.objNotShows = new[] { Ui("Hide") };
                part.objShows[0].SetActive(false);
            });
            Assert.True(c.main.GetCurrentAnimatorStateInfo(0).IsName("start"));
            // btn toggles Time.timeScale between 0 and 1 and swaps the button sprite to match.
            c.btn();
            Assert.Equal((0f, c.stop), (Time.timeScale, c.btns.sprite));
            c.btn();
            Assert.Equal((1f, c.on), (Time.timeScale, c.btns.sprite));
            // Only a tapped object whose name ends in the part's character counts.
            Host.Click(Ui("Lamp1", part.transform));
            Assert.False(part.objShows[0].activeSelf);
            Host.Click(Ui("Lamp2", part.transform));
            Assert.True(part.objShows[0].activeSelf && !part.objNotShows[0].activeSelf);
        }

        static AssDiangGongDianZi_Core7421 Counter()
        {
            AssDiangGongDianZi_Core7421 c = null;
            Lesson(() =>
            {
                // Five text cells under a grid hold the result: the count, then four bit digits.
                var grid = Ui("ResultGroup", null, typeof(GridLayoutGroup));
                for (int i = 0; i < 5; i++) Ui("Cell" + i, grid.transform, typeof(Text));
                c = Fill(Ui("Canvas").AddComponent<AssDiangGongDianZi_Core7421>());
                c.myfield.placeholder = Ui("Placeholder", c.myfield.transform, typeof(Text)).GetComponent<Text>();
                // The placeholder starts hidden so the out-of-range test can see it come back.
                c.myfield.placeholder.gameObject.SetActive(false);
                c.cpAni = Enumerable.Range(0, 4).Select(i => Ui("cp" + i, null, typeof(Image), typeof(Animator)).GetComponent<Animator>()).ToArray();
                c.mySprite = Enumerable.Range(0, 4).Select(i => Sprite.Create(null, default, default)).ToArray();
                // The button is wired to sads in the build, so a click starts the count.
                c.mybtn.onClick.AddListener(c.sads);
            });
            return c;
        }

        [Fact]
        public void CounterCountsToTheEnteredNumberInFourBits()
        {
            var c = Counter();
            string Cells() => string.Concat(GameObject.Find("ResultGroup").GetComponentsInChildren<Text>().Select(t => t.text));
            c.myfield.text = "3";
            Host.Click(c.mybtn.gameObject);
            // 5.5·2 + 2.1 = 13.1 s, which is during step j = 2.
            Host.RunSeconds(5.5f * 2 + 2.1f);
            // j = 2 is shown: 0010, so pieces 3 (bit 2) and 4 (bit 3) changed since 1.
            Assert.Equal("2", Cells().Substring(0, 1));
            Host.RunSeconds(2);
            // 2 appears as 0010, with the highest bit first.
            Assert.Equal("20010", Cells());
            // Ten more seconds reach 3 (0011), where the count stops with the input text left
            // unchanged.
            Host.RunSeconds(10);
            Assert.Equal("30011", Cells());
            Assert.True(c.cp.GetCurrentAnimatorStateInfo(0).IsName("cpmove"));
            Assert.True(c.cpAni[3].GetCurrentAnimatorStateInfo(0).IsName("ato0"));
            Assert.False(c.cpAni[0].GetCurrentAnimatorStateInfo(0).IsName("ato0"));
            Assert.Equal("3", c.myfield.text);
        }

        [Theory]
        [InlineData("11")]
        [InlineData("0")]
        [InlineData("x")]
        public void CounterInputOutOfRangeIsCleared(string input)
        {
            // "11" and "0" are outside the accepted range and "x" is not a number; each must clear
            // the field, show the placeholder and leave the cells empty without starting the move.
            var c = Counter();
            c.myfield.text = input;
            Host.Click(c.mybtn.gameObject);
            Host.RunSeconds(8);
            Assert.Equal("", c.myfield.text);
            Assert.True(c.myfield.placeholder.gameObject.activeSelf);
            Assert.All(GameObject.Find("ResultGroup").GetComponentsInChildren<Text>(), t => Assert.Equal("", t.text));
            Assert.False(c.cp.GetCurrentAnimatorStateInfo(0).IsName("cpmove"));
        }
    }
}
