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
    // Area M: the Ass* physics lessons, each built as its scene holds it and driven through the host.
    public class AreaMTests
    {
        static GameObject Go(string name, GameObject parent = null, params Type[] comps)
        {
            var go = new GameObject(name, comps);
            if (parent != null) go.transform.SetParent(parent.transform, false);
            return go;
        }
        static T Get<T>(string name, GameObject parent = null) where T : Component { return Go(name, parent, typeof(RectTransform), typeof(T)).GetComponent<T>(); }
        static Button Btn(string name, GameObject parent = null) { var b = Get<Button>(name, parent); b.gameObject.AddComponent<Image>(); return b; }
        // A component on an inactive object, its fields set before Awake, then the object is switched on.
        static T Make<T>(string name, Action<T> setup, GameObject go = null) where T : Component
        {
            go = go ?? Go(name);
            go.SetActive(false);
            var c = go.AddComponent<T>();
            setup(c);
            go.SetActive(true);
            return c;
        }
        static void Set(object o, string field, object v) { o.GetType().GetField(field, BindingFlags.Public | BindingFlags.Instance).SetValue(o, v); }
        static bool Playing(Animator a, string state) { return a.GetCurrentAnimatorStateInfo(0).IsName(state); }
        static Animator Anim(string name, GameObject parent = null) { return Go(name, parent, typeof(Animator)).GetComponent<Animator>(); }
        // One frame of a one-finger drag at a point, with the mouse axes Unity maps from it.
        static void Swipe(float x, float y, int frames = 1, float atX = 640, float atY = 400)
        {
            Host.SetTouches(new Touch { phase = TouchPhase.Moved, position = new Vector2(atX, atY) });
            Host.SetAxis("Mouse X", x); Host.SetAxis("Mouse Y", y);
            Host.Step(frames);
            Host.SetTouches(); Host.SetAxis("Mouse X", 0); Host.SetAxis("Mouse Y", 0);
        }

        // The common lesson shell of the Ass_*_CtrBase classes: light switch, four view buttons, three windows, back.
        sealed class Shell { public GameObject Finger, Ui3D; public GameObject[] Bg, Win; public Button Light, Back; public Button[] Views; public Camera Cam; public Sprite Open, Close; }
        static Shell MakeShell(MonoBehaviour c)
        {
            var s = new Shell
            {
                Finger = Go("CameraFinger"), Ui3D = Go("3DUI"), Cam = Go("Main Camera", null, typeof(Camera)).GetComponent<Camera>(),
                Bg = new[] { Go("Bg0"), Go("Bg1") }, Win = new[] { Go("Win0"), Go("Win1"), Go("Win2") },
                Light = Btn("Light"), Back = Btn("Back"), Views = new[] { Btn("YanShi"), Btn("GaiNian"), Btn("FenXi"), Btn("YingYong") },
                Open = Sprite.Create(null, default, default), Close = Sprite.Create(null, default, default),
            };
            s.Bg[1].SetActive(false);
            foreach (var w in s.Win) w.SetActive(false);
            Set(c, "m_CameraFinger", s.Finger); Set(c, "m_MainCamera", s.Cam); Set(c, "m_CloseLightBtn", s.Light); Set(c, "m_Open", s.Open);
            Set(c, "m_Close", s.Close); Set(c, "m_Bg", s.Bg); Set(c, "m_3DUIParent", s.Ui3D); Set(c, "m_4Btn", s.Views); Set(c, "m_Window", s.Win); Set(c, "m_Back", s.Back);
            return s;
        }

        [Fact]
        public void M1_ShellSwitchesLightAndViewsAndTheBackButtonLeavesTheLesson()
        {
            World.Reset();
            Shell s = null;
            Make<Ass_JindDianPingBi_CtrBase>("Ctr", c => s = MakeShell(c));
            Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
            Host.Step();

            Host.Click(s.Light.gameObject);
            Assert.True(s.Bg[1].activeSelf && !s.Bg[0].activeSelf);
            Assert.Same(s.Close, s.Light.GetComponent<Image>().sprite);

            Host.Click(s.Views[2].gameObject);
            Assert.Equal(Ass_JindDianPingBi_CtrBase.State.FenXi, Ass_JindDianPingBi_CtrBase.GetState());
            Assert.True(s.Win[1].activeSelf && !s.Ui3D.activeSelf);
            Host.Click(s.Back.gameObject);
            Assert.Equal(Ass_JindDianPingBi_CtrBase.State.TheEmpty, Ass_JindDianPingBi_CtrBase.GetState());
            Assert.True(!s.Win[1].activeSelf && s.Ui3D.activeSelf);

            UnityEngine.Object.FindObjectOfType<Ass_JindDianPingBi_CtrBase>().SetCameraIniPos(20, 200, 50);
            Assert.Equal(50, s.Cam.fieldOfView);
            Assert.True(new Vector3(20, 200, 0) == s.Finger.transform.eulerAngles);

            // Back from the lesson's start: the module goes back to its init scene, which tells the native app.
            Host.Click(s.Back.gameObject);
            World.RunUntilScene("ARScanInitScene");
            Host.RunSeconds(1);
            Assert.Contains("AndroidCallBack(OutUnity)", Host.SentToNativeApp);
        }

        static Image[] Spots(GameObject parent)
        {
            return Enumerable.Range(0, 9).Select(i => { var g = Go("Spot" + i, parent, typeof(RectTransform), typeof(Image)); g.AddComponent<Ass_DianZiYanShe_ParticleDesappear>(); return g.GetComponent<Image>(); }).ToArray();
        }

        [Fact]
        public void M2_ElectronDiffractionPlacesSpotsOnTheGridAtTheSliderRate()
        {
            World.Reset();
            var spots = Spots(Go("Spots"));
            var model = Make<Ass_DianZiYanShe_NewCtrModel>("Model", m => m.GbParent = spots[0].transform.parent.gameObject);
            var needle = Go("Needle");
            var slider = Make<Ass_DianZiYanShe_SliderCtr>("SliderCtr", c =>
            {
                c.mySlider = Get<Slider>("Slider"); c.myParOne = Go("P1", null, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
                c.myParTwo = Go("P2", null, typeof(ParticleSystem)).GetComponent<ParticleSystem>(); c.Curve = Get<Image>("Curve"); c.zhizhen = needle.transform; c.mymove = model;
            });
            Shell s = null;
            var parParent = Go("ParParent");
            Make<Ass_DianZiYanShe_CtrBase>("Ctr", c =>
            {
                s = MakeShell(c);
                c.YanShiUI = Go("YanShiUI"); c.mbtn_yanshi1 = Btn("b1"); c.mbtn_yanshi2 = Btn("b2"); c.ParParent = parParent;
                c.btn1 = c.btn2 = c.btn3 = Go("Par", parParent, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
                c.myModel = model; c.mySlider = slider; c.Obj1Add = new[] { Go("Obj1") }; c.title = Go("Title");
            });
            Host.Step();

            slider.mySlider.value = 0.1f;
            Assert.Equal(35f, needle.transform.localEulerAngles.z, 3);
            Assert.Equal(0.01f, slider.TeXiao(0), 5);
            Assert.Equal(17.5f, slider.myParTwo.emissionRate, 3);

            // The demo shows its particles; spots start six seconds later, one a frame at this rate, on the 8 x 11 grid.
            Host.Click(s.Views[0].gameObject);
            Assert.True(parParent.activeSelf && !s.Ui3D.activeSelf);
            var grid = Enumerable.Range(0, 88).Select(k => new Vector3(Mathf.Abs(2 * -0.22f * (k % 11) / 11) - 0.22f, 0.15f - Mathf.Abs(2 * 0.15f * (k / 11) / 8), 0)).ToList();
            bool OnGrid(Image i) { return grid.Any(p => Vector3.Distance(p, i.transform.localPosition) < 1e-4f); }
            Host.RunSeconds(5.8f);
            Assert.DoesNotContain(spots, OnGrid);
            Host.RunSeconds(0.6f);
            Assert.All(spots, i => Assert.True(OnGrid(i) && i.gameObject.activeSelf));

            // The particle variant: a hit on "Cube017" (row 1, column 6) puts the next spot there, on this grid's own edges.
            var hits = Spots(Go("HitSpots"));
            var collider = Make<Ass_DianZiYanShe_ParticleCollider>("Hits", c => { c.GbParent = hits[0].transform.parent.gameObject; c.Right = -0.3f; c.Up = 0.2f; });
            collider.gameObject.SendMessage("OnParticleCollision", Go("Cube017"));
            Assert.Equal(new Vector3(2 * 0.3f * 6 / 11 - 0.3f, 0.2f - 0.05f, 0), hits[1].transform.localPosition);

            // The blackboard variant: the dial starts at 50 V; a downward swipe turns it to 51 V, current from its square root.
            var dial = Make<AssDianZiYanShe_ActiveCtr>("Dial", c =>
            {
                c.m_MainCamera = s.Cam; c.obj = Go("Obj"); c.my = c.angleSys = Go("Cone", null, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
                c.caozuopan = Go("Pan"); c.dianya = Go("U", null, typeof(TextMesh)).GetComponent<TextMesh>(); c.dianliu = Go("I", null, typeof(TextMesh)).GetComponent<TextMesh>(); c.change = Get<Image>("Fill");
            });
            Host.Step();
            Assert.Equal(("50.00", "5.29"), (dial.dianya.text, dial.dianliu.text));
            Swipe(0, -1);
            Assert.Equal(("51.00", "5.08"), (dial.dianya.text, dial.dianliu.text));
        }

        [Fact]
        public void M14_CartsMeetSwapTheirMotionAndShowTheirSpeeds()
        {
            World.Reset();
            DongLiangShouHengCarAI Car(string name, float x)
            {
                var go = Go(name, null, typeof(BoxCollider), typeof(Rigidbody));
                go.transform.position = new Vector3(x, 0, 0);
                Go("TanHuang", go, typeof(Animator));
                Go("SuduText", Go("Cube", go), typeof(TextMesh));
                return go.AddComponent<DongLiangShouHengCarAI>();
            }
            var che1 = Car("Che1", 0);
            var che2 = Car("Che2", 1.5f);
            TextMesh Text(DongLiangShouHengCarAI c) { return c.transform.Find("Cube/SuduText").GetComponent<TextMesh>(); }
            Host.Step();
            che1.AddFourceToCar(0.012f);
            Host.Step();
            Assert.Equal("1.20m/s", Text(che1).text);
            Assert.True(Host.RunUntil(() => Text(che2).text == "1.20m/s", 10));
            Host.Step(5);
            Assert.Equal("0.00m/s", Text(che1).text);
            Assert.True(che1.transform.Find("TanHuang").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("TanHuang"));
            float x1 = che1.transform.position.x, x2 = che2.transform.position.x;
            Host.Step(10);
            Assert.Equal(x1, che1.transform.position.x);
            Assert.Equal(x2 + 0.12f, che2.transform.position.x, 4);
        }
    }
}
