using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

namespace Game.Tests
{
    // Area Q: the shared helpers (camera rigs, gestures, show/hide, sound, lines, text, RenvozaHelper, screen and timers).
    public class AreaQTests
    {
        // One frame of a one-finger drag at a point, with the mouse axes that Unity maps from it.
        static void Swipe(float x, float y, float atX = 640, float atY = 400)
        {
            Host.SetTouches(new Touch { phase = TouchPhase.Moved, position = new Vector2(atX, atY) });
            Host.SetAxis("Mouse X", x);
            Host.SetAxis("Mouse Y", y);
            Host.Step();
            Host.SetTouches();
        }

        // One frame of two moving fingers this far apart (with a script's own per-frame call in it).
        static void Pinch(float apart, System.Action during = null)
        {
            Host.SetTouches(new Touch { phase = TouchPhase.Moved, position = new Vector2(640 - apart / 2, 360) },
                            new Touch { fingerId = 1, phase = TouchPhase.Moved, position = new Vector2(640 + apart / 2, 360) });
            during?.Invoke();
            Host.Step();
            Host.SetTouches();
        }

        // A fresh app; the data folder exists again, as it does on a device (the logger may still name a file in it).
        static void Reset()
        {
            World.Reset();
            Directory.CreateDirectory(Application.persistentDataPath);
        }

        static GameObject Child(GameObject parent, string name, params System.Type[] components)
        {
            var go = new GameObject(name, components);
            go.transform.SetParent(parent.transform, false);
            return go;
        }

        [Fact]
        public void Q1_RigTurnsBySwipeAndStopsAtItsPitchLimit()
        {
            Reset();
            var rig = new GameObject("Rig");
            rig.SetActive(false);
            rig.transform.eulerAngles = new Vector3(12, 30, 0);
            var cam = Child(Child(rig, "CameraCtr(UPDown)"), "Main Camera", typeof(Camera));
            cam.GetComponent<Camera>().fieldOfView = 40;
            var look = rig.AddComponent<LookObjHelper>();
            look.m_LeftRight = rig; look.m_Camera = cam;
            look.m_FuDu = 3; look.m_MixDown = 10; look.m_MaxUp = 60; look.m_Mixjin = 20; look.m_MaxYuan = 60;
            rig.SetActive(true);
            Host.Step();

            // Up: 12 passes the test (>= 10) and steps to 9; then 9 < 10 stops it.
            Swipe(0, 1); Swipe(0, 1); Swipe(0.2f, 1);
            Assert.Equal(9f, rig.transform.eulerAngles.x, 3);
            Swipe(1, 0.5f);
            Assert.Equal(33f, rig.transform.eulerAngles.y, 3);
            // A drag over the bottom button strip does not turn the rig.
            Swipe(1, 0, 300, 100);
            Assert.Equal(33f, rig.transform.eulerAngles.y, 3);
            // E is the keyboard's spread: the field of view narrows one step a frame.
            Host.KeyDown(KeyCode.E); Host.Step(2); Host.KeyUp(KeyCode.E);
            Assert.Equal(34f, cam.GetComponent<Camera>().fieldOfView, 3);

            LookObjHelper.SetGuiWei(0, 45, 50);
            Host.Step();
            Assert.Equal(45f, rig.transform.eulerAngles.x, 3);
            Assert.Equal(0f, rig.transform.eulerAngles.y, 3);
            Assert.Equal(50f, cam.GetComponent<Camera>().fieldOfView);
        }

        [Fact]
        public void Q1_GyroMenuMapsTheDeviceYawOntoTheCameraAndText()
        {
            Reset();
            var menu = new GameObject("MuLu");
            menu.SetActive(false);
            var mulu = menu.AddComponent<MuLu>();
            mulu.m_ThisCamera = new GameObject("MenuCamera");
            mulu.m_ShowText = new GameObject("Text");
            Input.gyro.attitude = Quaternion.identity;
            menu.SetActive(true);
            Host.Step();
            // The device turned to yaw 270: the attitude that the gyro camera turns into Euler(0, 270, 0).
            var want = Quaternion.Euler(0, 270, 0);
            Input.gyro.attitude = Quaternion.Euler(90, 0, 0) * new Quaternion(-want.x, -want.y, want.z, want.w);
            Host.RunSeconds(3);

            Assert.Equal(ScreenOrientation.AutoRotation, Screen.orientation);
            Assert.False(Screen.autorotateToPortrait);
            Assert.Equal(270f, menu.transform.eulerAngles.y, 1);
            Assert.Equal(2.5f, mulu.m_ThisCamera.transform.localEulerAngles.y, 2);
            Assert.Equal(15f, mulu.m_ShowText.transform.localEulerAngles.y, 2);
            Input.gyro.attitude = Quaternion.identity;
        }

        [Fact]
        public void Q2_PanelMovesByTheDominantSwipeAxisAndPinchesDownToHalfSize()
        {
            Reset();
            var canvas = new GameObject("Canvas", typeof(RectTransform));
            var panel = Child(canvas, "Panel", typeof(RectTransform));
            canvas.SetActive(false);
            var win = canvas.AddComponent<WindowSuoFang>();
            win.m_CtrlObj = panel; win.m_FuDu = 10; win.m_FuDuScale = 0.2f;
            canvas.SetActive(true);

            Swipe(-0.3f, 0.1f);
            Assert.Equal(-10f, panel.transform.localPosition.x, 3);
            Swipe(0.2f, -0.2f);   // equal axes: no direction
            Swipe(0.1f, 0.5f);    // vertical: nothing to do here
            Assert.Equal(-10f, panel.transform.localPosition.x, 3);

            Pinch(100);           // against the untouched (0,0) pair: a spread
            Assert.Equal(1.2f, panel.transform.localScale.x, 3);
            Pinch(100);           // same span: neither
            Pinch(60); Pinch(20); Pinch(10); Pinch(4);
            Assert.Equal(0.5f, panel.transform.localScale.x, 3);

            // Shown again, the panel is back where it was first shown.
            canvas.SetActive(false); canvas.SetActive(true);
            Assert.Equal(Vector3.one, panel.transform.localScale);
            Assert.Equal(Vector3.zero, panel.transform.localPosition);
            // and the next spread grows it from there
            Pinch(100);
            Assert.Equal(1.2f, panel.transform.localScale.x, 3);
        }

        [Fact]
        public void Q2_SpreadingFingersRaisesFangDaAndPinchingSuoXiao()
        {
            Reset();
            var input = new GameObject("Input").AddComponent<InputHelper>();
            int fangDa = 0, suoXiao = 0, left = 0, max = 0, min = 0;
            input.M_FangDa += () => fangDa++;
            input.M_SuoXiao += () => suoXiao++;
            input.M_Left += () => left++;
            System.Action helper = () => FingerCtrlHelper.Instance.TwoFinger(() => max++, () => min++);
            Pinch(100, helper); Pinch(160, helper); Pinch(40, helper);
            Swipe(-0.3f, 0.1f);
            Assert.Equal(new[] { 2, 1, 1, 2, 1 }, new[] { fangDa, suoXiao, left, max, min });
        }

        [Fact]
        public void Q3_ButtonManagerShowsOneButtonsSetAndHidesTheOthers()
        {
            Reset();
            var bar = new GameObject("Bar");
            bar.SetActive(false);
            bar.AddComponent<ButtonManager>();
            var buttons = new GameObject[3];
            var sets = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                buttons[i] = Child(bar, "Btn" + i, typeof(Button));
                var handler = buttons[i].AddComponent<ButtonDo>();
                sets[i] = new GameObject("Set" + i);
                handler.m_AllObj = new[] { sets[i] };
                handler.m_IsOn = i == 0;
            }
            bar.SetActive(true);
            Host.Step();
            Assert.Equal(new[] { true, false, false }, sets.Select(s => s.activeSelf));

            Host.Click(buttons[2]);
            Assert.Equal(new[] { false, false, true }, sets.Select(s => s.activeSelf));
            Host.Click(buttons[1]);
            Assert.Equal(new[] { false, true, false }, sets.Select(s => s.activeSelf));
        }

        [Fact]
        public void Q3_ShowHideHelpersSetTheRightSide()
        {
            Reset();
            // The scrollbar's top end shows the meshes, its bottom end hides them.
            var mesh = new GameObject("Model", typeof(MeshRenderer));
            var bar = new GameObject("Bar", typeof(Scrollbar));
            bar.SetActive(false);
            bar.AddComponent<Obj_MaterialCtrl>().GQ_MD_GameObjShows = new[] { mesh };
            bar.SetActive(true);
            Host.Step();
            bar.GetComponent<Scrollbar>().value = 0.05f;
            Assert.False(mesh.GetComponent<MeshRenderer>().enabled);
            bar.GetComponent<Scrollbar>().value = 0.95f;
            Assert.True(mesh.GetComponent<MeshRenderer>().enabled);

            // A trigger helper starts with its "open" objects shown and its "close" objects hidden,
            // and raises its event only for the collider of its name.
            var open = new GameObject("Open"); var close = new GameObject("Close");
            var gate = new GameObject("Gate", typeof(BoxCollider));
            gate.GetComponent<BoxCollider>().isTrigger = true;
            gate.SetActive(false);
            var trigger = gate.AddComponent<TriggerHelper>();
            trigger.objsOpen = new[] { open }; trigger.objsClose = new[] { close }; trigger.TriggerName = "Ball";
            int entered = 0;
            trigger.TriggerEnterEts += () => entered++;
            gate.SetActive(true);
            Host.Step();
            Assert.True(open.activeSelf);
            Assert.False(close.activeSelf);
            foreach (var name in new[] { "Cube", "Ball" })
                new GameObject(name, typeof(SphereCollider), typeof(Rigidbody)).transform.position = new Vector3(0.5f, 0, 0);
            Host.Step(2);
            Assert.Equal(1, entered);

            // A tip manager with no panel set does nothing when asked to close it.
            new GameObject("Tips").AddComponent<TiShiManager>();
            Host.Step();
            TiShiManager.m_IsCloseTiShiKuang = true;
            Host.Step();
            Assert.DoesNotContain(Host.Log, l => l.Contains("Exception"));
        }

        [Fact]
        public void Q4_SoundManagerCyclesTracksAndFollowsThePlayButtonsPause()
        {
            Reset();
            var player = new GameObject("Sound");
            player.SetActive(false);
            var sound = player.AddComponent<SoundManager>();
            sound.music = Enumerable.Range(0, 3).Select(i =>
            {
                var track = Child(player, "Track" + i).AddComponent<AudioSource>();
                track.clip = Resources.Load<AudioClip>("Sound/Track" + i);
                return track;
            }).ToArray();
            AnimatorPlayBtn.isMusicPause = false;
            player.SetActive(true);
            Host.Step();

            var playing = new System.Collections.Generic.List<int>();
            for (int i = 0; i < 4; i++)
            {
                sound.StartMusic();
                Host.Step();
                playing.Add(System.Array.FindIndex(sound.music, m => m.gameObject.activeSelf && m.isPlaying));
            }
            Assert.Equal(new[] { 0, 1, 2, 0 }, playing);

            AnimatorPlayBtn.isMusicPause = true;
            Host.Step();
            Assert.False(sound.music[0].isPlaying);
            AnimatorPlayBtn.isMusicPause = false;
            Host.Step();
            Assert.True(sound.music[0].isPlaying);

            // One sound object per sound file of a folder; the editor's .meta files are skipped.
            string folder = Application.persistentDataPath + "/Sounds";
            Directory.CreateDirectory(folder);
            foreach (var file in new[] { "a.mp3", "a.mp3.meta", "b.wav" }) File.WriteAllText(folder + "/" + file, "");
            CreateHelper.CreatSoundObj(folder, "Sounds", "meta");
            Assert.NotNull(GameObject.Find("a").GetComponent<AudioSource>());
            Assert.NotNull(GameObject.Find("b"));
            Assert.Null(GameObject.Find("a.mp3"));

            // The sky button steps through its materials and wraps round.
            var sky = new GameObject("Sky", typeof(Button));
            sky.SetActive(false);
            var skies = sky.AddComponent<SkyBoxCtrl>();
            skies.m_Material = new[] { new Material(Shader.Find("Skybox/6 Sided")), new Material(Shader.Find("Skybox/6 Sided")) };
            sky.SetActive(true);
            Host.Step();
            Assert.Same(skies.m_Material[0], RenderSettings.skybox);
            Host.Click(sky);
            Assert.Same(skies.m_Material[1], RenderSettings.skybox);
            Host.Click(sky);
            Assert.Same(skies.m_Material[0], RenderSettings.skybox);
        }

        [Fact]
        public void Q5_BoxOutlineCornersAndEdgesFollowVerticesZeroAndSix()
        {
            Reset();
            var box = new GameObject("Box");
            for (int i = 0; i < 8; i++) Child(box, "V" + i);
            LineHelper.InitVertex(box, 0.5f);
            var vertex = LineHelper.AssignmentArrayUseOneObj(box);
            Assert.Equal(new Vector3(-0.5f, 0.5f, -0.5f), vertex[6].transform.localPosition);

            vertex[6].transform.localPosition = new Vector3(-1, 2, -3);
            var lines = Enumerable.Range(0, 12).Select(i => new GameObject("L" + i).AddComponent<LineRenderer>()).ToArray();
            LineHelper.DrawLineUseVertex(vertex, lines);
            Assert.Equal(new Vector3(0, 2, 0), vertex[4].transform.localPosition);
            Assert.Equal(new Vector3(-1, 0, -3), vertex[2].transform.localPosition);
            Assert.Equal(new Vector3(-1, 0, 0), vertex[1].transform.localPosition);
            Assert.Equal(new Vector3(0, 0, -3), vertex[3].transform.localPosition);
            Assert.Equal(new Vector3(-1, 2, 0), vertex[5].transform.localPosition);
            Assert.Equal(new Vector3(0, 2, -3), vertex[7].transform.localPosition);
            // Edge 10 is the upright from corner 2 to corner 6.
            Assert.Equal(2, lines[10].positionCount);
            Assert.Equal(new Vector3(-1, 0, -3), lines[10].GetPosition(0));
            Assert.Equal(new Vector3(-1, 2, -3), lines[10].GetPosition(1));

            // An ellipse of 4 steps: x = a cos t, z = b sin t, and the line closes on its first point.
            var ring = new GameObject("Ring", typeof(LineRenderer));
            ring.SetActive(false);
            var ellipse = ring.AddComponent<EllipseGenerate>();
            ellipse.a = 4; ellipse.b = 2; ellipse.nodeCount = 4;
            ring.SetActive(true);
            Host.Step();
            var line = ring.GetComponent<LineRenderer>();
            Assert.Equal(ellipse.pointList.Count + 1, line.positionCount);
            Assert.Equal(new Vector3(4, 0, 0), line.GetPosition(0));
            Assert.Equal(0f, line.GetPosition(1).x, 4);
            Assert.Equal(2f, line.GetPosition(1).z, 4);
            Assert.Equal(line.GetPosition(0), line.GetPosition(line.positionCount - 1));

            // A "LineManager" object already in the scene holds the twelve lines.
            var holder = new GameObject("LineManager");
            LineManager.Instance.Psition8Line();
            Assert.Equal(12, holder.transform.Find("Line").childCount);
        }

        [Fact]
        public void Q6_TextIsIndentedAndWrappedWithoutALineStartingWithPunctuation()
        {
            Reset();
            var text = new GameObject("Text", typeof(RectTransform), typeof(Text));
            text.SetActive(false);
            text.AddComponent<TestScene>().m_Text = text.GetComponent<Text>();
            text.SetActive(true);
            Host.Step();

            var lines = text.GetComponent<Text>().text.Split("\r\n");
            Assert.Equal("　　微观经济学之父马歇尔认为：", lines[0]);
            Assert.Equal("人们之所以购买商品是因为消费者", lines[1]);
            Assert.Equal(18, lines.Length);
            Assert.All(lines.Take(17), l => Assert.Equal(15, l.Length));
            // A full stop due at the start of a line is kept at the end of the one before.
            Assert.Equal("一二三，\r\n四五", TextHelper.TextNoFuHaoStart("一二三，四五", 3));

            Assert.Equal("AssDianGong_P1", StringHelper.GetFistString("AssDianGong_P1#12", '#'));
            Assert.Equal("AssDianGong", StringHelper.GetFistString("AssDianGong_P1_12", '_'));
            Assert.Equal("cdef", StringHelper.GetStringByDe("abcdef", false, 2));
            Assert.Equal("ef", StringHelper.GetStringByHead("abcdef", true, 2));

            // A file created by the check can be written at once.
            string path = Application.persistentDataPath + "/new.txt";
            WXLHelper.ChackFileExist(path);
            File.WriteAllText(path, "x");
            Assert.Equal("x", File.ReadAllText(path));
        }

        [Fact]
        public void Q7_RenvozaHelperFigures()
        {
            Reset();
            Assert.Equal(3.142f, RenvozaHelper.GetFloatPoint(3.14159f, 3), 4);
            Assert.Equal(5, WxlHelper.GetDiGuiNum(5));
            Assert.Equal(new[] { 1, 2, 3, 5 }, RenvozaHelper.IntSort(new[] { 5, 2, 3, 1 }));
            // Lines of 4, the first with two indent spaces in their place; "，" stays at the end of its line.
            Assert.Equal("　　天地\n玄黄宇宙，\n洪荒", PhysicalHelper.PaiBanText("天地玄黄宇宙，洪荒", 4));
            RenvozaHelper.MD5Init();
            Assert.True(RenvozaHelper.VerifyMD5Hash("abc", "900150983CD24FB0D6963F7D28E17F72"));
            // A data object without the key reads as empty.
            Assert.Equal("", RenvozaHelper.JsonGet("{\"data\":{}}", "x"));

            // The log goes to RenvozaHelperLog.txt with the scene name.
            string line = WxlHelper.Log("测量", 3);
            Assert.EndsWith(" 测量 3", line);
            Assert.Contains(line, File.ReadAllLines(Application.persistentDataPath + "/RenvozaHelperLog.txt"));

            // A double-click item fires once for a streak of fast clicks.
            var clicks = new GameObject("Click").AddComponent<RenvozaHelper.ClickItem>();
            int fired = 0;
            clicks.SetAction(() => fired++);
            Host.Step(10);
            for (int i = 0; i < 3; i++) { Host.KeyDown(KeyCode.Mouse0); Host.Step(); Host.KeyUp(KeyCode.Mouse0); Host.Step(); }
            Assert.Equal(1, fired);

            // Listeners hang off the WxlHelper name too.
            var button = new GameObject("Button");
            GameObject downOn = null;
            WxlHelper.EventTriggerListener.Get(button).onDown = g => downOn = g;
            Host.Click(button);
            Assert.Same(button, downOn);

            // The resumable download saves the file, then runs its action on the main thread, where scene objects live.
            string served = Directory.CreateDirectory(Application.persistentDataPath + "/served").FullName;
            File.WriteAllBytes(served + "/f.bin", new byte[5000]);
            using (var server = new ContentServer(served))
            {
                int ranOn = 0;
                RenvozaHelper.DuanDianXuChuan.Instance.Down(server.BaseUrl + "f.bin", "f", Application.persistentDataPath + "/t", Application.persistentDataPath + "/r", "temp", "bin",
                    () => { ranOn = System.Environment.CurrentManagedThreadId; button.SetActive(false); });
                AreaDTests.WaitFor(() => ranOn != 0);
                Assert.Equal(System.Environment.CurrentManagedThreadId, ranOn);
                Assert.Equal(5000, new FileInfo(Application.persistentDataPath + "/r/f.bin").Length);
            }
        }

        [Fact]
        public void Q8_ScreenAdjustLetterboxesToTheDesignRatioAndTimersRepeat()
        {
            Reset();
            Host.SetScreen(2048, 1536);
            var ui = new GameObject("UICamera").AddComponent<Camera>();
            CommonHelper.SetScreenAdjust(ui, null);
            Assert.Equal(0.125f, ui.rect.y, 4);
            Assert.Equal(0.75f, ui.rect.height, 4);

            int fired = 0;
            for (int i = 0; i < 31; i++) { TimeHelper.TimeStart("Q8", 0.45f, () => fired++); Host.Step(); }
            Assert.Equal(2, fired);

            int shaken = 0;
            YaoYiYaoFunction.YaoYiYao(() => shaken++);
            Host.Acceleration = new Vector3(1.5f, 0, 0);
            YaoYiYaoFunction.YaoYiYao(() => shaken++);
            YaoYiYaoFunction.YaoYiYao(() => shaken++);
            Assert.Equal(1, shaken);
            Assert.Contains(Host.Log, l => l.Contains("vibrate"));
        }
    }
}
