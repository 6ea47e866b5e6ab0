using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

namespace Game.Tests
{
    // Area J: maths lessons. Their scenes come out of lesson bundles, so each test builds the objects as the scene holds them.
    public class AreaJTests
    {
        static GameObject Go(string name, Transform parent = null, params Type[] components)
        {
            var g = new GameObject(name, components);
            if (parent != null) g.transform.SetParent(parent, false);
            return g;
        }
        static GameObject Ui(string name, Transform parent, params Type[] components)
        {
            return Go(name, parent, new[] { typeof(RectTransform) }.Concat(components).ToArray());
        }
        static Button Btn(string name, Transform parent) { return Ui(name, parent, typeof(Image), typeof(Button)).GetComponent<Button>(); }
        // An object with n children "0".."n-1".
        static GameObject Row(string name, Transform parent, int n)
        {
            var g = Go(name, parent);
            for (int i = 0; i < n; i++) Go(i.ToString(), g.transform);
            return g;
        }
        static bool[] Shown(GameObject row) { return row.transform.Cast<Transform>().Select(t => t.gameObject.activeSelf).ToArray(); }

        // The camera rig that LookObjHelper turns: the object, its "CameraCtr(UPDown)" and the "Main Camera" in it.
        static GameObject View(string name)
        {
            var g = Go(name);
            Go("Main Camera", Go("CameraCtr(UPDown)", g.transform).transform, typeof(Camera));
            return g;
        }
        static LookObjHelper Rig(string name)
        {
            var rig = View(name).AddComponent<LookObjHelper>();
            rig.m_LeftRight = rig.gameObject;
            rig.m_UpDown = rig.transform.Find("CameraCtr(UPDown)").gameObject;
            rig.m_Camera = rig.transform.Find("CameraCtr(UPDown)/Main Camera").gameObject;
            rig.m_MaxUp = 80; rig.m_MaxYuan = 60; rig.m_Mixjin = 10;
            return rig;
        }

        // 截曲面: the cone's edges grow at 5.5 s (two ShengZhangAnimator groups, one backwards), the fusion circle at 16.5 s.
        [Fact]
        public void IntersectingSurfacesGrowEdgesAndCircleAfterTheirClips()
        {
            World.Reset();
            ar_shuxue_jieququmian_v1_s1_c1_t2017_9_26_10_53_48_2 c = null;
            Host.RegisterScene("Lesson", () =>
            {
                c = Go("JieQuQuMian", null, typeof(Animator)).AddComponent<ar_shuxue_jieququmian_v1_s1_c1_t2017_9_26_10_53_48_2>();
                c.m_BaseObj = Rig("Base").gameObject;
                c.m_ObjTransform = Enumerable.Range(0, 3).Select(i =>
                {
                    var t = View("View" + i).transform;
                    t.position = new Vector3(i, 2, -5);
                    t.rotation = Quaternion.Euler(0, 30 * i, 0);
                    t.Find("CameraCtr(UPDown)/Main Camera").localPosition = new Vector3(0, 0, -10 - i);
                    return t.gameObject;
                }).ToArray();
                var cone = Go("Cone");
                c.m_YuanZhui = new[] { Row("Edge0", cone.transform, 3), Row("Tip0", cone.transform, 3), Row("Edge1", cone.transform, 3), Row("Tip1", cone.transform, 3) };
                var curve = Go("Curve");
                c.m_PaoWuXian = Row("PaoWuXian", curve.transform, 2);
                c.m_PaoWuXian_001 = Row("PaoWuXian_001", curve.transform, 2);
                c.m_RongHeQuan = Row("Circle", null, 3);
                c.m_MainObj = new[] { Go("Surface") };
                var canvas = Ui("Canvas", null);
                c.m_BtnParent = Ui("Buttons", canvas.transform);
                c.m_ShengChengYuanZhui = Btn("YuanZhui", c.m_BtnParent.transform);
                c.m_ShengChengPaoWuXian = Btn("PaoWuXian", c.m_BtnParent.transform);
                c.m_RongHe = Btn("RongHeQuMian", c.m_BtnParent.transform);
                c.m_ZuoBiao = Go("ZuoBiao");
                c.m_ZuoBiao_002 = Go("ZuoBiao_002");
                c.m_Title = Ui("Title", canvas.transform);
            });
            Host.StartScene("Lesson");
            Host.Step();
            Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);

            Host.Click(c.m_ShengChengYuanZhui.gameObject);
            Host.Step();
            var view = c.m_ObjTransform[0].transform;
            Assert.Equal(view.position, c.m_BaseObj.transform.position);
            Assert.Equal(view.Find("CameraCtr(UPDown)/Main Camera").position, c.m_BaseObj.transform.Find("CameraCtr(UPDown)/Main Camera").position);
            Assert.True(c.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("YuanZhui"));
            Assert.False(c.m_Title.activeSelf || c.m_BtnParent.activeSelf || c.m_MainObj[0].activeSelf || c.m_ZuoBiao.activeSelf);
            Assert.True(c.m_ZuoBiao_002.activeSelf);
            Assert.All(c.m_YuanZhui, g => Assert.False(g.activeSelf));
            Host.RunSeconds(5.53f);   // the first step of each group: first edge forwards, last edge backwards, their tips
            Assert.Equal(new[] { true, false, false }, Shown(c.m_YuanZhui[0]));
            Assert.Equal(new[] { true, false, false }, Shown(c.m_YuanZhui[1]));
            Assert.Equal(new[] { false, false, true }, Shown(c.m_YuanZhui[2]));
            Host.RunSeconds(0.5f);    // grown: every edge shown, each tip only during its own step
            Assert.Equal(new[] { true, true, true }, Shown(c.m_YuanZhui[0]));
            Assert.Equal(new[] { false, false, false }, Shown(c.m_YuanZhui[1]));
            Host.RunSeconds(7.1f);    // 13 s: the second cone pair is put away
            Assert.False(c.m_YuanZhui[2].activeSelf || c.m_YuanZhui[3].activeSelf);
            Assert.True(c.m_YuanZhui[0].activeSelf);

            c.OpenAllBtn();           // the clip's event gives the buttons back
            Host.Click(c.m_RongHe.gameObject);
            Host.Step();
            Assert.Equal(c.m_ObjTransform[2].transform.rotation, c.m_BaseObj.transform.rotation);
            Assert.True(c.m_ZuoBiao.activeSelf && !c.m_ZuoBiao_002.activeSelf);
            Host.RunSeconds(16.4f);
            Assert.Equal(new[] { true, true, true }, Shown(c.m_RongHeQuan));   // untouched until 16.5 s
            Host.RunSeconds(0.12f);
            Assert.Equal(new[] { true, false, false }, Shown(c.m_RongHeQuan));
            Host.RunSeconds(0.2f);
            Assert.Equal(new[] { true, true, true }, Shown(c.m_RongHeQuan));
        }

        // 偏导数: each partial's clip, surface and result, the camera homed to its view; back returns to the overview.
        [Fact]
        public void PartialDerivativeButtonsShowTheirClipAndHomeTheCamera()
        {
            World.Reset();
            LookObjHelper rig = null;
            ar_shuxue_piandaoshu_v1_s1_c1_t2017_9_26 c = null;
            Host.RegisterScene("Lesson", () =>
            {
                rig = Rig("CameraFinger");
                c = Go("PianDaoShu", null, typeof(Animator)).AddComponent<ar_shuxue_piandaoshu_v1_s1_c1_t2017_9_26>();
                c.m_MainAnimaotr = c.GetComponent<Animator>();
                c.m_QuMian = new[] { Go("QuMian1"), Go("QuMian2") };
                c.m_Result1 = Go("Result1");
                c.m_Result2 = Go("Result2");
                var canvas = Ui("Canvas", null).transform;
                c.m_PianBtn1 = Btn("Pian1", canvas);
                c.m_PianBtn2 = Btn("Pian2", canvas);
                c.m_AllState = new[] { c.m_PianBtn1.gameObject, c.m_PianBtn2.gameObject };
                c.backBtn = Btn("Back", Ui("BackParent", canvas).transform);
            });
            Host.StartScene("Lesson");
            Host.Step(2);
            var cam = rig.m_Camera.GetComponent<Camera>();
            Func<string> view = () => rig.transform.eulerAngles.x + "," + rig.transform.eulerAngles.y + "," + cam.fieldOfView;
            Func<string, bool> playing = s => c.m_MainAnimaotr.GetCurrentAnimatorStateInfo(0).IsName(s);
            Assert.Equal("0,45,50", view());
            Assert.True(playing("MainAnimator") && c.m_QuMian[0].activeSelf && c.m_Result1.activeSelf && !c.backBtn.transform.parent.gameObject.activeSelf);

            Host.Click(c.m_PianBtn2.gameObject);
            Host.Step();
            Assert.Equal("22,41,27", view());
            Assert.True(playing("Pian_2") && c.m_QuMian[1].activeSelf && !c.m_QuMian[0].activeSelf && c.m_Result2.activeSelf && !c.m_Result1.activeSelf);
            Assert.True(c.backBtn.transform.parent.gameObject.activeSelf && !c.m_PianBtn1.gameObject.activeSelf);
            Host.Click(c.backBtn.gameObject);
            Host.Step();
            Assert.Equal("0,45,50", view());
            Host.Click(c.m_PianBtn1.gameObject);
            Host.Step();
            Assert.Equal("0,50,27", view());
            Assert.True(playing("Pian_1") && c.m_QuMian[0].activeSelf && c.m_Result1.activeSelf);
        }

        // 线性方程组 (a PhysicalCommon lesson): the narration panel plays in with its audio; one animation shown at a time.
        [Fact]
        public void LinearEquationsIntroThenOneAnimationAtATime()
        {
            World.Reset();
            ar_shuxe_xianxingfangchengzu c = null;
            Host.RegisterScene("Lesson", () =>
            {
                c = Go("XianXingFangChengZu").AddComponent<ar_shuxe_xianxingfangchengzu>();
                var camBg = Go("CameraBg", null, typeof(Canvas), typeof(CanvasScaler));
                Ui("Feed", camBg.transform, typeof(Image));
                c.allBg = new[] { camBg };
                c.sound = Go("Sound");
                c.m_LeftRight = Go("CameraFinger", Go("CameraManager", Go("GameLoop").transform).transform);   // where the drag helper looks
                c.m_Camera = Go("Main Camera", c.m_LeftRight.transform, typeof(Camera));
                c.model = Go("Model");
                c.allBtnParent = Go("Parts");
                c.showTextPanel = Go("TextPanel");
                Ui("Text", c.showTextPanel.transform, typeof(Text));
                c.modelMove = Go("ModelMove");
                c.BtnBase = new[] { Ui("Switch", null) };
                Btn("btn_3", c.BtnBase[0].transform);
                c.BaseModel = Go("BaseModel");
                c.UseModel = Go("UseModel");
                var intro = Ui("Intro", null, typeof(AudioSource));
                intro.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("intro");
                intro.SetActive(false);
                c.ShowTextPanel = Ui("ShowText", intro.transform, typeof(Animator)).GetComponent<Animator>();
                c.aniObjs = new[] { Go("Ani0"), Go("Ani1"), Go("Ani2") };
                c.MoveObj = Go("MoveObj");
            });
            Host.StartScene("Lesson");
            Host.Step(3);
            var audio = c.ShowTextPanel.transform.parent.GetComponent<AudioSource>();
            Assert.True(c.ShowTextPanel.gameObject.activeInHierarchy && audio.isPlaying);
            Assert.True(c.ShowTextPanel.GetCurrentAnimatorStateInfo(0).IsName("main_menu_showtxt_in"));
            Assert.False(c.MoveObj.activeSelf || c.aniObjs.Any(a => a.activeSelf));

            c.SetAvtive(1);
            Assert.Equal(new[] { false, true, false }, c.aniObjs.Select(a => a.activeSelf));
            Assert.True(c.MoveObj.activeSelf);
            c.AudioPause();
            Assert.False(audio.isPlaying);
            c.AudioPlay();
            Assert.True(audio.isPlaying && !c.MoveObj.activeSelf);
            Host.Click(c.BtnBase[0].transform.GetChild(0).gameObject);   // "btn_3": the base state, then the other model
            Assert.True(c.UseModel.activeSelf && !c.BaseModel.activeSelf);
            c.OnExitCommon();
            Assert.True(c.ShowTextPanel.GetCurrentAnimatorStateInfo(0).IsName("main_menu_showtxt_out"));
        }
    }
}
