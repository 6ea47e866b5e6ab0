/*
 * Checks the engineering-drawing lesson scripts by building, in code, the objects and fields each
 * script reads, then driving frames, clicks, axes and touches through Host and asserting on active
 * flags, transforms, sprites and Animator states. Every test starts from World.Reset(), directly
 * or through CardGame, because World and Host hold state shared across tests. Add, Swipe and Pinch
 * are shared input and setup helpers. CardGame builds a whole started pairing game, which two of
 * the checks run on.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

namespace Game.Tests
{
    // Area N: the Ass* engineering-drawing lessons. Their scenes come out of bundles; each test builds the objects that
    // the lesson's scripts look up and plays it through the host side.
    public class AreaNTests
    {
        /// <summary>
        /// Creates every object with a RectTransform so UI components get one. The parent is joined
        /// with worldPositionStays false, so the child keeps a zero local position. The component
        /// already on the object is returned when T is one the new object already carries, and a
        /// new one is added otherwise.
        /// </summary>
        static T Add<T>(string name, Transform parent = null) where T : Component
        {
            var go = new GameObject(name, typeof(RectTransform));
            if (parent != null) go.transform.SetParent(parent, false);
            return go.GetComponent<T>() ?? go.AddComponent<T>();
        }

        /// <summary>
        /// One moved touch is held for the whole swipe so the scripts see a finger down. The axis
        /// is set again before each Step because its value counts for one frame only. Touches are
        /// cleared afterwards so later frames carry no input.
        /// </summary>
        static void Swipe(string axis, float value, int frames)
        {
            // the mouse axes are this frame's movement
            Host.SetTouches(new Touch { phase = TouchPhase.Moved });
            for (int i = 0; i < frames; i++) { Host.SetAxis(axis, value); Host.Step(); }
            Host.SetTouches();
        }

        // two fingers `apart` pixels apart, moving by `step` a frame
        static void Pinch(float apart, float step, int frames)
        {
            // The two touches sit symmetrically about (640, 360), and `apart` grows by `step`
            // after each frame. For example, Pinch(100, 5, 40) spreads the fingers from 100 to 295
            // pixels.
            for (int i = 0; i < frames; i++, apart += step)
            {
                Host.SetTouches(new Touch { phase = TouchPhase.Moved, position = new Vector2(640 - apart / 2, 360) }, new Touch { phase = TouchPhase.Moved, position = new Vector2(640 + apart / 2, 360) });
                Host.Step();
            }
            Host.SetTouches();
        }

        // 铣刀头 pairing game: 24 cards under the game object, pair k ("kNN_part") and 12+k ("kNN_partword").
        static AssXiDaoTou_MyGameCtr CardGame()
        {
            // The root stays inactive while the cards and fields are set up, so the game's
            // start-up code runs only after everything below is assigned at activation and the
            // Step that follows.
            World.Reset();
            var root = new GameObject("Game");
            root.SetActive(false);
            for (int i = 0; i < 24; i++)
            {
                // Cards i and i+12 share the same kNN prefix, so i = 3 gives "k03_part" and i = 15
                // gives "k03_partword".
                var card = new GameObject("k" + (i % 12).ToString("00") + "_part" + (i < 12 ? "" : "word"));
                card.transform.SetParent(root.transform, false);
                card.AddComponent<LineRenderer>();
                card.AddComponent<AssXiDaoTou_OnPointClickGameCtr>();
            }
            // a holder of part pictures (two images), hidden when the game starts
            var holder = new GameObject("pics").AddComponent<AssXiDaoTou_None>();
            holder.transform.SetParent(root.transform, false);
            Add<Image>("a", holder.transform); Add<Image>("b", holder.transform);
            var game = root.AddComponent<AssXiDaoTou_MyGameCtr>();
            game.core = game;
            game.myList = new List<string>();
            game.myaudio = root.AddComponent<AudioSource>();
            // Four clips are loaded under the names clip0 to clip3.
            game.myclip = Enumerable.Range(0, 4).Select(i => Resources.Load<AudioClip>("clip" + i)).ToArray();
            // Holds twelve label objects. The test indexes them with the column that col computes
            // from a card's x position.
            game.spriteWordBg = Enumerable.Range(0, 12).Select(i => new GameObject("word" + i)).ToArray();
            game.Right = new GameObject("Right");
            game.error = new GameObject("error");
            // The test waits 3 s, which is past this value, before checking that the error mark is
            // gone.
            game.desppearTime = 2;
            root.SetActive(true);
            Host.Step();
            return game;
        }

        [Fact]
        public void CardGameJudgesRightAndWrongPairs()
        {
            var game = CardGame();
            var cards = game.GetComponentsInChildren<AssXiDaoTou_OnPointClickGameCtr>().Select(c => c.gameObject).ToArray();
            // The second picture under the holder must be hidden once the game has started.
            Assert.False(game.GetComponentInChildren<AssXiDaoTou_None>().transform.GetChild(1).gameObject.activeSelf);
            // card 3 lies in the middle rows, its partner 15 in row 0, at the slots of (−6.5+2.8j, 0, −3+2.4i)
            Assert.InRange(cards[3].transform.localPosition.z, -0.7f, 1.9f);
            Assert.Equal(-3f, cards[15].transform.localPosition.z, 3);

            // wrong pair: red line between the two cards, the error mark, which goes again; the cards stay
            Host.Click(cards[3]);
            // Cards 3 and 5 carry different prefixes (k03, k05), so they form a wrong pair.
            Host.Click(cards[5]);
            Host.Step();
            // The line sits on the first card clicked, and its second point is the other card's
            // world position.
            var line = cards[3].GetComponent<LineRenderer>();
            Assert.Equal(Color.red, line.material.color);
            Assert.Equal(cards[5].transform.position, line.GetPosition(1));
            Assert.True(game.error.activeSelf);
            // each judged card shows the label over its partner's slot (row 0 for cards 0..5)
            System.Func<GameObject, int> col = c => Mathf.RoundToInt((c.transform.localPosition.x + 6.5f) / 2.8f);
            Assert.True(game.spriteWordBg[col(cards[15])].activeSelf && game.spriteWordBg[col(cards[17])].activeSelf);
            // Exactly two labels must show, one over each partner's slot: card 15 for card 3 and
            // card 17 for card 5.
            Assert.Equal(2, game.spriteWordBg.Count(w => w.activeSelf));
            // ReflectNum must map a card to the same column that col derives from its position.
            Assert.Equal(col(cards[17]), game.ReflectNum(cards[17]));
            Host.RunSeconds(3f);
            Assert.False(game.error.activeSelf);
            Assert.True(cards[3].activeSelf && cards[5].activeSelf);

            // right pair: green line, "Right" halfway, both cards go at 2.5 s
            Host.Click(cards[3]);
            Host.Click(cards[15]);
            Host.Step();
            Assert.Equal(Color.green, line.material.color);
            Assert.Equal(cards[15].transform.position, line.GetPosition(1));
            Assert.True(game.Right.activeSelf);
            // The Right mark must sit at the midpoint of the two cards' world positions.
            Assert.Equal((cards[3].transform.position + cards[15].transform.position) / 2, game.Right.transform.position);
            Host.RunSeconds(3f);
            Assert.False(cards[3].activeSelf || cards[15].activeSelf || game.Right.activeSelf);

            // A reset must bring the removed cards back and clear the list of clicked names.
            game.buttonReset();
            Assert.True(cards[3].activeSelf && cards[15].activeSelf);
            Assert.Empty(game.myList);
            // 画法几何's icons judge on the same game: a first click is not judged, the icon grows to 3
            var icon = Add<AssHuaFaJiHe_OnPointCtr>("icon", game.transform);
            Host.Step();
            Host.Click(icon.gameObject);
            Host.RunSeconds(0.3f);
            // The click must record the icon's name in myList, and its scale must reach 3 within
            // 0.3 s.
            Assert.Equal(new[] { "icon" }, game.myList);
            Assert.Equal(3f, icon.transform.localScale.x, 2);
            // Across the whole run, no logged line may mention an exception.
            Assert.DoesNotContain(Host.Log, l => l.Contains("Exception"));
        }

        [Fact]
        public void CutterHeadPartTapShowsItsNameAndTurnsIt()
        {
            // The light object is inactive while the back button is assigned, so the name manager
            // starts with it set.
            World.Reset();
            var light = new GameObject("Directional Light");
            light.SetActive(false);
            var names = light.AddComponent<AssXiDaoTou_NameManager>();
            names.back = Add<Button>("Back");
            light.SetActive(true);
            var model = new GameObject("xidaotou").AddComponent<Animator>();
            var text = Add<Text>("Name");
            var ima = new GameObject("ima");
            // Each part sits under the model at world (1, 0, 0) and shares one name Text and one
            // ima object. The test expects a tapped part to reach this ratio as its scale within
            // 1.7 s.
            AssXiDaoTou_OnPointClickCtr Part(string name)
            {
                var p = new GameObject(name).AddComponent<AssXiDaoTou_OnPointClickCtr>();
                p.transform.SetParent(model.transform, false);
                p.transform.position = new Vector3(1, 0, 0);
                p.mytext = text; p.ima = ima; p.ratio = 2;
                return p;
            }
            var dailun = Part("dailun");
            var zuoti = Part("zuoti");
            Host.Step();
            Host.Click(dailun.gameObject);
            // The tap must write the part's name at once and stop the model's Animator.
            Assert.Equal("皮带轮", text.text);
            Assert.False(model.enabled);
            Host.RunSeconds(1.7f);
            Assert.True(ima.activeSelf);
            Assert.Equal(2f, dailun.transform.localScale.x, 1);
            // a tap while a tween runs only names the part
            Host.Click(zuoti.gameObject);
            Assert.Equal("座体", text.text);
            Host.RunSeconds(6f);
            Assert.Equal(new Vector3(1, 0, 0), zuoti.transform.position);
            Assert.Equal(new Vector3(1, 0, 0), dailun.transform.position);
            Assert.Equal(1f, dailun.transform.localScale.x, 3);
            Assert.True(model.enabled && !ima.activeSelf);
            // the Animator stays off until the move home and the 2 s turn back have ended (6.4 s)
            Host.Click(dailun.gameObject);
            Host.RunSeconds(5.9f);
            Assert.False(model.enabled);
            Host.RunSeconds(1f);
            Assert.True(model.enabled);
            // a second tap before the first part starts moving does not start the other part too
            Host.Click(dailun.gameObject);
            Host.Step();
            Host.Click(zuoti.gameObject);
            Host.RunSeconds(1.5f);
            Assert.Equal(new Vector3(1, 0, 0), zuoti.transform.position);
            Host.RunSeconds(6f);
            Assert.True(model.enabled);

            // the camera rig: up/down swipes shift the model along x, at most `height` from its start; pinch FOV 25..50
            var cam = new GameObject("Main Camera").AddComponent<Camera>();
            var rig = cam.gameObject.AddComponent<AssXiDaoTou_CtrlCamera_3DToole>();
            rig.target = model.transform; rig.target2 = light.transform; rig.m_MainCamera = cam;
            // The 30 frames of +1 would carry the model past 0.3, so the range checks that x is
            // clamped at height. The following 60 frames of −1 must stop it at −0.3.
            rig.height = 0.3f; rig.moveradio = 1;
            Host.Step();
            Swipe("Mouse Y", 1, 30);
            Assert.InRange(model.transform.position.x, 0.29f, 0.33f);
            Swipe("Mouse Y", -1, 60);
            Assert.InRange(model.transform.position.x, -0.33f, -0.29f);
            // Spreading the fingers from 100 to 295 pixels must lower the field of view to 24, and
            // closing them from 300 to 105 pixels must raise it to 51.
            Pinch(100, 5, 40);
            Assert.Equal(24f, cam.fieldOfView);
            Pinch(300, -5, 40);
            Assert.Equal(51f, cam.fieldOfView);

            // back on the first page closes the lesson: to the AR module's start
            Host.Click(names.back.gameObject);
            // Runs frames until the named scene has loaded, so the test ends only if Back leads
            // there.
            World.RunUntilScene("ARScanInitScene");
        }

        [Fact]
        public void BallValvePlayButtonPlaysPausesAndReplays()
        {
            World.Reset();
            // Makes the "qiufa" state last 4 s, so 1 s of play gives a fill of 1/4 = 0.25.
            Animator.StateLengths["qiufa"] = 4;
            var model = new GameObject("BallValve").AddComponent<Animator>();
            var btn = Add<AssHuaFaJiHe_AnimatorPlayBtn>("Play");
            btn.gameObject.AddComponent<Image>();
            btn.gameObject.AddComponent<Button>();
            btn.ani = model; btn.AniName = "qiufa";
            btn.obj = new[] { new GameObject("Tip") };
            btn.progressImg = Add<Image>("Progress");
            btn.playImg = Resources.Load<Sprite>("play"); btn.pauseImg = Resources.Load<Sprite>("pause"); btn.replayImg = Resources.Load<Sprite>("replay");
            var img = btn.GetComponent<Image>();
            Host.Step();
            Host.Click(btn.gameObject);
            // The first click hides the tip objects and sets the sprite to playImg while the state
            // runs.
            Assert.False(btn.obj[0].activeSelf);
            Assert.Same(btn.playImg, img.sprite);
            Host.RunSeconds(1f);
            Assert.Equal(0.25f, btn.progressImg.fillAmount, 2);
            // The second click pauses and sets the static isMusicPause flag. The fill must stay at
            // 0.25 through another second.
            Host.Click(btn.gameObject);
            Assert.Same(btn.pauseImg, img.sprite);
            Assert.True(AssHuaFaJiHe_AnimatorPlayBtn.isMusicPause);
            Host.RunSeconds(1f);
            Assert.Equal(0.25f, btn.progressImg.fillAmount, 2);
            // The third click resumes. Another 3.2 s takes the state past its 4 s end (0.25 + 0.8
            // > 1).
            Host.Click(btn.gameObject);
            Assert.False(AssHuaFaJiHe_AnimatorPlayBtn.isMusicPause);
            Host.RunSeconds(3.2f);
            // at the end the state freezes and the button offers a replay: back to the start, paused
            Assert.Same(btn.replayImg, img.sprite);
            Assert.InRange(btn.progressImg.fillAmount, 0.999f, 1f);
            // The replay click must rewind the fill to 0 and leave the button paused. The next
            // click plays again, so the fill reaches 0.25 after a second.
            Host.Click(btn.gameObject);
            Host.Step();
            Assert.Same(btn.pauseImg, img.sprite);
            Assert.Equal(0f, btn.progressImg.fillAmount);
            Host.Click(btn.gameObject);
            Host.RunSeconds(1f);
            Assert.Same(btn.playImg, img.sprite);
            Assert.Equal(0.25f, btn.progressImg.fillAmount, 2);
        }

        [Fact]
        public void BallValveNarrationStartsAgainWhenReEnabled()
        {
            World.Reset();
            var voice = new GameObject("YuYin");
            voice.AddComponent<AudioSource>();
            // The voice object stays inactive until its clips are assigned.
            voice.SetActive(false);
            var narration = voice.AddComponent<AssHuaFaJiHe_QiuFaYuYin>();
            narration.myclip1 = new[] { Resources.Load<AudioClip>("v0"), Resources.Load<AudioClip>("v1") };
            voice.SetActive(true);
            // At 1.5 s the first clip must be loaded on the AudioSource.
            Host.RunSeconds(1.5f);
            Assert.Same(narration.myclip1[0], voice.GetComponent<AudioSource>().clip);
            // Disabling and enabling the component restarts the clip sequence from its beginning.
            narration.enabled = false;
            narration.enabled = true;
            // the new sequence is at its first clip (1.5..4.5 s); the old one would have moved on at 3 s
            Host.RunSeconds(1.7f);
            Assert.Same(narration.myclip1[0], voice.GetComponent<AudioSource>().clip);
        }

        [Fact]
        public void AssemblyDrawingSectionShowsItsPanelAndModel()
        {
            World.Reset();
            // The camera sits 10 units in front of the origin. This depth sets how far a 360-pixel
            // drag moves the model later.
            var cam = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            cam.transform.position = new Vector3(0, 0, -10);
            cam.gameObject.AddComponent<AssDuZhuangPeiTu_ActiveCtr>().Camtg = new GameObject("CamTarget");
            var menu = new GameObject("Canvas");
            var canvas2 = Add<AssDuZhuangPeiTu_clickmove>("CanvasScend");
            var model = new GameObject("bengti");
            // The model is inactive until the Three button shows it as part of obj3. It has a
            // collider so it can be clicked.
            model.SetActive(false);
            model.AddComponent<BoxCollider>();
            model.AddComponent<AssDuZhuangPeiTu_clickmove>().is3dModel = true;
            model.GetComponent<AssDuZhuangPeiTu_clickmove>().canDispear = true;
            model.AddComponent<AssDuZhuangPeiTu_CtrlModel_3DTool>().target = model.transform;
            // Nine panels are made; choice three_1 must leave only panels[4] active.
            var panels = Enumerable.Range(0, 9).Select(i => new GameObject("panel" + i)).ToArray();
            var choose = Add<AssDuZhuangPeiTu_ButtonCtr>("three_1", canvas2.transform);
            choose.gameObject.AddComponent<Button>();
            choose.obj = panels; choose.mychoice = AssDuZhuangPeiTu_ButtonCtr.Choice.three_1;
            var main = new GameObject("Main").AddComponent<AssDuZhuangPeiTu_MainCtr>();
            var none = new GameObject[0];
            // The chained assignment gives each of these arrays the same empty array.
            main.obj1 = main.obj2 = main.obj4 = main.objcommn = main.objNoShow3 = none;
            main.obj3 = new[] { model };
            main.OtherObjNoShow = new[] { new GameObject("Tip") };
            main.canvas2 = canvas2.gameObject; main.canvasOrigin = menu;
            main.otherAni = new GameObject("Ani").AddComponent<Animator>();
            main.cebianlan = Add<Image>("CeBianLan", canvas2.transform);
            // The side bar's height must follow size3, giving a sizeDelta of (226, 640).
            main.size3 = 640;
            var three = Add<Button>("Three", menu.transform);
            three.onClick.AddListener(main.m_ButtonThree);
            var back = Add<Button>("Back", canvas2.transform);
            back.onClick.AddListener(main.ReturnMenu);
            Host.Step();
            Assert.False(canvas2.gameObject.activeSelf || main.OtherObjNoShow[0].activeSelf);

            Host.Click(three.gameObject);
            Host.Step();
            Assert.True(canvas2.gameObject.activeSelf && model.activeSelf && !menu.activeSelf);
            Assert.Equal(new Vector2(226, 640), main.cebianlan.rectTransform.sizeDelta);
            // canvas2 cannot move while the section is shown and must be able to move again after
            // Back.
            Assert.False(canvas2.canMove);
            Host.Click(choose.gameObject);
            Assert.Equal(new[] { false, false, false, false, true, false, false, false, false }, panels.Select(p => p.activeSelf));

            // a swipe turns the model 5° a frame; a drag moves it under the pointer at its depth
            Swipe("Mouse X", -1, 3);
            Assert.Equal(15f, model.transform.eulerAngles.y, 3);
            Host.MouseDown(new Vector3(640, 360));
            Host.MousePosition = new Vector3(640 + 360, 360);
            Host.Step(3);
            Host.MouseUp();
            // A 360-pixel move from the screen centre (640, 360) is half of a 720-pixel height.
            // With the camera's default 60° view, that is tan 30° at depth 10, or about 5.774
            // units.
            Assert.Equal(10 * Mathf.Tan(30 * Mathf.Deg2Rad), model.transform.position.x, 3);
            // a double tap within 0.5 s puts the model away, turned back
            Host.RunSeconds(1f);
            Host.Click(model);
            Host.RunSeconds(0.4f);
            Assert.True(model.activeSelf);
            Host.Click(model);
            Assert.False(model.activeSelf);
            Assert.Equal(0f, model.transform.eulerAngles.y, 3);

            Host.Click(back.gameObject);
            Assert.True(menu.activeSelf && !canvas2.gameObject.activeSelf && canvas2.canMove);
            // Back must switch otherAni to its "none" state.
            Assert.True(main.otherAni.GetCurrentAnimatorStateInfo(0).IsName("none"));
        }

        [Fact]
        public void DrawingPanelDragIsClampedWhenItEnds()
        {
            World.Reset();
            var canvas = new GameObject("Canvas", typeof(RectTransform)).GetComponent<RectTransform>();
            var drag = Add<AssXianDaiGongChengTuXue_MyDrag>("DragPanel", canvas);
            drag.canvas = canvas; drag.Obj = drag.GetComponent<RectTransform>();
            drag.Obj.anchoredPosition = new Vector2(-83, 244);
            var model = new GameObject("QiuZuo");
            var gesture = Add<AssQiuZuoYuanZhu_BallValveGesture>("Gesture", drag.transform);
            gesture.target = model.transform; gesture.isQiuFa = true;
            Host.Step();
            // Sends a pointer event straight to the panel through ExecuteEvents, with no
            // EventSystem raycast.
            void Send<T>(float x, float y, ExecuteEvents.EventFunction<T> f) where T : IEventSystemHandler
                => ExecuteEvents.Execute(drag.gameObject, new PointerEventData(null) { position = new Vector2(x, y) }, f);
            Send(100, 100, ExecuteEvents.pointerDownHandler);
            // while the panel is held, a swipe does not turn the model
            Swipe("Mouse X", -1, 2);
            Assert.Equal(0f, model.transform.eulerAngles.y);
            Send(900, -200, ExecuteEvents.dragHandler);
            // The drag adds the pointer's movement since the press to the panel. Moving from (100,
            // 100) to (900, −200) adds (800, −300) to (−83, 244), which gives (717, −56).
            Assert.Equal(new Vector2(717, -56), drag.Obj.anchoredPosition);
            Send(900, -200, ExecuteEvents.endDragHandler);
            // Ending the drag clamps the panel to x −600..600 and y 20..390, so (717, −56) becomes
            // (600, 20).
            Assert.Equal(new Vector2(600, 20), drag.Obj.anchoredPosition);
            // Once the panel is released, two swipe frames turn the model by 10°.
            Swipe("Mouse X", -1, 2);
            Assert.Equal(10f, model.transform.eulerAngles.y, 3);
            Send(600, 20, ExecuteEvents.pointerDownHandler);
            Send(-800, 600, ExecuteEvents.dragHandler);
            Send(-800, 600, ExecuteEvents.endDragHandler);
            // Moving from (600, 20) to (−800, 600) would put the panel at (−800, 600), and the
            // clamp brings it to (−600, 390).
            Assert.Equal(new Vector2(-600, 390), drag.Obj.anchoredPosition);
            // a tap on the panel without a drag gives the swipe back to the model
            Send(0, 0, ExecuteEvents.pointerDownHandler);
            Send(0, 0, ExecuteEvents.pointerUpHandler);
            Swipe("Mouse X", -1, 2);
            Assert.Equal(20f, model.transform.eulerAngles.y, 3);
        }

        [Fact]
        public void PumpBodyButtonAlternatesCoverAndState()
        {
            World.Reset();
            // name1 is "open" and name2 is "close". The first click must select "close" and show
            // the cover, and later clicks alternate.
            var ctrl = Add<AssZhuSaiBengBengTi_AnimatorCtrl>("CoverBtn");
            ctrl.gameObject.AddComponent<Button>();
            ctrl.myAni = new GameObject("BengTi").AddComponent<Animator>();
            ctrl.name1 = "open"; ctrl.name2 = "close";
            ctrl.cover = Add<Image>("Cover");
            ctrl.cover.gameObject.SetActive(false);
            Host.Step();
            foreach (var (state, shown) in new[] { ("close", true), ("open", false), ("close", true) })
            {
                Host.Click(ctrl.gameObject);
                Assert.True(ctrl.myAni.GetCurrentAnimatorStateInfo(0).IsName(state));
                Assert.Equal(shown, ctrl.cover.gameObject.activeSelf);
            }
        }

        [Fact]
        public void BallValveSectionButtonsGoBackToTheirFirstSprite()
        {
            World.Reset();
            var btn = Add<Button>("ShowParts");
            var img = btn.gameObject.AddComponent<Image>();
            var show = btn.gameObject.AddComponent<AssHuaFaJiHe_ObjShowConceal>();
            // The button is its own first item, so its Image is the one whose sprite changes.
            show.FirstItem = new[] { btn.gameObject }; show.btn = btn;
            show.expanOne = Resources.Load<Sprite>("expand"); show.backOne = Resources.Load<Sprite>("back");
            var box = new GameObject("Containers").AddComponent<AssHuaFaJiHe_GameObjContainers>();
            box.ObjShow = new[] { show };
            Host.Step();
            Host.Click(btn.gameObject);
            Assert.Same(show.expanOne, img.sprite);
            // Resetting through the container must put back the backOne sprite. The next click
            // must show expanOne again.
            box.ObjShowSpriteBack();
            Assert.Same(show.backOne, img.sprite);
            Host.Click(btn.gameObject);
            Assert.Same(show.expanOne, img.sprite);
        }
    }
}
