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
        const string D3 = "ModelManager/BaseModel/MoveObj/ModelDo/", D2 = "UIManager/UI/CanvasMenuCtr/";
        static GameObject Loop;

        // The object at this path under the parent (made on the way), with these components.
        static GameObject O(GameObject parent, string path, params Type[] types)
        {
            var t = parent.transform;
            foreach (var n in path.Split('/'))
            {
                var c = t.Find(n);
                if (c == null) { c = new GameObject(n).transform; c.SetParent(t, false); }
                t = c;
            }
            foreach (var type in types) if (t.GetComponent(type) == null) t.gameObject.AddComponent(type);
            return t.gameObject;
        }
        static GameObject O(string path, params Type[] types) { return O(Loop, path, types); }
        static T C<T>(string path) where T : Component { return O(path, typeof(T)).GetComponent<T>(); }
        static GameObject At(string path, float x, float y = 0, float z = 0, params Type[] types)
        {
            var go = O(path, types);
            go.transform.position = new Vector3(x, y, z);
            return go;
        }
        // An answer field with its "Right" and "Wrong" marks.
        static InputField Field(string path)
        {
            O(path + "/Right"); O(path + "/Wrong");
            return C<InputField>(path);
        }
        static bool Mark(InputField f, string mark) { return f.transform.Find(mark).gameObject.activeSelf; }
        // A button wired (as in the scene) to a public method of the lab.
        static Button Wired(string path, UnityEngine.Events.UnityAction action)
        {
            var b = C<Button>(path);
            b.onClick.AddListener(action);
            return b;
        }

        // The lab's GameLoop: managers (UI, sound, camera, model, class states, tips), menu buttons btn_1..btn_4, tip
        // boxes, camera rig and model holders; `scene` adds the lab's own objects before the loop wakes, then Start runs.
        static T Lab<T>(Action<T> scene = null) where T : MonoBehaviour
        {
            World.Reset();
            Loop = new GameObject("GameLoop");
            Loop.SetActive(false);
            for (int i = 1; i <= 4; i++) O("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent/btn_" + i, typeof(Button));
            O("UIManager/UI/CanvasMenu/MainPanel/mian_windows/MainName", typeof(Text));
            O(D2 + "GongNengBtn");
            foreach (var tip in new[] { "TipManager", D2 + "Tip2" })
            {
                O(tip + "/TipShow/ShowPanel/Text", typeof(Text));
                O(tip + "/TipShow/ShowPanel/Close", typeof(Button));
            }
            var cam = O("CameraManager/CameraFinger/Main Camera", typeof(Camera));
            cam.tag = "MainCamera";
            cam.transform.localPosition = new Vector3(0, 0, -10);
            O("SoundManager");
            O("ModelManager/BaseModel/MoveObj", typeof(BoxCollider));
            O("ModelManager/BaseModel/MoveObj/Model");
            O(D3.TrimEnd('/'));
            var m = Loop.AddComponent<WxlManagerCtrl>();
            m.useUIManager = m.useSoundManager = m.useCameraManager = m.useModelManager = m.useClassStateManager = m.useTipManager = true;
            var lab = Loop.AddComponent<T>();
            scene?.Invoke(lab);
            Loop.SetActive(true);
            Host.Step();
            return lab;
        }

        static void Menu(int n) { Host.Click(GameObject.Find("GameLoop/UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent/btn_" + n)); Host.Step(); }
        // The tip shown (laid out by PaiBanText: indent and line breaks taken out).
        static string Tip() { return new string(GameObject.Find("GameLoop/TipManager/TipShow/ShowPanel/Text").GetComponent<Text>().text.Where(c => !char.IsWhiteSpace(c)).ToArray()); }

        static void Pointer(GameObject go, ExecuteEvents.EventFunction<IPointerDownHandler> down)
        {
            ExecuteEvents.Execute(go, new PointerEventData(EventSystem.current) { pointerPress = go }, down);
        }
        static void Down(GameObject go) { Pointer(go, ExecuteEvents.pointerDownHandler); }
        static void Up(GameObject go)
        {
            ExecuteEvents.Execute(go, new PointerEventData(EventSystem.current) { pointerPress = go }, ExecuteEvents.pointerUpHandler);
        }

        // One frame of a one-finger swipe (Unity maps it to the mouse axes).
        static void Swipe(float x, float y, int frames = 1)
        {
            for (int i = 0; i < frames; i++)
            {
                Host.SetTouches(new Touch { phase = TouchPhase.Moved, position = new Vector2(640, 400) });
                Host.SetAxis("Mouse X", x);
                Host.SetAxis("Mouse Y", y);
                Host.Step();
            }
            Host.SetTouches();
            Host.SetAxis("Mouse X", 0); Host.SetAxis("Mouse Y", 0);
        }
        // Press a part, swipe, release.
        static void Turn(GameObject part, float x, float y, int frames)
        {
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
                for (int i = 0; i < 7; i++) wires[i] = O(D3 + "Xian/" + i);
                for (int i = 0; i < 6; i++)
                {
                    l.AllHint6[i] = O(D3 + "Hint/" + i);
                    l.allXianDianji[i] = O(D3 + "Point/" + i, typeof(Button)).AddComponent<ar_xianlandianji>();
                    l.allXianDianji[i].xianlan = wires[i];
                }
                l.field = C<InputField>(D2 + "GongNengBtn/Input");
                l.resultText = C<Text>(D2 + "GongNengBtn/Result/Text");
                Wired(D2 + "GongNengBtn/Check", l.CheckMark);
            });
            Menu(3);
            Assert.Equal("首先调节滑动变阻器(0～50Ω)的阻值", Tip());
            Assert.Equal("50Ω", lab.huaKuaiText.text);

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
            Assert.True(wires[0].activeSelf && wires[1].activeSelf);
            Assert.Equal(27f, lab.zhizhen.localEulerAngles.z, 2);

            var check = GameObject.Find("GameLoop/" + D2 + "GongNengBtn/Check");
            lab.field.text = "11.5";
            Host.Click(check);
            Assert.Equal("读数正确", lab.resultText.text);
            Assert.True(lab.resultText.transform.parent.gameObject.activeSelf);
            lab.field.text = "11.3";
            Host.Click(check);
            Assert.Equal("读数错误", lab.resultText.text);
            Host.RunSeconds(1.1f);
            lab.field.text = "";                        // float.Parse throws: logged, no verdict
            Host.Click(check);
            Assert.Contains(Host.Log, l => l.Contains("FormatException"));
            Assert.False(lab.resultText.transform.parent.gameObject.activeSelf);
        }
    }
}
