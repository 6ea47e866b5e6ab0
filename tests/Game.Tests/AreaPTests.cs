/*
 * These are xUnit tests for three finance lesson screens and a rate calculator. Each test builds
 * its own UI tree inside a fresh scene through Lesson, then drives it with Host clicks, touches
 * and simulated time. The tests read visible state back as strings of active flags or shown text
 * and compare them with expected values. The UI types from UnityEngine.UI and the Host are
 * supplied by UnityStandIn.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

namespace Game.Tests
{
    // Area P: the finance lessons (DuPont page, five investment decisions, return calculator).
    public class AreaPTests
    {
        /// <summary>
        /// Puts a RectTransform ahead of any extra component types, so every node built here is a
        /// UI element; a null parent leaves the object at the scene root.
        /// </summary>
        static GameObject Ui(string name, Transform parent, params Type[] types)
        {
            var go = new GameObject(name, new[] { typeof(RectTransform) }.Concat(types).ToArray());
            if (parent != null) go.transform.SetParent(parent);
            return go;
        }

        /// <summary>
        /// Clears the world, registers a scene whose factory stores the built component in a
        /// captured local, starts that scene and steps one frame so its start-up code has run
        /// before any assertion; the result is null if the factory never ran.
        /// </summary>
        static T Lesson<T>(Func<T> build) where T : Component
        {
            World.Reset();
            T lesson = null;
            Host.RegisterScene("lesson", () => lesson = build());
            Host.StartScene("lesson");
            Host.Step();
            return lesson;
        }

        /// <summary>
        /// Find returns null for a missing path, so a wrong path fails here with a null reference
        /// rather than a failed assertion.
        /// </summary>
        static string Text(GameObject go, string path) { return go.transform.Find(path).GetComponent<Text>().text; }

        [Fact]
        public void DuPontSideBarShowsOnePanelAndTogglesShowOverlayAndArrow()
        {
            var p = Lesson(() =>
            {
                var c = Ui("Canvas", null).AddComponent<caiwuguanli2ban_ar_p1_dubanghengdengshi>();
                c.m_BaseColor = Ui("Base", c.transform, typeof(Image));
                c.m_BaseColor.GetComponent<Image>().color = Color.gray;
                // Six sprites for three side toggles; the assertions below expect index 5 on the
                // chosen third toggle and index 0 on the unchosen first.
                c.m_GaiNianTrue = Enumerable.Range(0, 6).Select(i => Sprite.Create(null, default, default)).ToArray();
                c.m_Liang = Sprite.Create(null, default, default);
                c.m_An = Sprite.Create(null, default, default);
                var side = c.gameObject.AddComponent<ToggleGroup>();
                var du = Ui("DuBang", c.transform).AddComponent<ToggleGroup>();
                c.m_CeBianLan = new Toggle[3];
                c.m_ShowObj = new GameObject[3];
                c.m_DuBangFenXi = new Toggle[3];
                c.m_DoBangFenXi = new GameObject[3];
                c.m_JianTou = new GameObject[3];
                for (int i = 0; i < 3; i++)
                {
                    c.m_CeBianLan[i] = Ui("Side" + i, c.transform, typeof(Image), typeof(Toggle)).GetComponent<Toggle>();
                    c.m_CeBianLan[i].group = side;
                    Ui("Text", c.m_CeBianLan[i].transform, typeof(Text));
                    c.m_ShowObj[i] = Ui("Panel" + i, c.transform);
                    c.m_DuBangFenXi[i] = Ui("Du" + i, du.transform, typeof(Image), typeof(Toggle)).GetComponent<Toggle>();
                    c.m_DuBangFenXi[i].group = du;
                    c.m_DoBangFenXi[i] = Ui("Overlay" + i, c.transform);
                    c.m_JianTou[i] = Ui("Arrow" + i, c.transform);
                }
                return c;
            });
            // Encodes active flags in array order, e.g. only the first of three active gives
            // "100".
            string Shown(GameObject[] objs) => string.Concat(objs.Select(o => o.activeSelf ? "1" : "0"));
            Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
            // At start-up the first panel and the first arrow are shown and no overlay is.
            Assert.Equal("100", Shown(p.m_ShowObj));
            Assert.Equal("000", Shown(p.m_DoBangFenXi));
            Assert.Equal("100", Shown(p.m_JianTou));

            Host.Click(p.m_CeBianLan[2].gameObject);
            Assert.Equal("001", Shown(p.m_ShowObj));
            Assert.Same(p.m_GaiNianTrue[5], p.m_CeBianLan[2].GetComponent<Image>().overrideSprite);
            Assert.Same(p.m_GaiNianTrue[0], p.m_CeBianLan[0].GetComponent<Image>().overrideSprite);
            // Gray is the only colour set up in this test (on the Base image); unchosen labels are
            // expected to take it, while the chosen one turns white.
            Assert.Equal(Color.gray, p.m_CeBianLan[0].transform.Find("Text").GetComponent<Text>().color);
            Assert.Equal(Color.white, p.m_CeBianLan[2].transform.Find("Text").GetComponent<Text>().color);

            // This group is separate from the side group, so choosing the second analysis toggle
            // switches the overlay and the arrow together.
            Host.Click(p.m_DuBangFenXi[1].gameObject);
            Assert.Equal("010", Shown(p.m_DoBangFenXi));
            Assert.Equal("010", Shown(p.m_JianTou));
            Assert.Same(p.m_Liang, p.m_DuBangFenXi[1].GetComponent<Image>().overrideSprite);
            Assert.Same(p.m_An, p.m_DuBangFenXi[0].GetComponent<Image>().overrideSprite);
            // Changing the side panel hides the overlays.
            Host.Click(p.m_CeBianLan[1].gameObject);
            Assert.Equal("000", Shown(p.m_DoBangFenXi));
        }

        [Fact]
        public void FiveDecisionsStepBySwipeWrapAndByButtons()
        {
            var p = Lesson(() =>
            {
                var c = Ui("Canvas", null).AddComponent<caiwuguanli2ban_ar_p2_wuzhongtouzijuece>();
                c.m_Ani = c.gameObject.AddComponent<Animator>();
                c.m_Data = Enumerable.Range(1, 5).Select(i => Ui("Data" + i, c.transform)).ToArray();
                c.m_AllBtn = Ui("AllBtn", c.transform);
                for (int i = 1; i <= 5; i++) Ui("Btn" + i, c.m_AllBtn.transform, typeof(Button));
                return c;
            });
            // Single throws unless exactly one Data_1..Data_5 state is current, so the string also
            // checks that the animator is in a single known state, e.g. "2:01000".
            string State() => Enumerable.Range(1, 5).Single(i => p.m_Ani.GetCurrentAnimatorStateInfo(0).IsName("Data_" + i))
                + ":" + string.Concat(p.m_Data.Select(d => d.activeSelf ? "1" : "0"));
            // Three moved frames, then an end frame, then no touches, so a single swipe spans
            // several frames.
            void Swipe(float dx)
            {
                Host.SetTouches(new Touch { position = new Vector2(600, 400), phase = TouchPhase.Moved });
                for (int i = 0; i < 3; i++) { Host.SetAxis("Mouse X", dx); Host.Step(); }
                Host.SetTouches(new Touch { position = new Vector2(600, 400), phase = TouchPhase.Ended });
                Host.Step();
                Host.SetTouches();
            }
            Assert.Equal("1:10000", State());
            // One step per swipe, however many frames the finger moves.
            Swipe(-5);
            Assert.Equal("2:01000", State());
            // From 2, two rightward swipes go back to 1 and then wrap to 5.
            Swipe(5);
            Swipe(5);
            Assert.Equal("5:00001", State());
            Swipe(-5);
            Assert.Equal("1:10000", State());
            // Child 3 is Btn4, so the jump lands on state 4, and the next leftward swipe moves on
            // from there to 5.
            Host.Click(p.m_AllBtn.transform.GetChild(3).gameObject);
            Assert.Equal("4:00010", State());
            Swipe(-5);
            Assert.Equal("5:00001", State());
        }

        static touzixue_britetia_ar_p1 Calculator()
        {
            return Lesson(() =>
            {
                var canvas = Ui("Canvas", null);
                var bg = Ui("BG", canvas.transform);
                Ui("FV", bg.transform, typeof(InputField));
                var c = canvas.AddComponent<touzixue_britetia_ar_p1>();
                c.m_Line = new GameObject[3];
                c.m_JiSuan = new Button[3];
                for (int i = 0; i < 3; i++)
                {
                    var line = c.m_Line[i] = Ui("Line" + i, bg.transform);
                    Ui("T", line.transform, typeof(InputField));
                    Ui("PT", line.transform, typeof(InputField));
                    // Each line gets T and PT inputs plus four "Show (k)" nodes, each holding a
                    // Text read by path.
                    for (int k = 1; k <= 4; k++) Ui("Text", Ui("Show (" + k + ")", line.transform).transform, typeof(Text));
                    c.m_JiSuan[i] = Ui("JiSuan" + i, bg.transform, typeof(Button)).GetComponent<Button>();
                }
                c.m_ChongZhi = Ui("ChongZhi", bg.transform, typeof(Button)).GetComponent<Button>();
                c.m_Demo = Ui("Demo", bg.transform, typeof(InputField)).GetComponent<InputField>();
                c.m_GuoZhai = Ui("GuoZhai", bg.transform, typeof(InputField)).GetComponent<InputField>();
                c.m_Tishi = Ui("Tishi", canvas.transform);
                Ui("Text", Ui("BG", c.m_Tishi.transform).transform, typeof(Text));
                // The hint starts hidden, so the next test can see it appear.
                c.m_Tishi.SetActive(false);
                return c;
            });
        }

        [Fact]
        public void CalculatorShowsTheFourRatesHalfASecondApartAndResets()
        {
            var c = Calculator();
            var line = c.m_Line[1];
            // The guo zhai input starts at "100"; it is cleared before the click and is expected
            // back at "100" after the reset.
            Assert.Equal("100", c.m_GuoZhai.text);
            GameObject.Find("Canvas/BG/FV").GetComponent<InputField>().text = "121";
            line.transform.Find("PT").GetComponent<InputField>().text = "100";
            line.transform.Find("T").GetComponent<InputField>().text = "2";
            c.m_GuoZhai.text = "";

            Host.Click(c.m_JiSuan[1].gameObject);
            string Shown() => string.Join(" ", Enumerable.Range(1, 4).Select(k => Text(line, "Show (" + k + ")/Text")));
            // Shown joins four texts with spaces, so one filled value leaves three trailing
            // spaces. With FV 121, PT 100 and T 2, the expected values match 121/100−1 = 0.21,
            // 0.21/2 = 0.105, √1.21−1 = 0.1 and ln(1.21)/2 ≈ 0.09531.
            Assert.Equal("0.21000   ", Shown());
            // One frame passes before the half-second waits, and each wait reveals the next value.
            Host.Step();
            Host.RunSeconds(0.5f);
            Assert.Equal("0.21000 0.10500  ", Shown());
            Host.RunSeconds(0.5f);
            Assert.Equal("0.21000 0.10500 0.10000 ", Shown());
            Host.RunSeconds(0.5f);
            Assert.Equal("0.21000 0.10500 0.10000 0.09531", Shown());
            Assert.Equal("", Text(c.m_Line[0], "Show (1)/Text"));

            Host.Click(c.m_ChongZhi.gameObject);
            // Reset empties all four texts, which leaves just the three joining spaces.
            Assert.Equal("   ", Shown());
            Assert.Equal("", line.transform.Find("PT").GetComponent<InputField>().text);
            Assert.Equal("", GameObject.Find("Canvas/BG/FV").GetComponent<InputField>().text);
            Assert.Equal("100", c.m_GuoZhai.text);
        }

        [Fact]
        public void CalculatorHintsForTwoSecondsOnNonNumbers()
        {
            var c = Calculator();
            GameObject.Find("Canvas/BG/FV").GetComponent<InputField>().text = "121";
            c.m_Line[0].transform.Find("PT").GetComponent<InputField>().text = "abc";
            c.m_Line[0].transform.Find("T").GetComponent<InputField>().text = "2";

            Host.Click(c.m_JiSuan[0].gameObject);
            Assert.True(c.m_Tishi.activeSelf);
            // The hint text is compared verbatim as it appears in the lesson.
            Assert.Equal("对不起，无法计算，请保证所有输入，均为数字！", Text(c.m_Tishi, "BG/Text"));
            Assert.Contains(Host.Log, l => l.Contains("FormatException"));
            // At 1.9 s the hint is still up and by 2.1 s it is gone, which brackets a two-second
            // display.
            Host.RunSeconds(1.9f);
            Assert.True(c.m_Tishi.activeSelf);
            Host.RunSeconds(0.2f);
            Assert.False(c.m_Tishi.activeSelf);
            Host.RunSeconds(1.5f);
            // Even well after the hint closes, no rate appears for the input that failed.
            Assert.Equal("", Text(c.m_Line[0], "Show (2)/Text"));
        }
    }
}
