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
        static GameObject Ui(string name, Transform parent = null, params Type[] types)
        {
            var go = new GameObject(name, new[] { typeof(RectTransform) }.Concat(types).ToArray());
            if (parent != null) go.transform.SetParent(parent);
            return go;
        }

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
            foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (f.GetValue(c) is UnityEngine.Object o && o != null) continue;
                if (f.FieldType == typeof(GameObject)) f.SetValue(c, Ui(f.Name, c.transform));
                else if (typeof(Component).IsAssignableFrom(f.FieldType))
                {
                    var go = Ui(f.Name, c.transform, f.FieldType == typeof(RectTransform) || f.FieldType == typeof(Transform) ? new Type[0] : new[] { f.FieldType });
                    f.SetValue(c, go.GetComponent(f.FieldType));
                }
            }
            return c;
        }

        static PointerEventData Pointer(GameObject go) { return new PointerEventData(EventSystem.current) { pointerEnter = go, pointerPress = go }; }
        static void Down(GameObject go) { ExecuteEvents.Execute(go, Pointer(go), ExecuteEvents.pointerDownHandler); }
        static void Up(GameObject go) { ExecuteEvents.Execute(go, Pointer(go), ExecuteEvents.pointerUpHandler); }
        static Touch Finger(float x, float y, TouchPhase phase = TouchPhase.Moved, int id = 0) { return new Touch { position = new Vector2(x, y), phase = phase, fingerId = id }; }
        static readonly Color Orange = new Color(1f, 0.51f, 0.03f), White = new Color(1, 1, 1);

        [Fact]
        public void MotorPlayButtonPausesResumesAndRestartsTheFinishedClip()
        {
            AssDianDongDianZi_New_OneGaiCtr c = null;
            Lesson(() => { c = Fill(Ui("Canvas").AddComponent<AssDianDongDianZi_New_OneGaiCtr>()); c.On = Sprite.Create(null, default, default); c.Stop = Sprite.Create(null, default, default); });
            c.MainAni.Play("start");
            Host.RunSeconds(0.5f);
            c.PlayBtn();
            Assert.Same(c.Stop, c.mbt.sprite);
            Host.RunSeconds(1);
            Assert.Equal(0.5f, c.MainAni.GetCurrentAnimatorStateInfo(0).normalizedTime, 2);
            c.PlayBtn();
            Assert.Same(c.On, c.mbt.sprite);
            Host.RunSeconds(0.6f);
            c.PlayBtn();
            c.PlayBtn();
            // Past 95 % the clip starts over, showing the play sprite again.
            Assert.Same(c.On, c.mbt.sprite);
            Assert.Equal(0f, c.MainAni.GetCurrentAnimatorStateInfo(0).normalizedTime, 2);
        }

        static AssDianDongDianZi_New_TwoCtr Circuit()
        {
            AssDianDongDianZi_New_TwoCtr c = null;
            Lesson(() =>
            {
                c = Fill(Ui("Canvas").AddComponent<AssDianDongDianZi_New_TwoCtr>());
                c.LineOne = new[] { Ui("L1") }; c.LineTwo = new[] { Ui("L2") }; c.LineThree = new[] { Ui("L3") };
                c.textParent = Enumerable.Range(0, 4).Select(i => Ui("T" + i, null, typeof(Text)).GetComponent<Text>()).ToArray();
                c.yumen = null;
                for (int i = 1; i <= 3; i++)
                {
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
            string Lit() => string.Concat(new[] { c.Line_ONE, c.Line_Two, c.Line_Three, c.ResultLight }.Select(o => o.activeSelf ? "1" : "0"));
            Down(S(1));
            Down(S(3));
            Assert.Equal("0011", Lit());
            Assert.Equal(new[] { White, White, Orange, Orange }, c.textParent.Select(t => t.color));
            Assert.True(c.LineThree[0].activeSelf && !c.LineTwo[0].activeSelf);
            Down(S(2));
            Assert.Equal("1111", Lit());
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
            Assert.True(c.LineTwo[0].activeSelf);
            Assert.False(c.Line_ONE.activeSelf || c.Line_Two.activeSelf || c.Line_Three.activeSelf || c.ResultLight.activeSelf);
            Assert.All(c.textParent, t => Assert.Equal(White, t.color));
            // The debug key A toggles every switch: 1 and 3 close, 2 opens.
            Host.Tap(KeyCode.A);
            Assert.True(c.Line_Three.activeSelf && c.ResultLight.activeSelf);
            Assert.False(c.LineTwo[0].activeSelf);
        }

        static AssDiangGongDianZi_Core7421 Counter()
        {
            AssDiangGongDianZi_Core7421 c = null;
            Lesson(() =>
            {
                var grid = Ui("ResultGroup", null, typeof(GridLayoutGroup));
                for (int i = 0; i < 5; i++) Ui("Cell" + i, grid.transform, typeof(Text));
                c = Fill(Ui("Canvas").AddComponent<AssDiangGongDianZi_Core7421>());
                c.myfield.placeholder = Ui("Placeholder", c.myfield.transform, typeof(Text)).GetComponent<Text>();
                c.myfield.placeholder.gameObject.SetActive(false);
                c.cpAni = Enumerable.Range(0, 4).Select(i => Ui("cp" + i, null, typeof(Image), typeof(Animator)).GetComponent<Animator>()).ToArray();
                c.mySprite = Enumerable.Range(0, 4).Select(i => Sprite.Create(null, default, default)).ToArray();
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
            Host.RunSeconds(5.5f * 2 + 2.1f);
            // j = 2 is shown: 0010, so pieces 3 (bit 2) and 4 (bit 3) changed since 1.
            Assert.Equal("2", Cells().Substring(0, 1));
            Host.RunSeconds(2);
            Assert.Equal("20010", Cells());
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
