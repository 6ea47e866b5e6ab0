/*
 * Builds each area-I lab experiment as objects under one "GameLoop", fills the lab component's
 * public fields with objects made on demand by path, then drives the lab with clicks, pointer
 * events, mouse drags, swipes, two-finger twists and elapsed time. Lab<T> is the common entry: it
 * resets the world, builds the shared managers, menu, tip boxes and camera, lets the test's
 * callback add the lab's own objects while the loop is still inactive, then activates the loop.
 * The path helpers O, F, C and At all work under the static Loop, so they only make sense once Lab
 * has set it. Menu(3) enters measuring, and most tests end with Clean.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

namespace Game.Tests
{
    // Area I: the physics lab measuring experiments, each on its "GameLoop" (H1 shell), measured in "CeLiang" (btn_3).
    public class AreaITests
    {
        /// <summary>
        /// D3 is the model's working subtree and D2 is the menu canvas. Most paths below are built
        /// by adding to one of them.
        /// </summary>
        const string D3 = "ModelManager/BaseModel/MoveObj/ModelDo/", D2 = "UIManager/UI/CanvasMenuCtr/";
        /// <summary>
        /// Each Lab call sets this to that call's GameLoop. Every path helper resolves against it.
        /// </summary>
        static GameObject Loop;

        // The object at this path under the parent (made on the way, UI ones with a RectTransform), with these components.
        static GameObject O(GameObject parent, string path, params Type[] types)
        {
            var t = parent.transform;
            // The path is walked segment by segment. A segment that does not exist yet is created
            // and attached with SetParent(t, false), so its local values stay as made.
            foreach (var n in path.Split('/'))
            {
                var c = t.Find(n);
                // The RectTransform choice looks at the whole path string, not at the parent.
                // O(Loop, "UIManager/UI/X") gives three RectTransform objects, while O(gate,
                // "A/B/Flash") gives plain ones even under UI.
                if (c == null) { c = (path.StartsWith("UI") ? new GameObject(n, typeof(RectTransform)) : new GameObject(n)).transform; c.SetParent(t, false); }
                t = c;
            }
            // A component is added only if the object lacks it. Calling O again with the same type
            // returns the same object and adds nothing.
            foreach (var type in types) if (t.GetComponent(type) == null) t.gameObject.AddComponent(type);
            return t.gameObject;
        }
        static GameObject O(string path, params Type[] types) { return O(Loop, path, types); }
        /// <summary>
        /// F only looks up and never creates anything. If the path does not exist, .gameObject on
        /// the null result throws, and the test fails at that point.
        /// </summary>
        static GameObject F(string path) { return Loop.transform.Find(path).gameObject; }
        /// <summary>
        /// C creates the path and the component when needed, then returns that component.
        /// </summary>
        static T C<T>(string path) where T : Component { return O(path, typeof(T)).GetComponent<T>(); }
        static GameObject At(string path, float x, float y = 0, float z = 0, params Type[] types)
        {
            // The world position is set after O, so it overrides wherever an existing object was.
            var go = O(path, types);
            go.transform.position = new Vector3(x, y, z);
            return go;
        }
        // An answer field with its "Right" and "Wrong" marks.
        static InputField Field(string path)
        {
            // The Right and Wrong marks are made before the InputField, because Mark looks them up
            // by name under the field.
            O(path + "/Right"); O(path + "/Wrong");
            return C<InputField>(path);
        }
        static Sprite Sprite(string name)
        {
            // Count and Display read digits back from sprite.name. The name given here is
            // therefore what those checks compare.
            var t = new Texture2D(1, 1) { name = name };
            return UnityEngine.Sprite.Create(t, new Rect(0, 0, 1, 1), Vector2.zero);
        }
        // The data panel of WxlDataPanelUI under CanvasMenuCtr: "ShowData" toggle, "CheckData", answer fields.
        static WxlDataPanelUI DataPanel(int fields)
        {
            // The Text child is created before its parent gets a Button. The whole chain of
            // objects exists either way, because O creates every segment.
            O(D2 + "GongNengBtn/Button/ShowData/Text", typeof(Text));
            O(D2 + "GongNengBtn/Button/ShowData", typeof(Button));
            O(D2 + "GongNengBtn/Button/CheckData", typeof(Button));
            // Fields are numbered 0 to fields − 1 under ShowWindow/Data. Data(i) later finds them
            // with F.
            for (int i = 0; i < fields; i++) Field(D2 + "GongNengBtn/ShowData/ShowWindow/Data/" + i);
            // WxlDataPanelUI goes on CanvasMenuCtr, which is the root of all the paths made above.
            return O("UIManager/UI/CanvasMenuCtr", typeof(WxlDataPanelUI)).GetComponent<WxlDataPanelUI>();
        }
        static InputField Data(int i) { return F(D2 + "GongNengBtn/ShowData/ShowWindow/Data/" + i).GetComponent<InputField>(); }
        /// <summary>
        /// The mark is judged only by its own activeSelf. A field with neither mark active was not
        /// judged at all.
        /// </summary>
        static bool Mark(InputField f, string mark) { return f.transform.Find(mark).gameObject.activeSelf; }
        // A button wired (as in the scene) to a public method of the lab.
        static Button Wired(string path, UnityEngine.Events.UnityAction action)
        {
            var b = C<Button>(path);
            // The listener is added on top of whatever the component registers itself. Only this
            // call links the button to the lab method.
            b.onClick.AddListener(action);
            return b;
        }

        // The lab's GameLoop: managers (UI, sound, camera, model, class states, tips), menu buttons btn_1..btn_4, tip
        // boxes, camera rig and model holders; `scene` adds the lab's own objects before the loop wakes, then Start runs.
        static T Lab<T>(Action<T> scene = null) where T : MonoBehaviour
        {
            World.Reset();
            Loop = new GameObject("GameLoop");
            // The loop stays inactive until every object and field is in place. The components
            // added below therefore do not run while the scene is half built.
            Loop.SetActive(false);
            // These are the four menu buttons. Menu(n) clicks them by their full path from the
            // root.
            for (int i = 1; i <= 4; i++) O("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent/btn_" + i, typeof(Button));
            O("UIManager/UI/CanvasMenu/MainPanel/mian_windows/MainName", typeof(Text));
            O(D2 + "GongNengBtn");
            // Two tip boxes are built from the same template: the TipManager one, which Tip reads,
            // and Tip2 under the menu canvas.
            foreach (var tip in new[] { "TipManager", D2 + "Tip2" })
            {
                O(tip + "/TipShow/ShowPanel/Text", typeof(Text));
                O(tip + "/TipShow/ShowPanel/Close", typeof(Button));
            }
            var cam = O("CameraManager/CameraFinger/Main Camera", typeof(Camera));
            // The tag makes this camera Camera.main, which Drag, Beside and View rely on. It sits
            // 10 units back from its pivot.
            cam.tag = "MainCamera";
            cam.transform.localPosition = new Vector3(0, 0, -10);
            O("SoundManager");
            O("ModelManager/BaseModel/MoveObj", typeof(BoxCollider));
            O("ModelManager/BaseModel/MoveObj/Model");
            O(D3.TrimEnd('/'));
            var m = Loop.AddComponent<WxlManagerCtrl>();
            // Every manager flag is switched on, so WxlManagerCtrl starts all six managers whose
            // objects were built above.
            m.useUIManager = m.useSoundManager = m.useCameraManager = m.useModelManager = m.useClassStateManager = m.useTipManager = true;
            var lab = Loop.AddComponent<T>();
            // The callback gets the lab component before activation, so it can fill fields and add
            // siblings such as the finger helpers.
            scene?.Invoke(lab);
            Loop.SetActive(true);
            // Two frames after activation let the objects wake and start before the test goes on.
            Host.Step(2);
            return lab;
        }

        /// <summary>
        /// GameObject.Find with the full path works because GameLoop is a root object. The step
        /// after the click lets the menu switch take effect.
        /// </summary>
        static void Menu(int n) { Host.Click(GameObject.Find("GameLoop/UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent/btn_" + n)); Host.Step(); }
        // The tip shown (laid out by PaiBanText: indent and line breaks taken out).
        static string Tip() { return new string(GameObject.Find("GameLoop/TipManager/TipShow/ShowPanel/Text").GetComponent<Text>().text.Where(c => !char.IsWhiteSpace(c)).ToArray()); }

        static void Pointer(GameObject go, ExecuteEvents.EventFunction<IPointerDownHandler> down)
        {
            // pointerPress is set to the target itself, so the handler receives an event that
            // names it as the pressed object.
            ExecuteEvents.Execute(go, new PointerEventData(EventSystem.current) { pointerPress = go }, down);
        }
        static void Down(GameObject go) { Pointer(go, ExecuteEvents.pointerDownHandler); }
        static void Up(GameObject go)
        {
            ExecuteEvents.Execute(go, new PointerEventData(EventSystem.current) { pointerPress = go }, ExecuteEvents.pointerUpHandler);
        }

        // A mouse drag of a part (its MouseMoveObj follows the mouse at its depth) between the EventSystem's pointer
        // down and up on it: dx world units across the view, or to a point.
        static void Drag(GameObject go, float dx) { Drag(go, Beside(go, dx)); }
        /// <summary>
        /// The order matters. First the EventSystem down on the part, then a mouse press at the
        /// part's screen point and one frame. Then the mouse moves to the target's screen point for
        /// two frames. Finally the mouse is released, the pointer goes up, and one frame lets the
        /// drop be handled.
        /// </summary>
        static void Drag(GameObject go, Vector3 to)
        {
            var cam = Camera.main;
            Down(go);
            Host.MouseDown(cam.WorldToScreenPoint(go.transform.position));
            Host.Step();
            Host.MousePosition = cam.WorldToScreenPoint(to);
            Host.Step(2);
            Host.MouseUp();
            Up(go);
            Host.Step();
        }
        // A point dx world units across the view from a part.
        static Vector3 Beside(GameObject go, float dx) { return go.transform.position + Camera.main.transform.right * dx; }
        // A point x, y world units across the view from the origin.
        static Vector3 View(float x, float y) { return Camera.main.transform.right * x + Camera.main.transform.up * y; }
        /// <summary>
        /// Any log line that begins with "Exception" fails the test. This covers errors thrown by
        /// any lab or manager during the test.
        /// </summary>
        static void Clean() { Assert.DoesNotContain(Host.Log, l => l.StartsWith("Exception")); }

        // One frame of a one-finger swipe (Unity maps it to the mouse axes).
        static void Swipe(float x, float y, int frames = 1)
        {
            // Each frame sets one moved touch at (640, 400) and the two mouse axes. `frames`
            // frames in a row make one continuous swipe.
            for (int i = 0; i < frames; i++)
            {
                Host.SetTouches(new Touch { phase = TouchPhase.Moved, position = new Vector2(640, 400) });
                Host.SetAxis("Mouse X", x);
                Host.SetAxis("Mouse Y", y);
                Host.Step();
            }
            // Touches and axes are cleared afterwards. Later frames then see no input, and a swipe
            // cannot carry over into the next action.
            Host.SetTouches();
            Host.SetAxis("Mouse X", 0); Host.SetAxis("Mouse Y", 0);
        }
        // Press a part, swipe, release.
        static void Turn(GameObject part, float x, float y, int frames)
        {
            // The part is pressed before the swipe, so the lab knows which part is being turned.
            // The last step lets the release be handled.
            Down(part);
            Swipe(x, y, frames);
            Up(part);
            Host.Step();
        }

        // I1: rheostat 50 Ω at entry (slider and resistance reset together), 4 swipes right = 40 Ω; red probe 0, black
        // probe 1 = the ×127 pair: 3·40/1270·127 = 12 V, needle 12·6−45 = 27°; answers within 5 %.
        [Fact]
        public void I1_MultimeterReadsTheRheostatVoltage()
        {
            // The wire array is made outside the callback so the test keeps direct references to
            // the seven wires.
            var wires = new GameObject[7];
            var lab = Lab<ar_wanyongbiao>(l =>
            {
                Loop.AddComponent<DraSingleFingerLRUD>();
                l.DongSHouShiShiList = O(D3 + "List");
                l.huaKuaiObj = O(D3 + "HuaKuai");
                l.huaKuaiText = C<TextMesh>(D3 + "HuaKuai/Text");
                l.zhizhen = O(D3 + "Biao/ZhiZhen").transform;
                l.topos = O(D3 + "ToPos").transform;
                l.Xian7 = wires;
                l.AllHint6 = new GameObject[6];
                l.allXianDianji = new ar_xianlandianji[6];
                // Wires are made first, so each of the six points can be given wires[i]. The
                // seventh wire has no point.
                for (int i = 0; i < 7; i++) wires[i] = O(D3 + "Xian/" + i);
                for (int i = 0; i < 6; i++)
                {
                    l.AllHint6[i] = O(D3 + "Hint/" + i);
                    l.allXianDianji[i] = O(D3 + "Point/" + i, typeof(Button)).AddComponent<ar_xianlandianji>();
                    l.allXianDianji[i].xianlan = wires[i];
                }
                l.field = C<InputField>(D2 + "GongNengBtn/Input");
                l.resultText = C<Text>(D2 + "GongNengBtn/Result/Text");
                // The Check button is wired to CheckMark. A click on it judges lab.field against
                // the computed 12 V.
                Wired(D2 + "GongNengBtn/Check", l.CheckMark);
            });
            // Entering measuring resets the rheostat to 50 Ω and shows the first tip.
            Menu(3);
            Assert.Equal("首先调节滑动变阻器(0～50Ω)的阻值", Tip());
            Assert.Equal("50Ω", lab.huaKuaiText.text);

            // Four frames to the right leave 40 Ω and the slider at x 0.1. Only hint 0 is lit,
            // which points at the red terminal.
            Turn(lab.huaKuaiObj, 1, 0, 4);
            Assert.Equal("40Ω", lab.huaKuaiText.text);
            Assert.Equal(0.1f, lab.huaKuaiObj.transform.localPosition.x, 4);
            Assert.True(lab.AllHint6[0].activeSelf && !lab.AllHint6[1].activeSelf);

            var point = lab.allXianDianji.Select(p => p.gameObject).ToArray();
            Host.Click(point[1]);                       // black first: not yet
            Assert.False(wires[1].activeSelf);
            Host.Click(point[0]);
            Assert.Equal("然后选择万用表的负级连接电路", Tip());
            Host.Click(point[1]);
            // With red first and black second, both wires show.
            Assert.True(wires[0].activeSelf && wires[1].activeSelf);
            Assert.Equal(27f, lab.zhizhen.localEulerAngles.z, 2);

            var check = F(D2 + "GongNengBtn/Check");
            // Within 5 % of 12 V means 11.4 to 12.6, so 11.5 passes and 11.3 fails.
            lab.field.text = "11.5";
            Host.Click(check);
            Assert.Equal("读数正确", lab.resultText.text);
            Assert.True(lab.resultText.transform.parent.gameObject.activeSelf);
            lab.field.text = "11.3";
            Host.Click(check);
            Assert.Equal("读数错误", lab.resultText.text);
            // 1.1 s passes before the empty check. The result box is active again afterwards, so
            // each check shows it anew.
            Host.RunSeconds(1.1f);
            lab.field.text = "";                        // empty input is judged wrong
            Host.Click(check);
            Assert.Equal("读数错误", lab.resultText.text);
            Assert.True(lab.resultText.transform.parent.gameObject.activeSelf);
        }

        // I2: the lens dragged onto "EndPosition" snaps there and gives the fingers to the ring image; one left swipe
        // moves the pivot to 0.83 (window 0.815..0.84): "ShowObjResult" and ruler preset 2; answers from the table.
        [Fact]
        public void I2_ReadingMicroscopeFindsTheRingWindow()
        {
            var lab = Lab<ar_wlsy_dushuxianweijing_2018425>(l =>
            {
                Loop.AddComponent<DraSingleFingerLRUD>();
                Loop.AddComponent<DraTwoFingerZoom>();
                l.mUiObj = O("UIManager/UI/CanvasMenuCtr");
                l.m_DataPanelUI = DataPanel(11);
                O(D2 + "GongNengBtn/NiuDunHuanMaskBgImage");
                O(D2 + "GongNengBtn/Back/Button", typeof(Button));
                O(D2 + "GongNengBtn/Button/ShowObjResult", typeof(Button));
                O(D3 + "NiuDunHuanYi", typeof(BoxCollider));
                O(D3 + "EndPosition");
                l.m_MainNiuDunHuan = C<Image>(D2 + "GongNengBtn/NiuDunHuanMaskBgImage/Ring");
                // This is the ring's swing amplitude. The window in which the ring is judged found
                // is checked through the pivot.
                l.m_NiuDunHuanFuDu = 0.33f;
                l.mainAnimator = C<Animator>(D3 + "Main");
                l.ruler = O(D3 + "Ruler");
                l.xuanNiu = O(D3 + "XuanNiu");
                l.showObjResultCamera = O("CameraManager/ResultCamera");
                l.mainCamera = O("CameraManager/CameraFinger");
            });
            Menu(3);
            var lens = F(D3 + "NiuDunHuanYi");
            var end = F(D3 + "EndPosition");
            var result = F(D2 + "GongNengBtn/Button/ShowObjResult");
            // EndPosition is placed 2.5 units to the right of the lens, the same offset Drag uses,
            // so the drop lands on it.
            end.transform.position = Beside(lens, 2.5f);
            Assert.False(result.activeSelf);

            Drag(lens, 2.5f);
            // The 0.3 s lets the snap finish before the positions are compared.
            Host.RunSeconds(0.3f);
            Assert.Equal(end.transform.localPosition, lens.transform.localPosition);
            // Once placed, the lens's collider is off, so it can no longer be dragged, and swipes
            // go to the ring.
            Assert.False(lens.GetComponent<BoxCollider>().enabled);
            Swipe(-1, 0);
            Assert.Equal(0.83f, lab.m_MainNiuDunHuan.rectTransform.pivot.x, 4);
            Assert.True(result.activeSelf);
            Assert.Equal(-0.16f, lab.ruler.transform.localPosition.z, 4);
            // Preset 2 puts the ruler at z −0.16 and the knob at 71.6°.
            Assert.Equal(71.6f, lab.xuanNiu.transform.localEulerAngles.z, 3);
            // The result button swaps cameras: the result camera turns on and the main camera rig
            // turns off.
            Host.Click(result);
            Assert.True(lab.showObjResultCamera.activeSelf && !lab.mainCamera.activeSelf);

            var data = Enumerable.Range(0, 3).Select(Data).ToArray();
            data[0].text = "22.821"; data[1].text = "27.45";
            Host.Click(F(D2 + "GongNengBtn/Button/CheckData"));
            // The third field is left empty and gets neither mark, so blank fields in this panel
            // are not judged.
            Assert.True(Mark(data[0], "Right") && Mark(data[1], "Wrong"));
            Assert.False(Mark(data[2], "Right") || Mark(data[2], "Wrong"));
            Clean();
        }

        // I3: switch on (the supply unlocks 1 s later), three supply steps = row 3: 0.60 V / 1.20 mA; "ZhengFuBtn" turns
        // to reverse (meters cleared, switch off, the reverse table shown), two steps = −5 V / 0.001 mA; exact strings.
        [Fact]
        public void I3_DiodeCurveStepsTheSupply()
        {
            var lab = Lab<ar_wlsy_erjiguan_2018424>(l =>
            {
                l.mZhengLine = O(D3 + "Zheng");
                l.mFanLine = O(D3 + "Fan");
                O(D3 + "Toggle", typeof(Animator), typeof(BoxCollider));
                foreach (var m in new[] { "Monitor1/", "Monitor2/", "Ammeter/" }) { O(D3 + m + "Text", typeof(TextMesh)); O(D3 + m + "TextBig", typeof(TextMesh)); }
                O(D3 + "Ammeter", typeof(BoxCollider));
                foreach (var b in new[] { "Btn1", "Btn2" }) O(D3 + "Ammeter/" + b, typeof(BoxCollider));
                foreach (var t in new[] { "Text1", "Text2" }) O(D3 + "Ammeter/" + t, typeof(TextMesh));
                foreach (var b in new[] { "ShowData", "ZhengFuBtn" }) O(D2 + "GongNengBtn/Button/" + b + "/Text", typeof(Text));
                foreach (var b in new[] { "Button/ShowData", "Button/ZhengFuBtn", "Button/CheckData", "Back/Button" }) O(D2 + "GongNengBtn/" + b, typeof(Button));
                // Fields 0 to 13 hold the forward table and 14 to 27 the reverse table. In(i)
                // below uses the same split.
                for (int i = 0; i < 28; i++) Field(D2 + "GongNengBtn/DataPanel/" + (i < 14 ? "Zheng" : "Fu") + "/Inout/" + i);
            });
            Menu(3);
            string Meter(int n) { return F(D3 + "Monitor" + n + "/TextBig").GetComponent<TextMesh>().text; }
            var supply = F(D3 + "Ammeter");
            // Before the switch, the current meter reads 0.00 mA and the supply cannot be clicked.
            Assert.Equal("0.00mA", Meter(1));
            Assert.False(supply.GetComponent<BoxCollider>().enabled);
            Host.Click(F(D3 + "Toggle"));
            // The supply's collider turns on about 1 s after the switch, so 1.1 s is waited first.
            Host.RunSeconds(1.1f);
            Assert.True(supply.GetComponent<BoxCollider>().enabled);
            // Three supply clicks, each followed by 1.1 s, reach forward row 3.
            for (int i = 0; i < 3; i++) { Host.Click(supply); Host.RunSeconds(1.1f); }
            Assert.Equal("0.60V", Meter(2));
            Assert.Equal("1.20mA", Meter(1));
            Assert.Equal("电源调整第3次", F(D3 + "Ammeter/TextBig").GetComponent<TextMesh>().text);

            // Turning to reverse clears the voltage meter, swaps the circuit lines, hides the
            // forward table and switches off. The supply is locked again 1 s later.
            Host.Click(F(D2 + "GongNengBtn/Button/ZhengFuBtn"));
            Assert.Equal("当前电压：反向电压", F(D2 + "GongNengBtn/Button/ZhengFuBtn/Text").GetComponent<Text>().text);
            Assert.Equal("0.00V", Meter(2));
            Assert.True(lab.mFanLine.activeSelf && !lab.mZhengLine.activeSelf);
            Assert.False(F(D2 + "GongNengBtn/DataPanel/Zheng").activeSelf);
            Host.RunSeconds(1.1f);
            Assert.False(supply.GetComponent<BoxCollider>().enabled);
            Host.Click(F(D3 + "Toggle"));
            Host.RunSeconds(1.1f);
            // After switching on again, two supply steps give −5 V and 0.001 mA.
            for (int i = 0; i < 2; i++) { Host.Click(supply); Host.RunSeconds(1.1f); }
            Assert.Equal("-5V", Meter(2));
            Assert.Equal("0.001mA", Meter(1));

            InputField In(int i) { return F(D2 + "GongNengBtn/DataPanel/" + (i < 14 ? "Zheng" : "Fu") + "/Inout/" + i).GetComponent<InputField>(); }
            // "1.2" is marked wrong. Under exact string comparison a value must match the table's
            // text, trailing zeros included.
            In(2).text = "0.60"; In(9).text = "1.2"; In(15).text = "-5";
            Host.Click(F(D2 + "GongNengBtn/Button/CheckData"));
            Assert.True(Mark(In(2), "Right") && Mark(In(9), "Wrong") && Mark(In(15), "Right"));
            // Field 3 is left empty and stays unmarked.
            Assert.False(Mark(In(3), "Right") || Mark(In(3), "Wrong"));
            Menu(1); Menu(3);                           // re-entering keeps the reverse circuit
            Assert.True(lab.mFanLine.activeSelf && !lab.mZhengLine.activeSelf);
            Clean();
        }

        // I4: the prism dragged onto the platform opens the eyepiece; holding the platform, 23 swipes right turn it to
        // −23° and move the spot 1000 → 770, which shows "Data (2)"; the angle answer is 119° 58′.
        [Fact]
        public void I4_SpectrometerSpotReachesTheReading()
        {
            var lab = Lab<ar_wlsy_fenguangji_2018424>(l =>
            {
                l.windowUI = O(D2 + "GongNengBtn/Window");
                l.dataUI = O(D2 + "GongNengBtn/Data");
                foreach (var d in new[] { "Data (1)/Right", "Data (1)/Wrong", "Data (2)", "Data (3)" }) O(D2 + "GongNengBtn/Data/ShowWindow/Data/" + d);
                l.endPosition = O(D3 + "Platform/End");
                l.trigonometric = O(D3 + "Prism", typeof(BoxCollider));
                l.upObj = O(D3 + "Platform/Up");
                O(D2 + "GongNengBtn/CloseData/Text", typeof(Text));
                l.closeDataBtn = C<Button>(D2 + "GongNengBtn/CloseData");
                l.checkDataBtn = C<Button>(D2 + "GongNengBtn/Check");
                l.lightMove = (RectTransform)O(D2 + "GongNengBtn/Window/Spot").transform;
                // The spot's y of 5 is kept while it moves. Only x is changed, as the check at
                // (770, 5, 0) shows.
                l.lightMove.anchoredPosition3D = new Vector3(0, 5, 0);
                l.ge = C<InputField>(D2 + "GongNengBtn/Ge");
                l.fen = C<InputField>(D2 + "GongNengBtn/Fen");
            });
            Menu(3);
            Host.Step();
            // The end position is placed 2 units to the left, the same offset used for the drag.
            lab.endPosition.transform.position = Beside(lab.trigonometric, -2);
            Drag(lab.trigonometric, -2);
            Host.RunSeconds(0.3f);
            // The prism on the platform opens the eyepiece window and snaps to the end position.
            Assert.True(lab.windowUI.activeSelf);
            Assert.Equal(lab.endPosition.transform.localPosition, lab.trigonometric.transform.localPosition);

            // 23 frames turn the platform 1° each: eulerAngles.y 360 − 23 = 337. The spot moves 10
            // units per degree: 1000 − 230 = 770.
            Turn(lab.upObj, 1, 0, 23);
            Assert.Equal(337f, lab.upObj.transform.eulerAngles.y, 3);
            Assert.Equal(new Vector3(770, 5, 0), lab.lightMove.anchoredPosition3D);
            Assert.True(lab.dataUI.activeSelf && F(D2 + "GongNengBtn/Data/ShowWindow/Data/Data (2)").activeSelf);
            Assert.False(F(D2 + "GongNengBtn/Data/ShowWindow/Data/Data (3)").activeSelf);
            Assert.Equal("关闭数据", lab.closeDataBtn.GetComponentInChildren<Text>().text);

            var right = F(D2 + "GongNengBtn/Data/ShowWindow/Data/Data (1)/Right");
            var wrong = F(D2 + "GongNengBtn/Data/ShowWindow/Data/Data (1)/Wrong");
            // 119° 59′ is marked wrong, 119° 58′ right. Clearing both fields switches both marks
            // off.
            lab.ge.text = "119"; lab.fen.text = "59";
            Host.Click(lab.checkDataBtn.gameObject);
            Assert.True(wrong.activeSelf && !right.activeSelf);
            lab.fen.text = "58";
            Host.Click(lab.checkDataBtn.gameObject);
            Assert.True(right.activeSelf && !wrong.activeSelf);
            lab.ge.text = lab.fen.text = "";
            Host.Click(lab.checkDataBtn.gameObject);
            Assert.False(right.activeSelf || wrong.activeSelf);
            Clean();
        }

        // I5: the meter dropped on the board gives the rough value, then the bridge; box 3 opens the pointer view; two
        // range presses enable knob 2 and swing the pointer to 297°, each knob click takes 3° off and sets one digit:
        // Konb3 ×2 + Konb6 = 2001, pointer 288°; zero resets knobs to 246° at once; answers "5555" … "14969.6".
        [Fact]
        public void I5_WheatstoneBridgeSumsTheKnobs()
        {
            // B1 is the bridge board shown after the meter's drop. UI is the menu's function
            // group.
            const string B1 = D3 + "huisideng 1/", UI = D2 + "GongNengBtn/";
            Lab<ar_wlsy_huisidengdianqiao_2018424>(l =>
            {
                foreach (var c in new[] { "Base", "Show", "Explain" }) O(D3 + "huisideng 2/Biao/" + c);
                O(D3 + "huisideng 2/Biao", typeof(BoxCollider));
                O(D3 + "huisideng 2/Di/EndPosition");
                // Six knobs and three resistance boxes each get a collider, so they can be
                // clicked.
                for (int i = 1; i <= 6; i++) O(B1 + "Konb" + i, typeof(BoxCollider));
                for (int i = 1; i <= 3; i++) O(B1 + "Box_" + i, typeof(BoxCollider));
                foreach (var c in new[] { "Point", "Change", "ChangeZero" }) O(B1 + "PointBox/" + c);
                O(B1 + "OnOff_1"); O(B1 + "OnOff_2");
                for (int i = 0; i < 5; i++) Field(UI + "DataPanel/DataImage/" + i);
                O(UI + "Button/ShowData/Text", typeof(Text));
                foreach (var b in new[] { "Button/ShowData", "Button/CheckData", "Back/Button", "PointerShowUI/RoationButton", "PointerShowUI/Zero" }) O(UI + b, typeof(Button));
                O("CameraManager/PointerCamera");
            });
            Menu(3);
            var meter = F(D3 + "huisideng 2/Biao");
            // The board's EndPosition is placed 2 units to the right of the meter, matching the
            // drag offset.
            F(D3 + "huisideng 2/Di/EndPosition").transform.position = Beside(meter, 2);
            Drag(meter, 2);
            Assert.True(F(D3 + "huisideng 2/Biao/Show").activeSelf);
            // About 3 s after the drop, the bridge board replaces the meter board and the tip asks
            // for the boxes.
            Host.RunSeconds(3.1f);
            Assert.True(F(B1.TrimEnd('/')).activeSelf && !F(D3 + "huisideng 2").activeSelf);
            Assert.Equal("点击电阻箱，查看电阻值，写入数据，验证是否正确！", Tip());

            // Box 3 opens the pointer view: its UI and the pointer camera become active.
            Host.Click(F(B1 + "Box_3"));
            Assert.True(F(UI + "PointerShowUI").activeSelf && F("CameraManager/PointerCamera").activeSelf);
            // Two range presses leave knob 2 clickable and knob 1 not.
            for (int i = 0; i < 2; i++) Host.Click(F(UI + "PointerShowUI/RoationButton"));
            Assert.True(F(B1 + "Konb2").GetComponent<BoxCollider>().enabled && !F(B1 + "Konb1").GetComponent<BoxCollider>().enabled);
            var pointer = F(B1 + "PointBox/Point").transform;
            Host.RunSeconds(5);
            Assert.Equal(297f, pointer.localEulerAngles.x, 0);
            // Each click on Konb3 adds 1000 and each click on Konb6 adds 1, which gives 2001. The
            // pointer loses 3° per click: 297 − 3·3 = 288. Each knob click also turns the knob
            // 36°, so two clicks put Konb3 at 246 + 72 = 318.
            foreach (var k in new[] { "Konb3", "Konb3", "Konb6" }) { Host.Click(F(B1 + k)); Host.RunSeconds(2.5f); }
            Assert.Contains("得到旋钮的总数：2001", Host.Log);
            Assert.Equal(318f, F(B1 + "Konb3").transform.localEulerAngles.y, 3);
            Host.RunSeconds(5);
            Assert.Equal(288f, pointer.localEulerAngles.x, 0);

            // Zero puts every knob back at 246° within one frame. The pointer then settles at 270°
            // over the next seconds.
            Host.Click(F(UI + "PointerShowUI/Zero"));
            Host.Step();
            Assert.Equal(246f, F(B1 + "Konb3").transform.localEulerAngles.y, 3);
            Host.RunSeconds(5);
            Assert.Equal(270f, pointer.localEulerAngles.x, 0);

            var f = Enumerable.Range(0, 3).Select(i => F(UI + "DataPanel/DataImage/" + i).GetComponent<InputField>()).ToArray();
            f[0].text = "5555"; f[2].text = "14969.6";
            Host.Click(F(UI + "Button/CheckData"));
            // Field 1 is left empty and is not marked wrong.
            Assert.True(Mark(f[0], "Right") && Mark(f[2], "Wrong") && !Mark(f[1], "Wrong"));
            Clean();
        }

        // I6: each stopwatch press counts ten rings, 2 s apart (19 s before the next press); at count 50 the counter
        // shows "050", the ruler of count 50 and the result panel; "清零" goes back to count 0.
        [Fact]
        public void I6_MichelsonCountsRingsToTheRuler()
        {
            var lab = Lab<ar_wlsy_maikeerxungansheyi_2018424>(l =>
            {
                l.m_DataPanelUI = DataPanel(11);
                l.jiShu = O(D2 + "GongNengBtn/JiShu").AddComponent<WxlNumberShow>();
                // The three digit images each have an Animator. Count reads their sprites' names
                // from left to right.
                l.jiShu.showData = Enumerable.Range(0, 3).Select(i => O(D2 + "GongNengBtn/JiShu/Show" + i, typeof(Image), typeof(Animator)).GetComponent<Image>()).ToArray();
                l.jiShu.numberParent = O(D2 + "GongNengBtn/JiShu/Numbers");
                // The sprites "0" to "9" under Numbers are the source the counter takes its digits
                // from.
                for (int i = 0; i < 10; i++) C<Image>(D2 + "GongNengBtn/JiShu/Numbers/" + i).sprite = Sprite(i.ToString());
                l.jiShu.onClick = O(D2 + "GongNengBtn/JiShu/Click", typeof(Button), typeof(Animator)).GetComponent<Button>();
                l.jiShu.rectMask2D = C<RectMask2D>(D2 + "GongNengBtn/JiShu");
                l.ApertureCtrlUI = O(D2 + "GongNengBtn/Rings/All");
                // Base stays under All, while OLD is a separate holder. The ring count below
                // includes Base.
                O(D2 + "GongNengBtn/Rings/All/Base", typeof(Image)); O(D2 + "GongNengBtn/Rings/OLD");
                l.showResultPanel = O(D2 + "GongNengBtn/Result");
                l.allCamera = new[] { O("CameraManager/RulerCamera") };
                l.dongShouBackBtn = C<Button>(D2 + "GongNengBtn/Back");
                l.qingLing = C<Button>(D2 + "GongNengBtn/QingLing");
                l.ruler1 = Enumerable.Range(0, 6).Select(i => O(D3 + "Ruler1/" + i)).ToArray();
                l.ruler2 = Enumerable.Range(0, 6).Select(i => O(D3 + "Ruler2/" + i)).ToArray();
            });
            Menu(3);
            string Count() { return string.Concat(lab.jiShu.showData.Select(i => i.sprite.name)); }
            // At entry the counter reads 000, ruler 0 and the result panel are shown.
            Assert.Equal("000", Count());
            Assert.True(lab.ruler1[0].activeSelf && lab.showResultPanel.activeSelf);
            Assert.Equal(7, F(D2 + "GongNengBtn/Rings/All").transform.childCount);   // "Base" + six rings
            // Within 1 s of the first press, one ring has been counted and the result panel is
            // hidden.
            Host.Click(lab.jiShu.onClick.gameObject);
            Host.RunSeconds(1);
            Assert.Equal("001", Count());
            Assert.False(lab.showResultPanel.activeSelf);
            // Each press counts ten rings 2 s apart, which takes 18 s after the first ring. 19.5 s
            // between presses covers it, and five presses give 50.
            for (int i = 0; i < 4; i++) { Host.RunSeconds(19.5f); Host.Click(lab.jiShu.onClick.gameObject); }
            Host.RunSeconds(19.5f);
            Assert.Equal("050", Count());
            Assert.True(lab.ruler1[1].activeSelf && lab.ruler2[1].activeSelf && !lab.ruler1[0].activeSelf);
            Assert.True(lab.showResultPanel.activeSelf && lab.allCamera[0].activeSelf);

            Host.Click(lab.qingLing.gameObject);
            Assert.True(lab.ruler1[0].activeSelf && !lab.ruler1[1].activeSelf);
            int Rings() { return F(D2 + "GongNengBtn/Rings/All").transform.Cast<Transform>().Count(t => t.gameObject.activeSelf); }
            Assert.Equal(7, Rings());                   // the old rings are cleared away, six fresh ones
            // "52.63135" is marked right for the count-50 ruler.
            Data(0).text = "52.63135";
            Host.Click(F(D2 + "GongNengBtn/Button/CheckData"));
            Assert.True(Mark(Data(0), "Right"));
            Menu(3);                                    // entering again keeps six live rings
            Host.Step();
            Assert.Equal(7, Rings());
            Clean();
        }

        // I7: the tray dragged onto the base, "StartCeLiang": it swings ±90° at 4.1° a fixed step; its "Line" passing the
        // photogate at its rest angle starts the timer (pass 1) and stops it (pass 10); the timer holds at 10 × 0.723 =
        // 7.230 s, the panel shows the period 0.723; the answer 6.021.
        [Fact]
        public void I7_TorsionPendulumTimesTenPasses()
        {
            const string UI = D2 + "GongNengBtn/";
            var lab = Lab<ar_wlsy_niubai_2018424>(l =>
            {
                foreach (var b in new[] { "StartCeLiang", "ReCeLiang", "YanZhengJieGuo", "CloseTip" }) O(UI + b, typeof(Button));
                O(UI + "ShowData/Text", typeof(Text)); O(UI + "ShowData", typeof(Button));
                O(D2 + "ShowData/Surface");
                O(D3 + "GuangDianMen/Line/TextShow", typeof(TextMesh));
                // The gate's line is a trigger cube 0.2 across. The tray's line is the same size,
                // so they meet only near the rest angle.
                O(D3 + "GuangDianMen/Line", typeof(BoxCollider)).GetComponent<BoxCollider>().isTrigger = true;
                O(D3 + "XianShiQi/TextShow", typeof(TextMesh)); O(D3 + "XianShiQi/BigText", typeof(TextMesh));
                O(D3 + "Pan", typeof(BoxCollider), typeof(Rigidbody));
                // The tray's line sits 2 units to the right of the tray. Placing the gate at
                // DownInterface + (2, 0, 0) puts it where the line rests.
                O(D3 + "Pan/Line", typeof(BoxCollider)).transform.localPosition = new Vector3(2, 0, 0);
                F(D3 + "Pan/Line").GetComponent<BoxCollider>().size = Vector3.one * 0.2f;
                F(D3 + "GuangDianMen/Line").GetComponent<BoxCollider>().size = Vector3.one * 0.2f;
                O(D3 + "Jin/KongXinYuanZhuTi/Pan");
                O(D3 + "DownInterface");
                l.cameraMoveObj = O("CameraManager/Near");
                l.mDSoundParent = O(D2 + "Sound");
                var ui = l.mNiuBaiUI = O(D2 + "Data").AddComponent<WlsyNiuBaiDataItem>();
                ui.mPanShowText = Enumerable.Range(0, 4).Select(i => C<Text>(D2 + "Data/Pan" + i)).ToArray();
                ui.mJinShowText = Enumerable.Range(0, 4).Select(i => C<Text>(D2 + "Data/Jin" + i)).ToArray();
                ui.mJinResult = O(D2 + "Data/Result");
                ui.mJinInput = Field(D2 + "Data/Input");
                ui.mRight = F(D2 + "Data/Input/Right"); ui.mWrong = F(D2 + "Data/Input/Wrong");
            });
            Menu(3);
            Host.Step();
            var pan = F(D3 + "Pan");
            var down = F(D3 + "DownInterface");
            // DownInterface is placed 2.5 units to the right of the tray, matching the drag
            // offset.
            down.transform.position = Beside(pan, 2.5f);
            F(D3 + "GuangDianMen/Line").transform.position = down.transform.position + new Vector3(2, 0, 0);   // at rest
            Drag(pan, 2.5f);
            // The dropped tray snaps exactly onto DownInterface.
            Assert.Equal(down.transform.position, pan.transform.position);
            Assert.True(F(D3 + "Jin").activeSelf);                  // the other body may be chosen now

            // Starting the measurement hides Jin, so the other body can no longer be picked during
            // the timing.
            Host.Click(F(UI + "StartCeLiang"));
            Assert.False(F(D3 + "Jin").activeSelf);
            var gate = F(D3 + "GuangDianMen/Line/TextShow").GetComponent<TextMesh>();
            // RunUntil allows up to 3 s for the first pass to register.
            Assert.True(Host.RunUntil(() => gate.text == "1次", 3));
            Host.RunSeconds(7.5f);
            // 7.5 s after the first pass, the timer already holds 7.230 S and the data panel is
            // up. The gate reaches 10次 within the next 5 s.
            Assert.Equal("7.230 S", F(D3 + "XianShiQi/TextShow").GetComponent<TextMesh>().text);
            Assert.True(F(D2 + "ShowData").activeSelf);
            Assert.True(Host.RunUntil(() => gate.text == "10次", 5));
            // Two more seconds leave the count at 10次, so counting stops at ten passes.
            Host.RunSeconds(2);
            Assert.Equal("10次", gate.text);
            Assert.Equal("0.723", lab.mNiuBaiUI.mPanShowText[0].text);

            // 6.02 is marked wrong and leaves the result hidden. 6.021 is marked right and shows
            // it.
            lab.mNiuBaiUI.mJinInput.text = "6.02";
            Host.Click(F(UI + "YanZhengJieGuo"));
            Assert.True(lab.mNiuBaiUI.mWrong.activeSelf && !lab.mNiuBaiUI.mJinResult.activeSelf);
            lab.mNiuBaiUI.mJinInput.text = "6.021";
            Host.Click(F(UI + "YanZhengJieGuo"));
            Assert.True(lab.mNiuBaiUI.mRight.activeSelf && lab.mNiuBaiUI.mJinResult.activeSelf);
            Clean();
        }

        // I8: the gold piece (12.5 g) on the left pan tips the beam left; a 10 g weight on the right pan keeps it left;
        // the rider swiped 50 steps (1.59 → −0.07, half the scale = 2.5 g) brings it to the middle (±0.15); answers
        // within 12.5 ± 0.15.
        [Fact]
        public void I8_BalanceWeighsWithWeightsAndRider()
        {
            // TianPingManager is added inside the callback. `m` keeps a reference to it for the
            // checks.
            var m = default(TianPingManager);
            var lab = Lab<ar_wlsy_tianping_2018424>(l =>
            {
                Loop.AddComponent<DraSingleFingerLRUD>();
                m = Loop.AddComponent<TianPingManager>();
                l.showText = O(D2 + "ShowText");
                l.text = C<Text>(D2 + "ShowText/Text");
                m.balanceAnimator = C<Animator>(D3 + "Balance");
                m.balanceOpen = C<Animator>(D3 + "Balance/Open");
                m.CeObj = new[] { "jin", "MianHua", "Mu" }.Select(n => O(D3 + n, typeof(BoxCollider)).AddComponent<TianPingItem>()).ToArray();
                m.CeObj[0].quality = 12.5f;
                // The three objects are stacked at x −1.5, with y 0, 3 and 6, so each can be
                // dragged on its own.
                for (int i = 0; i < 3; i++) m.CeObj[i].transform.position = new Vector3(-1.5f, 3 * i, 0);
                m.ObjEnd = O(D3 + "Balance/ObjEnd");
                m.leftPan = O(D3 + "Balance/Left");
                m.RightPan = O(D3 + "Balance/Right");
                m.youMa = O(D3 + "Balance/YouMa");
                // The rider starts at x 1.59, which is the zero end of its scale.
                m.youMa.transform.localPosition = new Vector3(1.59f, 0, 0);
                m.faMaParent = O(D3 + "FaMa");
                O(D3 + "FaMa/10/NieZi"); O(D3 + "FaMa/10/Text", typeof(TextMesh));
                var w = O(D3 + "FaMa/10", typeof(BoxCollider)).AddComponent<TianPingItem>();
                // The weight's own endPosition is under the right pan, and it ends there rather
                // than on faMaEnd.
                w.isFama = true; w.quality = 10; w.endPosition = O(D3 + "Balance/Right/At");
                w.transform.position = new Vector3(1.5f, 0, 0);
                m.faMa = new[] { w };
                m.faMaEnd = O(D3 + "Balance/FaMaEnd");
                m.ctrlYouMan = C<Scrollbar>(D2 + "YouMaBar");
                m.answer = C<InputField>(D2 + "Answer");
                m.yanZheng = C<Button>(D2 + "Check");
                m.ShowResultPosition = O(D2 + "Result");
                m.showBtn = C<Button>(D2 + "ShowResult");
                m.ResultTip = O(D2 + "Tip");
                m.ResultTipText = C<Text>(D2 + "Tip/Text");
                m.bg = O(D2 + "Bg");
                m.fangDaFama = C<Button>(D2 + "FangDa");
                m.CameraMain = F("CameraManager/CameraFinger");
                m.famaPosition = O(D3 + "FaMaView");
                m.mCtrlYouMa = C<Button>(D2 + "CtrlYouMa");
                m.mCameraBack = C<Button>(D2 + "Back/Button");
                m.rightButton = C<Button>(D2 + "RightBtn");
                m.chaneSenButton = C<Button>(D2 + "SceneBtn");
            });
            Menu(3);
            Assert.Equal("选择任意一个被测物体，放置到天平的左面托盘。", Tip());
            bool Beam(string state) { return m.balanceAnimator.GetCurrentAnimatorStateInfo(0).IsName(state); }
            var gold = m.CeObj[0].gameObject;
            // ObjEnd is placed 2 units to the right of the gold piece, the drag offset.
            m.ObjEnd.transform.position = Beside(gold, 2);
            Drag(gold, 2);
            Assert.True(Beam("TianPing_BaseToLeft"));
            // With an object on the pan, the other test objects are hidden.
            Assert.False(m.CeObj[1].gameObject.activeSelf);
            var weight = m.faMa[0].gameObject;
            // faMaEnd is placed 2 units to the left of the weight for the drag.
            m.faMaEnd.transform.position = Beside(weight, -2);
            Drag(weight, -2);
            Host.RunSeconds(0.3f);
            Assert.Equal(m.faMa[0].endPosition.transform.position, weight.transform.position);
            Assert.Equal("10g", weight.transform.Find("Text").GetComponent<TextMesh>().text);
            Assert.True(Beam("TianPing_BaseToLeft"));

            // 50 frames move the rider from 1.59 to −0.07, which is 0.0332 per frame. The pans
            // then carry 10 + 2.5 = 12.5 g, and the beam returns to the middle.
            Turn(m.youMa, 1, 0, 50);
            Assert.Equal(-0.07f, m.youMa.transform.localPosition.x, 3);
            Assert.True(Beam("TianPing_LeftToBase"));

            // The accepted range is 12.35 to 12.65. 12.7 falls outside and 12.4 inside.
            m.answer.text = "12.7";
            Host.Click(m.yanZheng.gameObject);
            Assert.Equal("输入错误！再试试吧！", m.ResultTipText.text);
            m.answer.text = "12.4";
            Host.Click(m.yanZheng.gameObject);
            Assert.Equal("恭喜！输入正确！", m.ResultTipText.text);
            // The result tip closes by itself about 2 s after being shown.
            Host.RunSeconds(2.1f);
            Assert.False(m.ResultTip.activeSelf);
            m.ctrlYouMan.value = 1;                     // the rider bar to its end (+2.5 g) tips the beam right
            // −1.74 is 1.59 − 3.33, twice the half-scale travel, so about 5 g. With 15 g on the
            // right against 12.5 g on the left, the beam tips right.
            Assert.Equal(-1.74f, m.youMa.transform.localPosition.x, 3);
            Assert.True(Beam("TianPing_BaseToRight"));
            Clean();
        }

        // I9: two 10 g weights dragged onto the hook (each 0.25 below the last): the ruler image eases to
        // 50040 − 64382 = −14342 for two weights; typed readings checked as exact strings ("4.03" …).
        [Fact]
        public void I9_YoungsModulusRulerFollowsTheWeights()
        {
            var lab = Lab<ar_wlsy_yangshimoliang_2018424>(l =>
            {
                l.endPosition = O(D3 + "Hook");
                for (int i = 0; i < 3; i++) { O(D3 + "AllFaMa/" + i + "/Text", typeof(TextMesh)); O(D3 + "AllFaMa/" + i + "/NieZi"); O(D3 + "AllFaMa/" + i, typeof(BoxCollider)); }
                l.ruler = (RectTransform)O(D2 + "GongNengBtn/Window/RulerWin/Ruler").transform;
                l.windowShow = O(D2 + "GongNengBtn/Window");
                O(D2 + "GongNengBtn/Window/RulerWin", typeof(RectMask2D));
                l.dataWindow = O(D2 + "GongNengBtn/Data/ShowWindow", typeof(RectMask2D)).transform.parent.gameObject;
                l.inputData = Enumerable.Range(0, 8).Select(i => Field(D2 + "GongNengBtn/Data/ShowWindow/" + i)).ToArray();
                O(D2 + "GongNengBtn/CloseData/Text", typeof(Text));
                l.closeDataBtn = C<Button>(D2 + "GongNengBtn/CloseData");
                l.checkDataBtn = C<Button>(D2 + "GongNengBtn/Check");
            });
            Menu(3);
            Host.Step();
            var w = Enumerable.Range(0, 3).Select(i => F(D3 + "AllFaMa/" + i)).ToArray();
            // The three weights start at View(−3, 0), (−3, 2) and (−3, 4), apart from each other
            // and from the hook.
            for (int i = 0; i < 3; i++) w[i].transform.position = View(-3, 2 * i);
            lab.endPosition.transform.position = View(1, 0);
            // The first weight on the hook shows the data window.
            Drag(w[0], lab.endPosition.transform.position);
            Assert.True(lab.dataWindow.activeSelf);
            Drag(w[1], lab.endPosition.transform.position);
            Host.RunSeconds(0.3f);
            // The second weight hangs 0.5 below the hook, so the first hangs 0.25 below it.
            Assert.Equal(lab.endPosition.transform.position + new Vector3(0, -0.5f, 0), w[1].transform.position);
            Assert.Equal("10g", w[1].transform.Find("Text").GetComponent<TextMesh>().text);
            // 20 s is enough for the ruler image to ease all the way to its two-weight reading.
            Host.RunSeconds(20);
            Assert.Equal(-14342f, lab.ruler.anchoredPosition3D.y);

            // "4.03" is marked right and "4.8" wrong. Field 2 is left empty and unmarked.
            lab.inputData[0].text = "4.03"; lab.inputData[1].text = "4.8";
            Host.Click(lab.checkDataBtn.gameObject);
            Assert.True(Mark(lab.inputData[0], "Right") && Mark(lab.inputData[1], "Wrong"));
            Assert.False(Mark(lab.inputData[2], "Right") || Mark(lab.inputData[2], "Wrong"));
            Menu(1); Menu(3);                           // re-entering takes the ruler back to its rest reading
            Host.RunSeconds(20);
            // After re-entering, the ruler eases back to its rest reading of −10383.
            Assert.Equal(-10383f, lab.ruler.anchoredPosition3D.y);
            Clean();
        }

        // I10: the spring dragged onto the hanger starts the scale at 3185; a weight dropped into the hanger counts 1:
        // spring to 0.92, sight to its first stop, scale to 1618; readings 10 … 20 inside their bounds give
        // deltaX = (16+18+20−10−12−14)·0.33333 = 6.00 mm and K = 0.00588/deltaX/0.001 = 0.98 N/m; one outside or not a number, marked wrong, no result.
        [Fact]
        public void I10_JollyBalanceSpringConstant()
        {
            var lab = Lab<ar_wulishiyan_jiaolvshicheng>(l =>
            {
                // The spring starts at y 5, away from the hanger, and only reaches it by being
                // dragged.
                l.tanhuang = At(D3 + "modelw/tanghuang", 0, 5, 0, typeof(BoxCollider));   // away from the hanger
                O(D3 + "modelw/fama/Text", typeof(TextMesh)); O(D3 + "modelw/fama/NieZi");
                l.fama = new[] { At(D3 + "modelw/fama", 0, -5, 0, typeof(BoxCollider)) };
                // The hanger is a trigger with a Rigidbody. Both the spring and the weight are
                // dropped onto it.
                l.beiPengZhuangWu = O(D3 + "Hanger", typeof(BoxCollider), typeof(Rigidbody));
                l.beiPengZhuangWu.GetComponent<BoxCollider>().isTrigger = true;
                O(D3 + "TangHuangGua");
                // Six hanger positions: after one weight, the weight sits at Pos6[1].
                l.Pos6 = Enumerable.Range(0, 6).Select(i => O(D3 + "Hanger/Pos/" + i).transform).ToArray();
                l.moveToBack = O(D3 + "Back").transform;
                l.moveObj = O(D3 + "Sight");
                // The sight stops are at x 5, y 0 to 4. The first weight moves the sight to stop
                // 0.
                l.movePos = Enumerable.Range(0, 5).Select(i => At(D3 + "SightPos/" + i, 5, i).transform).ToArray();
                l.diSanXian = O(D3 + "Sight/Line3");
                l.gongnengBtn = O(D2 + "GongNengBtn");
                l.renderCam = O("CameraManager/RenderCam");
                l.t2 = C<Text>(D2 + "GongNengBtn/Window/Text");
                l.ShowData = O(D2 + "GongNengBtn/Data");
                l.AniWindows = O(D2 + "GongNengBtn/Ani");
                l.duibiao = O(D2 + "GongNengBtn/Ani/Scale").transform;
                l.myText = Enumerable.Range(0, 3).Select(i => C<Text>(D2 + "GongNengBtn/Data/Result" + i)).ToArray();
                l.myObjs = new[] { O(D2 + "GongNengBtn/Data/Obj0"), O(D2 + "GongNengBtn/Data/Obj1") };
                l.input = Enumerable.Range(0, 6).Select(i =>
                {
                    foreach (var c in new[] { "Placeholder", "Text", "Error", "Right" }) O(D2 + "GongNengBtn/Data/In" + i + "/" + c, typeof(Image));
                    return O(D2 + "GongNengBtn/Data/In" + i, typeof(InputField));
                }).ToArray();
                // Reading i must lie in [MinArray[i], MaxArray[i]]. For example, reading 0 has
                // bounds 9 to 11 and reading 5 has bounds 19 to 21.
                l.MinArray = new float[] { 9, 11, 13, 15, 17, 19 };
                l.MaxArray = new float[] { 11, 13, 15, 17, 19, 21 };
                Wired(D2 + "GongNengBtn/Check", l.CheckData);
            });
            Menu(3);
            // Leaving before the spring is hung hides the function buttons.
            Menu(1);                                    // leaving before the spring is hung
            Assert.False(lab.gongnengBtn.activeSelf);
            Menu(3);
            var spring = lab.tanhuang;
            spring.transform.position = View(-3, 0);
            lab.fama[0].transform.position = View(-3, -2.5f);
            // The spring dropped on the hanger ends at local (0, 0, 2.108) and turns on the render
            // camera.
            Drag(spring, lab.beiPengZhuangWu.transform.position);
            Assert.Equal(new Vector3(0, 0, 2.108f), spring.transform.localPosition);
            Assert.True(lab.renderCam.activeSelf);
            // After 3 s the scale reaches 3185 and the data panel shows.
            Host.RunSeconds(3);
            Assert.Equal(3185f, lab.duibiao.localPosition.y, 2);
            Assert.True(lab.ShowData.activeSelf);

            // The weight dropped into the hanger sets HintCounts to 1 and moves the sight at once.
            // After 3 s the spring's z scale is 0.92, the weight is at Pos6[1] and the scale is at
            // 1618.
            Drag(lab.fama[0], lab.beiPengZhuangWu.transform.position);
            Assert.Equal(1, lab.HintCounts);
            Assert.Equal(lab.movePos[0].position, lab.moveObj.transform.position);
            Host.RunSeconds(3);
            Assert.Equal(0.92f, spring.transform.localScale.z, 3);
            Assert.Equal(lab.Pos6[1].position, lab.fama[0].transform.position);
            Assert.Equal(1618f, lab.duibiao.localPosition.y, 2);

            // "x" is not a number and "22" is above 21. Both get Error, while "10" gets Right, and
            // no result is shown.
            var readings = new[] { "10", "x", "14", "16", "18", "22" };
            var fields = lab.input.Select(i => i.GetComponent<InputField>()).ToArray();
            for (int i = 0; i < 6; i++) fields[i].text = readings[i];
            var check = F(D2 + "GongNengBtn/Check");
            Host.Click(check);
            Assert.True(fields[5].transform.Find("Error").gameObject.activeSelf && fields[0].transform.Find("Right").gameObject.activeSelf);
            Assert.True(fields[1].transform.Find("Error").gameObject.activeSelf);
            Assert.False(lab.myObjs[0].activeSelf);
            // With "12" and "20" every reading is in bounds, the result shows, and deltaX =
            // (16+18+20−10−12−14)·0.33333 = 6.00.
            fields[1].text = "12";
            fields[5].text = "20";
            Host.Click(check);
            Assert.True(lab.myObjs[0].activeSelf);
            Assert.Equal("6.00mm", lab.myText[0].text);
            Assert.Equal(0.98, double.Parse(lab.myText[2].text, System.Globalization.CultureInfo.InvariantCulture), 4);
            Clean();
        }

        // I11: each "开始测试" lengthens the rod by 0.001 and tilts the lever by atan(8·ΔL)·180/π (0.458°, then
        // 0.917°), heats it and shows the next temperature (29.6°, then 30.9°); a reading inside its bounds moves on.
        [Fact]
        public void I11_LinearExpansionTiltsTheLever()
        {
            const string UI = D2 + "GongNengBtn/";
            var lab = Lab<ar_wulishiyan_jinshupengzhangxishu>(l =>
            {
                l.MetelBar = O(D3 + "Bar");
                l.Mechine = O(D3 + "Lever").transform;
                l.Shenchang = O(D3 + "Lever/Arm");
                l.hot = C<MeshRenderer>(D3 + "Bar/Hot");
                l.guang1 = O(D3 + "Light1"); l.guang2 = O(D3 + "Light2");
                l.wendu = C<TextMesh>(D3 + "Thermo");
                l.FuncFrame = O(UI + "Func");
                l.ShowData = O(UI + "Data");
                l.Fangdajing = O(UI + "Lens");
                l.ShowDataText = C<Text>(UI + "Func/DataText");
                l.WindowShow = O(UI + "Window");
                l.rules1 = O(UI + "Window/Rule1"); l.rules2 = O(UI + "Window/Rule2");
                l.allRulePos = Enumerable.Range(0, 9).Select(i => O(UI + "Window/Pos" + i).transform).ToArray();
                l.allWenDu = Enumerable.Range(0, 9).Select(i => C<Text>(UI + "Data/T" + i)).ToArray();
                l.allFields = Enumerable.Range(0, 9).Select(i =>
                {
                    foreach (var c in new[] { "Placeholder", "Text", "Error", "Right" }) O(UI + "Data/In" + i + "/" + c, typeof(Image));
                    return C<InputField>(UI + "Data/In" + i);
                }).ToArray();
                // Only two bounds are given: reading 0 between 29.5 and 29.7, and reading 1
                // between 30.8 and 31.
                l.MinArray = new[] { 29.5f, 30.8f }; l.MaxArray = new[] { 29.7f, 31f };
                l.startCeShi = Wired(UI + "Func/Start", l.StartExperimemt);
                Wired(UI + "Func/Check", l.CheckOne);
            });
            Menu(3);
            var start = lab.startCeShi.gameObject;
            // The first start gives ΔL 0.001: atan(0.008) ≈ 0.0080 rad ≈ 0.4584°. The Start button
            // is disabled while the rod heats.
            Host.Click(start);
            Assert.Equal(0.4584f, lab.Mechine.localEulerAngles.x, 3);
            Assert.Equal("29.6", lab.allWenDu[0].text);
            Assert.False(lab.startCeShi.enabled);
            // After 3 s the thermometer shows the temperature, the button is enabled again, and
            // the ruler window with rule 1 is open.
            Host.RunSeconds(3);
            Assert.Equal("29.6°", lab.wendu.text);
            Assert.True(lab.startCeShi.enabled && lab.WindowShow.activeSelf && lab.rules1.activeSelf);
            var check = F(UI + "Func/Check");
            Host.Click(check);                          // an empty field is marked wrong and stays the one to check
            Assert.True(lab.allFields[0].transform.Find("Error").gameObject.activeSelf);
            lab.allFields[0].text = "29.6";
            Host.Click(check);
            Assert.True(lab.allFields[0].transform.Find("Right").gameObject.activeSelf);

            Host.Click(start);
            // The second start gives ΔL 0.002: atan(0.016) ≈ 0.9166°.
            Assert.Equal(0.9167f, lab.Mechine.localEulerAngles.x, 3);
            Assert.Equal("30.9", lab.allWenDu[1].text);
            Host.RunSeconds(3);
            Assert.Equal("30.9°", lab.wendu.text);
            // 31 equals MaxArray[1] and is still marked Error, so the upper bound is not accepted.
            lab.allFields[1].text = "31";
            Host.Click(check);
            Assert.True(lab.allFields[1].transform.Find("Error").gameObject.activeSelf);
            Clean();
        }

        // I12: "线偏振光" shows its machine, tip and (after 0.5 s) its image; each P1 press turns the polarizer −90°
        // over 2 s, odd presses dim the image to 0.1 (extinction), even ones restore it; circular light never dims.
        [Fact]
        public void I12_PolarisedLightExtinctionEveryQuarterTurn()
        {
            const string UI = D2 + "GongNengBtn/";
            var lab = Lab<ar_wulishiyan_pianzhenguang>(l =>
            {
                // Each of the five light types has a machine, a function button group and an
                // image, all kept in index order.
                l.fiveMachine = Enumerable.Range(0, 5).Select(i => O(D3 + "Machine" + i)).ToArray();
                l.fiveGongBtn = Enumerable.Range(0, 5).Select(i => O(UI + "Gong" + i)).ToArray();
                l.fiveIma = Enumerable.Range(0, 5).Select(i => C<Image>(UI + "Ima" + i)).ToArray();
                l.xianPzp = O(D3 + "Machine0/P1");
                l.YuanPzp = O(D3 + "Machine1/P1"); l.boPian1 = O(D3 + "Machine1/BoPian", typeof(BoxCollider));
                l.ZiRanPzp = O(D3 + "Machine2/P1"); l.boPian2 = O(D3 + "Machine2/BoPian", typeof(BoxCollider));
                l.buFenP1 = O(D3 + "Machine3/P1", typeof(BoxCollider)); l.buFenP2 = O(D3 + "Machine3/P2", typeof(BoxCollider));
                l.buFenBoPian = O(D3 + "Machine3/BoPian", typeof(BoxCollider));
                l.tuoYuanP1 = O(D3 + "Machine4/P1", typeof(BoxCollider)); l.tuoYuanP2 = O(D3 + "Machine4/P2", typeof(BoxCollider));
                l.tuoYuanBoPian = O(D3 + "Machine4/BoPian", typeof(BoxCollider));
                // k is copied on each pass, so each lambda calls IniActive with its own index
                // rather than the loop's final value.
                for (int i = 0; i < 5; i++) { int k = i; Wired(UI + "Type" + k, () => l.IniActive(k)); }
                Wired(UI + "Gong0/Rotate", l.XianRotate);
                Wired(UI + "Gong1/Rotate", l.YuanPianRotate);
            });
            Menu(3);
            // At entry no machine is shown until a type is picked.
            Assert.False(lab.fiveMachine.Any(m => m.activeSelf));
            Host.Click(F(UI + "Type0"));
            Assert.True(lab.fiveMachine[0].activeSelf && lab.fiveGongBtn[0].activeSelf);
            Assert.Equal("旋转偏振片P1,有消光现象,即为线偏振光.", Tip());
            // The image appears 0.5 s after picking, so 0.6 s is waited.
            Host.RunSeconds(0.6f);
            Assert.True(lab.fiveIma[0].gameObject.activeSelf);
            var p1 = F(UI + "Gong0/Rotate");
            // One press turns P1 −90° over 2 s, so localEulerAngles.z reads 270. A second press
            // gives 180.
            Host.Click(p1);
            Host.RunSeconds(2.1f);
            Assert.Equal(270f, lab.xianPzp.transform.localEulerAngles.z, 2);
            Assert.Equal(0.1f, lab.fiveIma[0].color.a, 3);
            Host.Click(p1);
            Host.RunSeconds(2.1f);
            Assert.Equal(180f, lab.xianPzp.transform.localEulerAngles.z, 2);
            Assert.Equal(1f, lab.fiveIma[0].color.a, 3);

            // Picking another type hides the first machine and puts the linear polarizer back at
            // 0°.
            Host.Click(F(UI + "Type1"));
            Assert.True(lab.fiveMachine[1].activeSelf && !lab.fiveMachine[0].activeSelf);
            Assert.Equal(0f, lab.xianPzp.transform.localEulerAngles.z);
            // Circular light keeps its image at full alpha after a press.
            Host.Click(F(UI + "Gong1/Rotate"));
            Host.RunSeconds(2.1f);
            Assert.Equal(1f, lab.fiveIma[1].color.a, 3);

            Host.Click(F(UI + "Type0"));                // picking the type again lights the dimmed image
            // After re-picking, the polarizer starts from 0° again, so the first press is odd and
            // dims the image.
            Host.Click(p1);
            Host.RunSeconds(2.1f);
            Assert.Equal(0.1f, lab.fiveIma[0].color.a, 3);
            Host.Click(F(UI + "Type0"));
            Host.RunSeconds(0.6f);
            Assert.Equal(1f, lab.fiveIma[0].color.a, 3);
            Clean();
        }

        // I13: the wire dragged to the anvil ("HintObj") snaps to "tongsiTopos" and frees the thimble; each downward
        // swipe turns it 0.2° (travel angle·0.1): 25 swipes = 5°, travel 0.5; in the end window 717..720 the coarse turn
        // stops and the reading is asked for; answers strictly inside (5.066, 5.07).
        [Fact]
        public void I13_MicrometerThimbleTravel()
        {
            const string UI = D2 + "GongNengBtn/";
            var lab = Lab<ar_wulishiyan_qianfenchi>(l =>
            {
                Loop.AddComponent<DraSingleFingerLRUD>();
                l.rotate1 = O(D3 + "Thimble", typeof(BoxCollider)).transform;
                l.rotate2 = O(D3 + "Sleeve").transform;
                l.move = O(D3 + "Spindle").transform;
                // valueMax is 100.
                l.valueMax = 100;
                l.TongSiObj = At(D3 + "TongSi", 0, 5, 0, typeof(BoxCollider), typeof(Rigidbody));
                // tongsiTopos is at z 3, in front of the anvil trigger HintObj at the origin.
                O(D3 + "tongsiBase"); At(D3 + "tongsiTopos", 0, 0, 3);
                At(D3 + "HintObj", 0, 0, 0, typeof(BoxCollider)).GetComponent<BoxCollider>().isTrigger = true;
                l.GongNengObj = O(UI + "Func");
                l.Input = C<InputField>(UI + "Func/Input");
                l.CheckObj = O(UI + "Func/Result");
                l.CheckText = C<Text>(UI + "Func/Result/Text");
                l.toMovePos = O("CameraManager/Near");
                Wired(UI + "Func/Check", l.CheckEvents);
            });
            Menu(3);
            var wire = lab.TongSiObj;
            wire.transform.position = View(-3, 0);
            // The wire dropped on HintObj snaps to tongsiTopos within 0.6 s and enables the
            // thimble's collider.
            Drag(wire, F(D3 + "HintObj").transform.position);
            Host.RunSeconds(0.6f);
            Assert.Equal(F(D3 + "tongsiTopos").transform.position, wire.transform.position);
            Assert.Equal("上下滑动屏幕转动微分筒来测量铜丝直径", Tip());
            Assert.True(lab.rotate1.GetComponent<BoxCollider>().enabled);

            var thimble = lab.rotate1.gameObject;
            // 25 downward frames at 0.2° each give 5°. Travel is angle·0.1, which gives 0.5.
            Turn(thimble, 0, -1, 25);
            Assert.Equal(5f, lab.rotate1.localEulerAngles.z, 3);
            Assert.Equal(0.5f, lab.rotate1.localPosition.z, 4);
            // 3570 more frames bring baseValue into 717 to 720, where the coarse turn stops. Five
            // further frames leave it in that window.
            Turn(thimble, 0, -1, 3570);
            Assert.InRange(lab.baseValue, 717, 720);
            Assert.Equal("读数，并填入输入框中并检查", Tip());
            Turn(thimble, 0, -1, 5);
            Assert.InRange(lab.baseValue, 717, 720);

            var check = F(UI + "Func/Check");
            // 5.068 lies strictly between 5.066 and 5.07 and is right. 5.07 equals the upper bound
            // and is wrong.
            lab.Input.text = "5.068";
            Host.Click(check);
            Assert.Equal("读数正确", lab.CheckText.text);
            Assert.True(lab.CheckObj.activeSelf);
            lab.Input.text = "5.07";
            Host.Click(check);
            Assert.Equal("读数错误", lab.CheckText.text);
            Clean();
        }

        // I14: "开始" brings the wave; a two-finger clockwise twist steps the coarse knob +10 an event: 45 steps = 450
        // (outside 468..520: the wave spins), 50 = 500, inside (480, 520): 498.58, a still wave; the six-digit
        // display shows 4 9 8 . 5 8, and at most 999.99.
        [Fact]
        public void I14_OscilloscopeTwistToTheFrequency()
        {
            const string UI = D2 + "GongNengBtn/";
            var knob = default(ar_wulishiyan_twist);
            var lab = Lab<ar_wulishiyan_shiboqi>(l =>
            {
                // EasyTouch on the loop turns the two-finger touches into the twist gesture the
                // knob reacts to.
                Loop.AddComponent<EasyTouch>();
                l.xianLan = O(D3 + "XianLan");
                l.GongnengFrame = O(UI + "Frame");
                // The knob panel is hidden until the wave has been started.
                l.CamerAdd = O(UI + "Knob");
                l.CamerAdd.SetActive(false);
                l.StartDataBtn = C<Button>(UI + "Frame/Start");
                l.ToCamPos = O("CameraManager/Far"); l.ToCamPosMiddle = O("CameraManager/Middle");
                var ctr = O(D3 + "Screen").AddComponent<shuzictr>();
                // Eleven sprites, "0" to "9" and ".", are shared by the six display digits.
                // Display reads them back by sprite name.
                var sprites = Enumerable.Range(0, 11).Select(i => Sprite(i < 10 ? i.ToString() : ".")).ToArray();
                for (int i = 0; i < 6; i++) O(D3 + "Screen/" + i, typeof(Image)).AddComponent<shuzi>().allsprite = sprites;
                knob = O(UI + "Knob/Twist").AddComponent<ar_wulishiyan_twist>();
                knob.myctr = ctr; knob.xian = l.xianLan;
                knob.t1 = C<Text>(UI + "Knob/T1"); knob.t2 = C<Text>(UI + "Knob/T2");
            });
            Menu(3);
            Host.Click(lab.StartDataBtn.gameObject);
            Host.RunSeconds(1.1f);
            Assert.True(lab.xianLan.activeSelf);
            // `angle` persists across Twist calls, so each twist carries on from the last finger
            // position.
            float angle = 90;
            void Twist(int events)
            {
                // The finger pair sits 100 px either side of (640, 360) and turns 3° clockwise per
                // frame. `events` + 1 frames give `events` turning steps. For example, Twist(45)
                // runs from 90° to −45°, which is 45 steps × 10 = 450.
                for (int i = 0; i <= events; i++, angle -= 3)
                {
                    var d = new Vector2(Mathf.Cos(angle * Mathf.Deg2Rad), Mathf.Sin(angle * Mathf.Deg2Rad)) * 100;
                    Host.SetTouches(new Touch { phase = TouchPhase.Moved, position = new Vector2(640, 360) - d },
                                    new Touch { fingerId = 1, phase = TouchPhase.Moved, position = new Vector2(640, 360) + d });
                    Host.Step();
                }
                // This undoes the last decrement, so the next call's first frame repeats the final
                // position and adds no turn.
                angle += 3;
                Host.SetTouches();
                Host.Step();
            }
            Twist(45);
            Assert.Equal("450.00", knob.t2.text);
            // At 450, outside 468 to 520, Torotate is 800 and the wave spins.
            Assert.Equal(800f, knob.Torotate);
            Twist(5);
            Assert.Equal("500.00", knob.t1.text);
            Assert.Equal("498.58", knob.t2.text);
            // One frame later Torotate is 0: inside the window, the wave stands still.
            Host.Step();
            Assert.Equal(0f, knob.Torotate);
            string Display() { return string.Concat(lab.GetComponentsInChildren<shuzi>().Select(d => d.myIma.sprite.name)); }
            Assert.Equal("498.58", Display());
            Twist(55);                                  // 1050: the display holds at its limit, 999.99
            Assert.Equal("1050.00", knob.t2.text);
            Assert.Equal("999.99", Display());
            Clean();
        }

        // I15: each ball dragged onto the cylinder mouth drops through the two light gates (start 10.00–10.99 s, stop
        // 50.00–50.99 s, random); after three falls tavg = (t1+t2+t3)·0.3333, viscosity tavg·0.01665, error |η − 0.6|;
        // answers inside η·(0.95, 1.05).
        [Fact]
        public void I15_ViscosityFromThreeFalls()
        {
            const string UI = D2 + "GongNengBtn/";
            // The fixed seed makes the random gate times the same on every run, while the checks
            // still only use ranges.
            UnityEngine.Random.InitState(15);
            var lab = Lab<ar_wulishiyan_yetilianzhixishu>(l =>
            {
                // The two gates are at x 5, y 2 and y −2. The ball passes the start gate first and
                // then the stop gate.
                l.shanObj = new[] { At(D3 + "Gate0", 5, 2, 0, typeof(BoxCollider)), At(D3 + "Gate1", 5, -2, 0, typeof(BoxCollider)) };
                foreach (var g in l.shanObj) { g.GetComponent<BoxCollider>().isTrigger = true; O(g, "A/B/Flash", typeof(MeshRenderer)); }
                l.xiaoGangQiu = Enumerable.Range(0, 3).Select(i =>
                {
                    O(D3 + "Tray" + i + "/gangqiu/NieZi");
                    return At(D3 + "Tray" + i + "/gangqiu", -8, 2 * i, 0, typeof(BoxCollider), typeof(Rigidbody));
                }).ToArray();
                // The balls end at dropDownOverPos, dropDownOverPos2 and dropDownOverPos3, at y
                // −4, −4.5 and −5, one per fall.
                At(D3 + "dropDownStartPos", 5, 5); At(D3 + "dropDownOverPos", 5, -4); At(D3 + "dropDownOverPos2", 5, -4.5f); At(D3 + "dropDownOverPos3", 5, -5);
                // The mouth trigger is later moved to View(1, 0), and every ball is dragged onto
                // it.
                At(D3 + "dropobj", 0, 8, 0, typeof(BoxCollider)).GetComponent<BoxCollider>().isTrigger = true;
                l.TimeText = C<TextMesh>(D3 + "Time");
                l.JiSuanChuangKou = O(UI + "Window");
                l.allText = Enumerable.Range(0, 6).Select(i => C<Text>(UI + "Window/T" + i)).ToArray();
                l.gongShiAni = new[] { O(UI + "Window/Formula") };
                l.gongnengList = O(UI + "List");
                l.input = C<InputField>(UI + "Window/Input");
                l.CheckObj = O(UI + "Window/Check");
                l.CheckData = C<Text>(UI + "Window/Check/Text");
                l.jisuantext = C<Text>(UI + "List/DataText");
                Wired(UI + "Window/CheckBtn", l.Check);
            });
            Menu(3);
            var mouth = F(D3 + "dropobj");
            mouth.transform.position = View(1, 0);
            for (int i = 0; i < 3; i++)
            {
                var ball = lab.xiaoGangQiu[i];
                ball.transform.position = View(-3, 1.5f * i);
                Drag(ball, mouth.transform.position);
                Host.RunSeconds(3.2f);
                Assert.Equal(F(D3 + (i == 0 ? "dropDownOverPos" : "dropDownOverPos" + (i + 1))).transform.position, ball.transform.position);
                // Each time is stop minus start, which lies between 50.00 − 10.99 = 39.01 and
                // 50.99 − 10.00 = 40.99.
                Assert.InRange(float.Parse(lab.allText[i].text, System.Globalization.CultureInfo.InvariantCulture), 39.01f, 40.99f);
            }
            Assert.Equal(3, lab.indexJiShu);
            Assert.True(lab.JiSuanChuangKou.activeSelf && lab.gongShiAni[0].activeSelf);
            float t(int i) { return float.Parse(lab.allText[i].text, System.Globalization.CultureInfo.InvariantCulture); }
            // The same formulas are worked out here from the displayed times, so the window's
            // texts can be compared exactly.
            float tavg = (t(0) + t(1) + t(2)) * 0.3333f, eta = tavg * 0.01665f;
            Assert.Equal(tavg.ToString("f2"), lab.allText[3].text);
            Assert.Equal(eta.ToString("0.00"), lab.allText[4].text);
            Assert.Equal(Mathf.Abs(eta - 0.6f).ToString("0.00"), lab.allText[5].text);

            var check = F(UI + "Window/CheckBtn");
            // η·1.04 lies inside η·(0.95, 1.05) and is right. η·1.06 lies outside, and an empty
            // entry is also wrong.
            lab.input.text = (eta * 1.04f).ToString(System.Globalization.CultureInfo.InvariantCulture);
            Host.Click(check);
            Assert.Equal("输入正确", lab.CheckData.text);
            lab.input.text = (eta * 1.06f).ToString(System.Globalization.CultureInfo.InvariantCulture);
            Host.Click(check);
            Assert.Equal("输入错误", lab.CheckData.text);
            lab.input.text = "";
            Host.Click(check);
            Assert.Equal("输入错误", lab.CheckData.text);

            void Fall(GameObject ball) { ball.transform.position = View(-3, 0); Drag(ball, mouth.transform.position); Host.RunSeconds(3.2f); }
            Fall(lab.xiaoGangQiu[0]);                   // a fourth ball falls to the first bottom again
            Assert.Equal(F(D3 + "dropDownOverPos").transform.position, lab.xiaoGangQiu[0].transform.position);
            Fall(lab.xiaoGangQiu[1]);
            Menu(1); Menu(3);                           // re-entering starts the count afresh
            Fall(lab.xiaoGangQiu[2]);
            // After re-entering, the count restarts, so the ball dropped after it is count 1.
            Assert.Equal(1, lab.indexJiShu);
            Clean();
        }

        // I16: the coin dragged into the jaws ("hitpos") frees the slider; swipes move it 0.05 a step in [−5, 0.5] and it
        // locks at 0.5 ("suoding"); answers 25.02 or 25.04; after "重置" the slider is at −3 and moves on from there.
        [Fact]
        public void I16_VernierCaliperClosesOnTheCoin()
        {
            const string UI = D2 + "GongNengBtn/";
            var lab = Lab<ar_wulishiyan_youbiaokachi>(l =>
            {
                Loop.AddComponent<DraSingleFingerLRUD>();
                // The coin starts at y 6, away from the jaws' trigger at the origin.
                l.coin = At(D3 + "Coin", 0, 6, 0, typeof(BoxCollider), typeof(Rigidbody));
                At(D3 + "hitpos", 0, 0, 0, typeof(BoxCollider)).GetComponent<BoxCollider>().isTrigger = true;
                l.huadongkuai = O(D3 + "Caliper/Slider");
                l.suoDingAni = C<Animator>(D3 + "Caliper");
                l.topos = O("CameraManager/Near");
                l.gongNengBtn = O(UI + "Func");
                l.input = C<InputField>(UI + "Func/Input");
                l.Result = O(UI + "Func/Result");
                l.resultText = C<Text>(UI + "Func/Result/Text");
                l.jiancha = Wired(UI + "Func/Check", l.CheckResult);
                Wired(UI + "Func/Reset", l.ResetActive);
            });
            Menu(3);
            Assert.Equal("拖动硬币到游标卡尺外量爪附近", Tip());
            var hit = F(D3 + "hitpos");
            lab.coin.transform.position = View(-3, 0);
            // The coin dropped on hitpos snaps there and frees the slider.
            Drag(lab.coin, hit.transform.position);
            Assert.Equal(hit.transform.position, lab.coin.transform.position);
            Assert.Equal("左右滑动游标，测量硬币", Tip());
            var slider = lab.huadongkuai.transform;
            // Four frames to the right move the slider 0.05 each, to −0.2. Then 16 frames to the
            // left would reach 0.6, but it stops at 0.5 and locks.
            Swipe(1, 0, 4);
            Assert.Equal(-0.2f, slider.localPosition.x, 4);
            Swipe(-1, 0, 16);
            Assert.Equal(0.5f, slider.localPosition.x, 4);
            Assert.True(lab.suoDingAni.GetCurrentAnimatorStateInfo(0).IsName("suoding"));
            Assert.Equal("读取游标卡尺的读数，将数据填入输入框并检查。", Tip());

            // 25.03 is marked wrong and 25.04 right. Empty input is wrong as well.
            lab.input.text = "25.03";
            Host.Click(lab.jiancha.gameObject);
            Assert.Equal("读数错误", lab.resultText.text);
            lab.input.text = "25.04";
            Host.Click(lab.jiancha.gameObject);
            Assert.Equal("读数正确", lab.resultText.text);
            lab.input.text = "";                        // empty input is judged wrong
            Host.Click(lab.jiancha.gameObject);
            Assert.Equal("读数错误", lab.resultText.text);

            // Reset puts the slider at −3 at once.
            Host.Click(F(UI + "Func/Reset"));
            Assert.Equal(-3f, slider.localPosition.x);
            Host.RunSeconds(2.5f);                      // the camera back from the close-up
            Drag(lab.coin, hit.transform.position);
            // One frame to the left after the reset moves the slider from −3 to −2.95.
            Swipe(-1, 0);
            Assert.Equal(-2.95f, slider.localPosition.x, 4);
            Clean();
        }
    }
}
