/*
 * Drives lesson controllers through the test host. Each builder or test creates the scene objects
 * a controller reads and puts them in its public fields. It then steps the host once, clicks,
 * drags, sets input or calls controller methods directly, and asserts on the text, activity,
 * transforms and animator state that follow. Every scene starts with Reset, so lookups by name
 * only meet objects built in the same test. In the instruction tests, the methods that animation
 * events would call are invoked by hand in clip order, between presses that move the animator to
 * the next state.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

namespace Game.Tests
{
    // Area K: computer and database lessons. Each lesson's scene is built here as its scene holds it.
    public class AreaKTests
    {
        // The one logger keeps the file an earlier test named; here it only prints.
        static void Reset()
        {
            // Every builder calls this first, and so does every test that builds its own scene, so
            // each scene starts from a reset world.
            World.Reset();
            WXLLibs.Debuger.EnableLog(true, false, "");
        }

        /// <summary>
        /// With worldPositionStays set to false, SetParent keeps the new object's local values. The
        /// active flag lets a panel or template start hidden, so a test can later assert that the
        /// controller showed it.
        /// </summary>
        static GameObject Ui(string name, Transform parent, bool active = true)
        {
            var go = new GameObject(name, typeof(RectTransform));
            // A null parent leaves the object at the root; the canvases are built this way.
            if (parent != null) go.transform.SetParent(parent, false);
            go.SetActive(active);
            return go;
        }
        /// <summary>
        /// Returns the Text component rather than its object, so callers can assign the result
        /// straight to the controller's Text fields.
        /// </summary>
        static Text Label(string name, Transform parent, bool active = true) { return Ui(name, parent, active).AddComponent<Text>(); }

        // 进制转换: top and side toggle rows (2, 8, 10, 16), input, convert button, four result slots, the steps panel.
        static ar_jisuanji_jinzhizhuanhuan_v1_s1_c1_2017_9_11 Converter()
        {
            Reset();
            var canvas = Ui("Canvas", null).transform;
            var c = Ui("JinZhi", canvas).AddComponent<ar_jisuanji_jinzhizhuanhuan_v1_s1_c1_2017_9_11>();
            c.m_Input = Ui("Input", canvas).AddComponent<InputField>();
            // Convert reads the four slots in this order. The tests expect binary, octal, decimal
            // and hexadecimal, e.g. 13 gives 1101, 15, 13, D.
            c.m_Show = Enumerable.Range(0, 4).Select(i => Label("Show" + i, canvas)).ToArray();
            c.m_DingToggle = Ui("Ding", canvas);
            c.m_CeToggle = Ui("Ce", canvas);
            // Both rows get a ToggleGroup with children in the order 2, 8, 10, 16. The child index
            // is how Convert picks the input base and Steps picks the side base.
            foreach (var row in new[] { c.m_DingToggle, c.m_CeToggle })
            {
                var group = row.AddComponent<ToggleGroup>();
                foreach (var b in new[] { "2", "8", "10", "16" })
                {
                    var t = Ui(row.name + b, row.transform).AddComponent<Toggle>();
                    t.gameObject.AddComponent<Image>();
                    // Only the decimal toggle of the top row starts on, so a fresh converter reads
                    // input as decimal, and no side toggle starts on.
                    t.isOn = row == c.m_DingToggle && b == "10";
                    t.group = group;
                    // The side row may switch off, so every side toggle can start off, and Steps
                    // can turn one off before turning it on again.
                    if (row == c.m_CeToggle) group.allowSwitchOff = true;
                }
            }
            c.m_ShiJi = Label("ShiJi", canvas);
            c.m_Back = Ui("Back", canvas);
            c.m_ZhuanHua = Ui("ZhuanHua", canvas).AddComponent<Button>();
            // The prompt starts hidden; the prompt test expects it shown after bad input and
            // hidden again half a second later.
            c.m_TiShi = Ui("TiShi", canvas, false);
            c.m_GuoChengTu = Ui("GuoChengTu", canvas, false);
            var tu = c.m_GuoChengTu.transform;
            // The first test finds this button by name to close the steps panel.
            Ui("Close", tu).AddComponent<Button>();
            c.m_GuoChengTitle = Label("Title", tu);
            c.m_GuoChengJieGuo = Label("JieGuo", tu);
            // ZhengShu and XiaoShu each sit under their own parent, and Steps collects every Text
            // under those two parents. Both start inactive, so GetComponentsInChildren without
            // includeInactive skips them unless they are shown.
            c.m_ZhengShu = Label("ZhengShu", Ui("Zheng", tu).transform, false);
            var xiao = Ui("Xiao", tu);
            c.m_XiaoShu = Label("XiaoShu", xiao.transform, false);
            // The controller's GameObject array holds the parent of the fraction rows.
            c.GameObject = new[] { xiao };
            // The first test expects all three result objects active once the steps have been
            // shown.
            c.m_AllResultObj = Enumerable.Range(0, 3).Select(i => Ui("Result" + i, tu)).ToArray();
            // One step lets the controller's start-up code run before the first click.
            Host.Step();
            return c;
        }

        /// <summary>
        /// The ding index picks the input base from the top row: Convert(c, 2, "13") reads 13 as
        /// decimal. The helper then waits 1.6 seconds and returns the four slot texts in order.
        /// </summary>
        static string[] Convert(ar_jisuanji_jinzhizhuanhuan_v1_s1_c1_2017_9_11 c, int ding, string input)
        {
            Host.Click(c.m_DingToggle.transform.GetChild(ding).gameObject);
            c.m_Input.text = input;
            Host.Click(c.m_ZhuanHua.gameObject);
            Host.RunSeconds(1.6f);
            return c.m_Show.Select(t => t.text).ToArray();
        }

        // The rows of the steps panel, shown in order, after a side toggle (0..3 = 2, 8, 10, 16).
        static string[] Steps(ar_jisuanji_jinzhizhuanhuan_v1_s1_c1_2017_9_11 c, int ce)
        {
            var side = c.m_CeToggle.transform.GetChild(ce).gameObject;
            // If the side toggle is already on, this click turns it off first, so the click below
            // always switches it on.
            if (side.GetComponent<Toggle>().isOn) Host.Click(side);
            Host.Click(side);
            // Waits 8 seconds so that all the step rows shown one after another are in place.
            Host.RunSeconds(8f);
            // Integer rows come first, then fraction rows, each in hierarchy order, which is the
            // order the assertions list them.
            return new[] { c.m_ZhengShu, c.m_XiaoShu }.SelectMany(t => t.transform.parent.GetComponentsInChildren<Text>()).Select(t => t.text).ToArray();
        }

        [Fact]
        public void ConverterShowsTheFourBasesAndTheWorkedSteps()
        {
            var c = Converter();
            // 13 = 8 + 4 + 1 gives 1101 in binary, 1×8 + 5 gives 15 in octal, and 13 gives D in
            // hexadecimal.
            Assert.Equal(new[] { "1101", "15", "13", "D" }, Convert(c, 2, "13"));
            // Side base 2 shows repeated division by 2. The remainders 1, 0, 1, 1 read from the
            // last row up give 1101.
            Assert.Equal(new[] { "13÷2=6......1", "6÷2=3......0", "3÷2=1......1", "1÷2=0......1" }, Steps(c, 0));
            Assert.Equal("13 D =1101 B", c.m_GuoChengJieGuo.text);
            Assert.True(c.m_AllResultObj.All(o => o.activeSelf));
            Assert.False(c.m_Back.activeSelf);
            // The Back object was asserted hidden while the panel was open; closing the panel must
            // hide the panel and show Back again.
            Host.Click(c.m_GuoChengTu.transform.Find("Close").gameObject);
            Assert.False(c.m_GuoChengTu.activeSelf);
            Assert.True(c.m_Back.activeSelf);

            // 0.625 = 1/2 + 1/8, so binary 0.101, octal 0.5 (5/8) and hexadecimal 0.A (10/16).
            Assert.Equal(new[] { "0.101", "0.5", "0.625", "0.A" }, Convert(c, 2, "0.625"));
            // Binary 101.11 is 5.75. The fraction 11 padded to 110 is the octal digit 6, hence
            // 5.6, and 0.75 = 12/16 gives 5.C.
            Assert.Equal(new[] { "101.11", "5.6", "5.75", "5.C" }, Convert(c, 0, "101.11"));
            // The octal steps group the binary digits in threes: the integer 101 is 5, and the
            // fraction group becomes 110, which is 6.
            Assert.Equal(new[] { "101......5", "110 B = 6 O" }, Steps(c, 1));
            Assert.Equal(new[] { "111.1", "7.4", "7.5", "7.8" }, Convert(c, 1, "7.4"));
            // Side base 10 expands by powers of 8: 7×8⁰ = 7 and 4×8⁻¹ = 0.5, so octal 7.4 is 7.5.
            Assert.Equal(new[] { "7×8⁰=7", "7 = 7", "4×8⁻¹ = 0.5", "0.5=0.5" }, Steps(c, 2));
            // F.8 is 15 + 8/16 = 15.5, binary 1111.1, octal 17.4.
            Assert.Equal(new[] { "1111.1", "17.4", "15.5", "F.8" }, Convert(c, 3, "F.8"));
            Assert.Equal(new[] { "10000", "20", "16", "F.FFFF" }, Convert(c, 3, "F.FFFF"));   // the fraction rounds up to 1
            Assert.Contains("100.0025", Host.Log);
        }

        // Also: a 4-digit binary fraction to octal, 9-digit binary input, hex input ending in a point, a 4-digit hex
        // fraction to octal (all 16 bits, six groups).
        [Fact]
        public void ConverterStepsGroupEveryBit()
        {
            var c = Converter();
            // 101.1011 groups as 101 . 101 100, giving octal 5.54.
            Assert.Equal("5.54", Convert(c, 0, "101.1011")[1]);
            // The fraction 1011 is padded to six bits, so it yields two groups after the integer
            // group.
            Assert.Equal(new[] { "101......5", "101 B = 5 O", "100 B = 4 O" }, Steps(c, 1));
            // Nine binary digits are 255, with the leading zero kept as typed in the binary slot.
            Assert.Equal(new[] { "011111111", "377", "255", "FF" }, Convert(c, 0, "011111111"));
            // Nine bits split into exactly three groups of three.
            Assert.Equal(new[] { "011......3", "111......7", "111......7" }, Steps(c, 1));
            // For hexadecimal, the nine bits are padded to twelve, so the first group of four is
            // 0000.
            Assert.Equal(new[] { "0000......0", "1111......F", "1111......F" }, Steps(c, 3));
            // Input ending in a point has an empty fraction; the octal steps are still expected to
            // show a zero group for it.
            Convert(c, 3, "F.");
            Assert.Contains("000 B = 0 O", Steps(c, 1));
            // Hex fraction 1111 is the sixteen bits 0001000100010001. Padded to eighteen, they
            // split into 000 100 010 001 000 100, which is 042104, the ending asserted below.
            Convert(c, 3, "1.1111");
            Assert.Contains("二进制小数部分 = 0001000100010001", Steps(c, 1));
            Assert.EndsWith(".042104 O", c.m_GuoChengJieGuo.text);
            // Each grouping case above must finish without any exception reaching the log.
            Assert.DoesNotContain(Host.Log, l => l.Contains("Exception"));
        }

        [Fact]
        public void ConverterPromptsForValuesOutOfRangeAndNonNumbers()
        {
            var c = Converter();
            // Both 256 and the non-number are expected to leave the slots at 0, 0, empty and 0,
            // and to show the prompt.
            foreach (var input in new[] { "256", "abc" })
            {
                Assert.Equal(new[] { "0", "0", "", "0" }, Convert(c, 2, input));
                Assert.True(c.m_TiShi.activeSelf);
                // Half a second is enough for the prompt to hide again before the next input.
                Host.RunSeconds(0.5f);
                Assert.False(c.m_TiShi.activeSelf);
            }
            // 255 converts normally where 256 did not, and no prompt appears.
            Assert.Equal(new[] { "11111111", "377", "255", "FF" }, Convert(c, 2, "255"));
            Assert.False(c.m_TiShi.activeSelf);
        }

        // 指令执行: the panel's cells are found by name; the clips' animation events call the step methods.
        static theOperationOfOneInstruction Instruction()
        {
            Reset();
            var root = Ui("ZhiLing", Ui("Canvas", null).transform);
            root.AddComponent<Animator>();
            // The controller's cells are looked up by these exact names, and Cell reads them the
            // same way, so a renamed cell breaks both.
            foreach (var n in "daima1 daima2 shuju3 shuju4 shuju5 shuju6 shujucunchuqi1 shujucunchuqi2 dizhicunchuqi1 dizhicunchuqi2 pc1 pc2 ir1 ir2 ir3 gr1 gr2 grxia1 grxia2".Split(' '))
                Label(n, root.transform);
            foreach (var n in new[] { "Buttonqu", "Buttonyi", "Buttonshu", "Buttonjia", "Buttonchong", "Buttonsure", "fanhui" })
                Ui(n, root.transform).AddComponent<Button>();
            foreach (var n in new[] { "anishujucunchuqi", "anidizhicunchuqi" })
                Ui(n, root.transform).AddComponent<Image>();
            foreach (var n in new[] { "shurushuzi1", "shurushuzi2" })
                Label("Text", Ui(n, root.transform).transform);
            // Each InputField gets its own Text child as its textComponent.
            var inputs = new[] { 1, 2 }.Select(k =>
            {
                var field = Ui("Input" + k, root.transform).AddComponent<InputField>();
                field.textComponent = Label("inputField" + k, field.transform);
                return field;
            }).ToArray();
            var t = root.AddComponent<theOperationOfOneInstruction>();
            // The same field fills two controller fields, so both names read and write one input.
            t.input1 = t.inputfield1 = inputs[0];
            t.input2 = t.inputfield2 = inputs[1];
            t.inputfield3 = Label("Result", root.transform);
            (t.shuzi1, t.shuzi2, t.shuzi3, t.shuzi4) = (Label("shuzi1", root.transform), Label("shuzi2", root.transform), Label("shuzi3", root.transform), Label("shuzi4", root.transform));
            (t.newshuju1, t.newshuju2, t.newshuju3, t.newshuju4) = (Label("n1", root.transform), Label("n2", root.transform), Label("n3", root.transform), Label("n4", root.transform));
            (t.newgr, t.newgrxia, t.GR1, t.GR2, t.myone, t.mytwo) = (Label("newgr", root.transform), Label("newgrxia", root.transform), Label("GR1", root.transform), Label("GR2", root.transform), Label("myone", root.transform), Label("mytwo", root.transform));
            // Fetched from the hierarchy so that the field refers to the button created above.
            t.fanhui = root.transform.Find("fanhui").GetComponent<Button>();
            (t.colorword, t.cuowu, t.irtex111, t.finalAniObj) = (Ui("colorword", root.transform, false), Ui("cuowu", root.transform), Ui("irtex", root.transform, false), Ui("final", root.transform, false));
            // The input controller is added after the instruction controller on the same root.
            root.AddComponent<inputFieldCtr>();
            Host.Step();
            return t;
        }

        static string Cell(theOperationOfOneInstruction t, string name) { return t.transform.Find(name).GetComponent<Text>().text; }
        /// <summary>
        /// Asserts that the button is interactable before clicking it. After the click, the
        /// animator's layer 0 must be in the named state; the button and state names are the
        /// failure messages.
        /// </summary>
        static void Press(theOperationOfOneInstruction t, string button, string state)
        {
            Assert.True(t.transform.Find(button).GetComponent<Button>().interactable, button);
            Host.Click(t.transform.Find(button).gameObject);
            Assert.True(t.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(state), state);
        }

        [Fact]
        public void OneInstructionAddsTheTwoNumbersInSixteenBits()
        {
            var t = Instruction();
            // The program counter cell starts at 00001010, which is 10.
            Assert.Equal("00001010", Cell(t, "pc2"));
            // Fetching is disabled until the numbers are confirmed.
            Assert.False(t.transform.Find("Buttonqu").GetComponent<Button>().interactable);
            t.input1.text = "5";
            t.input2.text = "300";
            // A step between setting the text and pressing confirm lets the new inputs be read
            // first.
            Host.Step();
            Press(t, "Buttonsure", "querenAnimation");
            // 5 is shown as a 16-bit binary number.
            Assert.Equal("0000000000000101", t.transform.Find("shurushuzi1").GetComponentInChildren<Text>().text);
            t.SetText1Value(); t.SetText2Value(); t.initquzhiling();
            // 300 = 256 + 44, so its high byte is 00000001 and its low byte is 00101100 (32 + 8 +
            // 4). The bytes of 5 come before it.
            Assert.Equal(new[] { "00000000", "00000101", "00000001", "00101100" }, new[] { "shuju3", "shuju4", "shuju5", "shuju6" }.Select(n => Cell(t, n)));
            Press(t, "Buttonqu", "quzhilingAnimation");
            t.SetDiZhiCunChuQiValue(); t.Tianjiagaishuzi2(); t.setIR1Value(); t.quzhilingbiansefuzhi(); t.initZhiLingYiMa();
            // After the fetch, the program counter has moved from 10 to 11.
            Assert.Equal("00001011", Cell(t, "pc2"));
            // The address shown, 0x000A, is the counter's old value 10.
            Assert.Equal("0x000A", t.shuzi4.text);
            Press(t, "Buttonyi", "zhilingyimaAnimation");
            t.DiZhiCunChuQiGai(); t.setword40034(); t.iniqushuju();
            Assert.Equal("0x0034", t.shuzi4.text);
            Press(t, "Buttonshu", "qushuju1Animation");
            t.setshujucunchuqiText12(); t.setshujucunchuqiText2(); t.setgrtext(); t.setCanGetTwiceTrue();
            Press(t, "Buttonshu", "qushuju2Animation");
            t.setshujucunchuqiText3(); t.setshujucunchuqiText22(); t.setgrxiatext(); t.setword40036(); t.inijiafa();
            // Both operands are now in the gr and grxia cells, in the same byte order as the data
            // cells.
            Assert.Equal(new[] { "00000000", "00000101", "00000001", "00101100" }, new[] { "gr1", "gr2", "grxia1", "grxia2" }.Select(n => Cell(t, n)));
            Press(t, "Buttonjia", "grxiaAnimation");
            // These are the methods the add clip's events would call, run here in clip order.
            t.mergeNum(); t.mergegrNumFinal(); t.mergegrxiaNumFina2(); t.final(); t.GetResult();
            Assert.Equal("00000001    00101100", t.newgrxia.text);
            // 5 + 300 = 305 = 256 + 49, and 49 = 32 + 16 + 1, hence the low byte 00110001.
            Assert.Equal("00000001    00110001", t.newgr.text);
            Assert.Equal(("00000001", "00110001", "305"), (t.GR1.text, t.GR2.text, t.inputfield3.text));
            Assert.False(t.cuowu.activeSelf);

            // Reset clears the input and puts the counter back to 10.
            t.Retset();
            Assert.Equal("", t.input1.text);
            Assert.Equal("00001010", Cell(t, "pc2"));
            // a reset after the first fetch press: the next run's first fetch press fetches the first operand again
            t.iniqushuju();
            Press(t, "Buttonshu", "qushuju1Animation");
            t.setCanGetTwiceTrue();
            t.Retset();
            t.iniqushuju();
            // The same state name is asserted as on the first fetch press, so the second-operand
            // state was not carried over the reset.
            Press(t, "Buttonshu", "qushuju1Animation");
        }

        [Fact]
        public void OneInstructionRefusesNumbersFrom32768()
        {
            var t = Instruction();
            // 32768 is one past 32767, the largest 16-bit two's complement value; the test name
            // marks it as the first number refused.
            t.input1.text = "32768";
            t.input2.text = "1";
            Host.Step();
            Host.Click(t.transform.Find("Buttonsure").gameObject);
            Host.Step();
            Assert.True(t.cuowu.activeSelf);
            // The refusal must also keep the animator out of the confirm state.
            Assert.False(t.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("querenAnimation"));
            // The return button is expected to hide the error again.
            Host.Click(t.fanhui.gameObject);
            Host.Step();
            Assert.False(t.cuowu.activeSelf);
            // a lone minus typed after valid numbers is refused too
            t.input1.text = "5";
            // The valid value is read on its own step before it is replaced by the minus.
            Host.Step();
            t.input1.text = "-";
            Host.Step();
            Host.Click(t.transform.Find("Buttonsure").gameObject);
            Host.Step();
            Assert.True(t.cuowu.activeSelf);
            Assert.False(t.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("querenAnimation"));
        }

        // 电脑组装: parts dragged from the tray onto their slots, each only after the ones before it.
        static void Drag(GameObject part, GameObject onto)
        {
            // pointerEnter names the slot the part is dropped onto; the same event data serves all
            // three calls.
            var data = new UnityEngine.EventSystems.PointerEventData(null) { position = new Vector2(640, 360), pointerEnter = onto };
            // Begin, drag and end run in the order the event system would send them.
            UnityEngine.EventSystems.ExecuteEvents.Execute(part, data, UnityEngine.EventSystems.ExecuteEvents.beginDragHandler);
            UnityEngine.EventSystems.ExecuteEvents.Execute(part, data, UnityEngine.EventSystems.ExecuteEvents.dragHandler);
            UnityEngine.EventSystems.ExecuteEvents.Execute(part, data, UnityEngine.EventSystems.ExecuteEvents.endDragHandler);
            Host.Step();
        }

        [Fact]
        public void AssemblyTakesThePartsInOrder()
        {
            Reset();
            var canvas = Ui("Canvas", null).transform;
            Ui("ParentObject", canvas);
            // The wrong-order and wrong-place warnings start hidden, so their activation in the
            // test can be observed.
            var wrongOrder = Ui("WrongOrder", canvas, false).AddComponent<Canvas>();
            var wrongPlace = Ui("WrongPlace", canvas, false).AddComponent<Canvas>();
            var ctr = Ui("GameCtr", canvas).AddComponent<AssDianNaoZuZhuang_GameCtr>();
            var tray = Ui("Tray", ctr.transform).transform;
            var board = Ui("Board", ctr.transform).transform;
            var names = new[] { "Cpu", "FengShan", "NeiCunTiao", "DianYuan", "XianKa", "GuangQu", "GuTaiYinPan" };
            var parts = names.Select((n, i) =>
            {
                var part = Ui(n, tray).AddComponent<AssDianNaoZuZhuang_DragImage>();
                part.gameObject.AddComponent<CanvasGroup>();
                part.origintf = part.GetComponent<RectTransform>();
                // Tray positions are 100 apart, so a refused part can be checked for its exact
                // start position.
                part.origintf.localPosition = new Vector3(100 * i, -300, 0);
                part.des_name = n + "Slot";
                Ui(part.des_name, board);
                // Each slot's image stays hidden until its part is placed.
                part.des_ima = Ui(n + "Image", board, false).AddComponent<Image>();
                part.istrue = true;
                // Each part's order index is one less than its position, so the CPU has -1 and the
                // fan has 0.
                part.indexorder = i - 1;
                part.mycanvas = wrongOrder;
                part.mycanvas2 = wrongPlace;
                return part;
            }).ToArray();
            // Only the fan carries a video, which the log check below expects when it is placed.
            parts[1].videoname = "fengshan.mp4";
            // Done: the CPU and memory leave the tray, the others show on the board.
            var done = parts.Select((p, i) => i == 0 || i == 2 ? p.gameObject : p.des_ima.gameObject).ToArray();
            (ctr.cpu, ctr.fengshan, ctr.neicuntiao, ctr.dianyuan, ctr.xianka, ctr.guangqu, ctr.gutaiyingpan) = (done[0], done[1], done[2], done[3], done[4], done[5], done[6]);
            Host.Step();

            // The fan comes before the CPU, so it is refused with the wrong-order warning and sent
            // back to its tray position (100, -300).
            Drag(parts[1].gameObject, GameObject.Find("FengShanSlot"));
            Assert.True(wrongOrder.gameObject.activeSelf);
            Assert.Equal(tray, parts[1].transform.parent);
            Assert.Equal(new Vector3(100, -300, 0), parts[1].transform.localPosition);
            parts[1].returnMain();
            // The CPU is allowed first, but on the fan's slot it raises the wrong-place warning
            // instead.
            Drag(parts[0].gameObject, GameObject.Find("FengShanSlot"));
            Assert.True(wrongPlace.gameObject.activeSelf);
            Assert.False(wrongOrder.gameObject.activeSelf);
            // On its own slot, the CPU leaves the tray and its board image appears.
            Drag(parts[0].gameObject, GameObject.Find("CpuSlot"));
            Assert.False(parts[0].gameObject.activeSelf);
            Assert.True(parts[0].des_ima.gameObject.activeSelf);
            // After 0.4 seconds only step 0 counts as done.
            Host.RunSeconds(0.4f);
            Assert.True(ctr.isInOrder(0));
            Assert.False(ctr.isInOrder(1));
            // The fan is now in turn, so it is placed and its movie is logged.
            Drag(parts[1].gameObject, GameObject.Find("FengShanSlot"));
            Assert.True(parts[1].des_ima.gameObject.activeSelf);
            Assert.Contains("[device] full-screen movie: fengshan.mp4", Host.Log);
            Host.RunSeconds(0.4f);
            Assert.True(ctr.isInOrder(1));
        }

        [Fact]
        public void AssemblyViewTurnsZoomsShufflesAndPutsPartsBack()
        {
            Reset();
            // Field of view 60 lets the later switch to 45 be observed.
            var cam = new GameObject("ShowModelCamera").AddComponent<Camera>();
            cam.fieldOfView = 60;
            var model = new GameObject("Model");
            var tool = new GameObject("CameraTool").AddComponent<AssDiNaoZuZhuang_CtrlCamera_3DTool>();
            tool.target = cam.transform;
            tool.target2 = model.transform;
            tool.RotateObj = model;
            cam.transform.position = new Vector3(0, 0, -10);
            // The toggle starts inactive and is activated only after the choice controller's
            // fields are set.
            var toggle = Ui("ModelToggle", Ui("Canvas", null).transform, false).AddComponent<Toggle>();
            var choice = toggle.gameObject.AddComponent<AssDianNaoZuZhuang_ChoiceController>();
            choice.myObj = model;
            choice.showObjs = new[] { new GameObject("Panel") };
            choice.showObjs[0].SetActive(false);
            choice.m_Prefabpath = "DianNao/ZhengJi";
            toggle.gameObject.SetActive(true);
            // This offset lets the toggle's reset of the model to the origin be observed.
            model.transform.localPosition = new Vector3(1, 2, 3);
            var tray = new GameObject("Tray");
            var names = new[] { "Cpu", "FengShan", "NeiCunTiao", "DianYuan", "XianKa", "GuangQu", "GuTaiYinPan", "JiXieYinPan" };
            var parts = names.Select((n, i) =>
            {
                var part = new GameObject(n);
                part.transform.SetParent(tray.transform);
                // Parts start at x = 0 to 7, so any shuffle can be checked as a permutation of
                // those slots.
                part.transform.position = new Vector3(i, 0, 0);
                return part;
            }).ToArray();
            var sort = tray.AddComponent<AssDianNaoZuZhuang_ArraySortInRandom>();
            sort.myAGC = tray.AddComponent<AssDianNaoZuZhuang_MyGameCtr>();
            sort.myObj = parts;
            Host.Step();

            // A swipe left turns the model 5 degrees a frame about its own centre; a spread zooms it by 0.1.
            Host.SetTouches(new Touch { phase = TouchPhase.Moved });
            // Two frames of -3 on Mouse X give 2 × 5 = 10 degrees of yaw.
            for (int i = 0; i < 2; i++) { Host.SetAxis("Mouse X", -3); Host.Step(); }
            Assert.Equal(10f, model.transform.eulerAngles.y, 3);
            // Two moving touches 200 apart make one spread frame, which raises the scale from 1 to
            // 1.1.
            Host.SetTouches(new Touch { phase = TouchPhase.Moved, position = new Vector2(100, 100) }, new Touch { phase = TouchPhase.Moved, position = new Vector2(300, 100) });
            Host.Step();
            Assert.Equal(1.1f, model.transform.localScale.x, 3);
            // Clearing the touches stops the gestures before the camera buttons are tested.
            Host.SetTouches();
            // Turning up and then down brings the camera back where it was.
            tool.turnup();
            Assert.True(cam.transform.position.y > 0.1f);
            tool.down();
            Assert.Equal(0f, cam.transform.position.y, 3);

            // Turning the toggle on shows the panel, resets the model's position and scale, sets
            // the field of view to 45 and instantiates the prefab loaded from the path.
            Host.Click(toggle.gameObject);
            Assert.True(choice.showObjs[0].activeSelf);
            Assert.Equal(Vector3.zero, model.transform.localPosition);
            Assert.Equal(Vector3.one, model.transform.localScale);
            Assert.Equal(45f, cam.fieldOfView);
            Assert.NotNull(GameObject.Find("ZhengJi(Clone)"));
            // Turning it off again removes the instance by the next step.
            Host.Click(toggle.gameObject);
            Host.Step();
            Assert.Null(GameObject.Find("ZhengJi(Clone)"));

            sort.SortInRandom();
            var slots = sort.myObj.Select(o => o.transform.position.x).ToArray();
            // The sorted positions must still be exactly 0 to 7, so the shuffle only permutes the
            // slots.
            Assert.Equal(Enumerable.Range(0, 8).Select(i => (float)i), slots.OrderBy(x => x));
            Assert.NotEqual(Enumerable.Range(0, 8).Select(i => (float)i), slots);
            var cpu = sort.myObj[0];
            cpu.transform.position = new Vector3(5, 5, 5);
            cpu.transform.localScale = Vector3.one * 7;
            // objBack puts the part at its shuffled slot and unit scale, undoing the moved
            // position and the scale of 7.
            sort.objBack(cpu, cpu);
            Assert.Equal(new Vector3(slots[0], 0, 0), cpu.transform.position);
            Assert.Equal(Vector3.one, cpu.transform.localScale);
        }

        static GameObject VideoPanel()
        {
            var panel = new GameObject("Panel");
            new GameObject("VCR").AddComponent<RenderHeads.Media.AVProVideo.Demos.VCR>().transform.SetParent(panel.transform);
            panel.SetActive(false);
            return panel;
        }

        [Fact]
        public void AssemblyCorePlaysTheIntroTheClipsAndTheWholeMachineVideo()
        {
            Reset();
            // Writes both video files into persistentDataPath so the paths the players receive
            // name files that exist.
            foreach (var n in new[] { "PianTou", "MP4_JiSuanJiZuZhuang_10" }) System.IO.File.WriteAllText(Application.persistentDataPath + "/" + n + ".mp4", n);
            var core = new GameObject("GameCore");
            // The download component is disabled so that only the flag it holds matters here.
            var down = core.AddComponent<AssDiNaoZuZhuang_MelvoTixDownAss>();
            down.enabled = false;
            down.piantouplay = true;
            var game = core.AddComponent<AssDianNaoZuZhuang_GameCore>();
            core.AddComponent<AudioSource>();
            (game.namepiantou, game.Panel, game.GameMain) = (" PianTou ", VideoPanel(), new GameObject("GameMain"));
            (game.clip1, game.clip2) = (Resources.Load<AudioClip>("right"), Resources.Load<AudioClip>("wrong"));
            var whole = new GameObject("MP4_JiSuanJiZuZhuang_10").AddComponent<AssDianNaoZuZhuang_BombDownMoveTool>();
            (whole.Panel, whole.downLoadProgressNumber, whole.downLoadProgressImg) = (VideoPanel(), Label("Number", null), Ui("Bar", null).AddComponent<Image>());
            game.bombdata2 = whole.gameObject;
            Host.Step();

            // PlayMove shows the panel, points the VCR at the trimmed intro name and clears the
            // intro flag.
            game.PlayMove();
            Assert.True(game.Panel.activeSelf);
            Assert.Equal(Application.persistentDataPath + "/PianTou.mp4", game.Panel.GetComponentInChildren<RenderHeads.Media.AVProVideo.Demos.VCR>().m_VideoPath);
            Assert.False(down.piantouplay);
            // The incorrect-index call plays the clip named wrong on the core's AudioSource.
            game.PlaySourceInCorrectIndex();
            Assert.Equal("wrong", core.GetComponent<AudioSource>().clip.name);
            Assert.True(core.GetComponent<AudioSource>().isPlaying);
            game.SetGameMainActive(false);
            Assert.False(game.GameMain.activeSelf);
            // The whole-machine video goes to the panel of the object that bombdata2 refers to, at
            // the path built from that object's name.
            game.playzhengji();
            Assert.Equal(Application.persistentDataPath + "/MP4_JiSuanJiZuZhuang_10.mp4", whole.Panel.GetComponentInChildren<RenderHeads.Media.AVProVideo.Demos.VCR>().m_VideoPath);
        }

        // 关系运算: the eight enrolment rows queried into a grid of Resources "MyText" cells.
        static AssGuanXiYunSuan_MainCtr Algebra()
        {
            Reset();
            // Each grid cell is created from the MyText resource registered here.
            Host.RegisterResource("MyText", () => new GameObject("MyText", typeof(RectTransform), typeof(Text)));
            var canvas = Ui("Canvas", null).transform;
            var toggles = Ui("Toggles", canvas);
            toggles.AddComponent<GridLayoutGroup>();
            // Builds a dropdown with a caption label and the given options in order.
            Dropdown Drop(string name, params string[] options)
            {
                var d = Ui(name, canvas).AddComponent<Dropdown>();
                d.captionText = Label("Label", d.transform);
                d.options = options.Select(o => new Dropdown.OptionData { text = o }).ToList();
                return d;
            }
            var table = Drop("Table", "学生表", "课程表", "选课表");
            var join = Drop("Join", "学生表与选课表", "课程表与选课表", "选课表与");
            var order = Drop("Order", "选课表");
            // The main controller starts inactive and is shown only after its fields are set.
            var main = Ui("GuanXi", canvas, false).AddComponent<AssGuanXiYunSuan_MainCtr>();
            (main.ToggleParent, main.ThreeToggle2, main.ThreeToggle2_1, main.ThreeToggle2_2) = (toggles, table, join, order);
            main.parentResult = Ui("Result", canvas);
            main.errorWindows = Ui("Error", canvas, false);
            main.gameObject.SetActive(true);
            Host.Step();
            return main;
        }

        static string[] Grid(AssGuanXiYunSuan_MainCtr main)
        {
            // Waits one second before collecting the texts in hierarchy order, header cells first.
            Host.RunSeconds(1f);
            return main.parentResult.GetComponentsInChildren<Text>().Select(t => t.text).ToArray();
        }

        [Fact]
        public void RelationalAlgebraSelectsProjectsAndJoins()
        {
            var main = Algebra();
            main.StudentIDSearch("S2", CourseInFo.ChoiceCourseInfo, Character.stuID, MyOperator.Equal);
            // Three header cells and three matching rows of three cells each.
            Assert.Equal("学号 课程号 等级 S2 C1 B S2 C2 A S2 C3 B", string.Join(" ", Grid(main)));
            // The error test expects a height of 50 for the header alone, so a height of 200 fits
            // four rows of that height.
            Assert.Equal(new Vector2(360, 200), main.parentResult.GetComponent<RectTransform>().sizeDelta);
            Assert.Equal(100f, main.parentResult.transform.localPosition.y);
            // A is the highest level: ≥ B keeps the A and B rows.
            main.StudentIDSearch("B", CourseInFo.ChoiceCourseInfo, Character.level, MyOperator.MaxAndEqual);
            Assert.Equal("学号 课程号 等级 S1 C1 A S1 C3 B S2 C1 B S2 C2 A S2 C3 B S3 C2 A", string.Join(" ", Grid(main)));
            // Age at least 20 keeps S1 (20) and S3 (21).
            main.StudentIDSearch("20", CourseInFo.StudentInfo, Character.age, MyOperator.MaxAndEqual);
            Assert.Equal("学号 姓名 性别 年龄 班级 S1 李燕 女 20 99881 S3 贝宁 男 21 04263", string.Join(" ", Grid(main)));
            // Course numbers up to C2 keep C1 and C2.
            main.StudentIDSearch("C2", CourseInFo.CourseInfo, Character.courseNum, MyOperator.MinAndEqual);
            Assert.Equal("课程号 课程名 系别 C1 电路基础 物理 C2 数据结构 计算机", string.Join(" ", Grid(main)));

            // Projects the student table onto the two named columns and keeps the four rows.
            main.TouYingSearch(2, new Dictionary<int, string> { { 0, "姓名" }, { 1, "班级" } });
            Assert.Equal("姓名 班级 李燕 99881 吴迪 04651 贝宁 04263 赵冰 02471", string.Join(" ", Grid(main)));
            main.LianJieSearch();
            var cells = Grid(main);
            // 70 cells are seven columns over ten lines: the header and nine joined rows.
            Assert.Equal(70, cells.Length);
            Assert.Equal("学号 姓名 性别 年龄 班级 课程号 等级 S1 李燕 女 20 99881 C1 A", string.Join(" ", cells.Take(14)));
            // Skipping 56 cells, eight lines of seven, lands on the eighth joined row.
            Assert.Equal("S4 赵冰 女 18 02471 C3 C", string.Join(" ", cells.Skip(56).Take(7)));
            // Picking the third join option is expected to give the order dropdown the other two
            // tables as options.
            main.ThreeToggle2_1.value = 2;
            Assert.Equal(new[] { "学生表", "课程表" }, main.ThreeToggle2_2.options.Select(o => o.text));
            Assert.False(main.errorWindows.activeSelf);
        }

        [Fact]
        public void RelationalAlgebraSelectionMatchingNoRowShowsTheErrorAndOnlyTheHeader()
        {
            var main = Algebra();
            main.StudentIDSearch("S2", CourseInFo.StudentInfo, Character.stuID, MyOperator.Equal);
            // Ten cells are the five-column header and one matching student.
            Assert.Equal(10, Grid(main).Length);
            main.StudentIDSearch("S5", CourseInFo.StudentInfo, Character.stuID, MyOperator.Equal);
            Assert.Equal(new[] { "学号", "姓名", "性别", "年龄", "班级" }, Grid(main));
            Assert.True(main.errorWindows.activeSelf);
            Assert.True(main.isError);
            // Only the header remains, 50 high.
            Assert.Equal(50f, main.parentResult.GetComponent<RectTransform>().sizeDelta.y);
        }

        // 汉诺塔 and OSI: the legacy clip plays, pauses on every other press and rewinds for `time` seconds.
        [Fact]
        public void HanoiAndOsiPlayPauseAndRewind()
        {
            Reset();
            // Both clips are given a length of 20, so the times reached below stay within the
            // clip.
            Animator.StateLengths["testAnimation"] = Animator.StateLengths["MyAnimation"] = 20;
            var hanoi = new GameObject("HanNuoTa").AddComponent<AssHanNuoTa_GameCtr>();
            hanoi.myanimator = hanoi.gameObject.AddComponent<Animation>();
            var osi = new GameObject("OSI").AddComponent<AssOSIRM_GameCtr>();
            osi.gameObject.AddComponent<Animation>();
            // With a rewind time of 1 and a back speed of 2, one rewind moves the clip back by 2
            // seconds.
            hanoi.time = osi.time = 1;
            hanoi.backspeed = osi.backspeed = 2;
            Host.Step();
            hanoi.gameStart();
            osi.GameStart();
            Host.RunSeconds(4);
            hanoi.Stop();
            osi.GameStop();
            Host.RunSeconds(1);
            // After 4 seconds of play, the pause holds the clip at 4 for the next second.
            Assert.Equal(4f, hanoi.myanimator["testAnimation"].time, 1);
            // This second press starts the clip again, and it plays for 1 second to 5.
            hanoi.Stop();
            osi.GameStop();
            Host.RunSeconds(1);
            hanoi.Back();
            osi.BackUp();
            Host.RunSeconds(2);
            // A rewind of 1 second at speed 2 goes from 5 to about 3.
            Assert.InRange(hanoi.myanimator["testAnimation"].time, 2.8f, 3.1f);
            Assert.InRange(osi.GetComponent<Animation>()["MyAnimation"].time, 2.8f, 3.1f);
            // When the rewind ends, the clip is left stopped at speed 0.
            Assert.Equal(0f, osi.GetComponent<Animation>()["MyAnimation"].speed);
            // start, pause, start again: the next press pauses
            hanoi.gameStart(); osi.GameStart();
            hanoi.Stop(); osi.GameStop();
            hanoi.gameStart(); osi.GameStart();
            hanoi.Stop(); osi.GameStop();
            Assert.Equal(0f, hanoi.myanimator["testAnimation"].speed);
            Assert.Equal(0f, osi.GetComponent<Animation>()["MyAnimation"].speed);
        }
    }
}
