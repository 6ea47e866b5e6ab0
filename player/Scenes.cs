// The start scenes' objects, as the engine scenes hold them: only the objects that the start classes and the
// scenes they load by name look up, with the fields the scenes set. Lesson scenes come out of asset bundles and are not written.
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;

namespace Player
{
    public static partial class Scenes
    {
        public static void Register()
        {
            Host.RegisterScene("ARScanInitScene", BuildInitScene);
            Host.RegisterScene("ARScanRestScene", BuildRestScene);
            Host.RegisterResource("GuoChangDongHuaManager", () => new GameObject("GuoChangDongHuaManager", typeof(RectTransform), typeof(Image)));
            RegisterPc();
        }

        static GameObject Ui(string name, Transform parent)
        {
            var go = new GameObject(name, typeof(RectTransform));
            if (parent != null) go.transform.SetParent(parent, false);
            return go;
        }

        static void BuildInitScene()
        {
            var canvas = Ui("Canvas", null);
            var init = new GameObject("ARScanInitScene").AddComponent<ARScanInitScene>();
            init.m_ShowText = Ui("ShowText", canvas.transform).AddComponent<Text>();
            init.TestObj = Ui("TestObj", canvas.transform);
            Ui("Victory", init.TestObj.transform).AddComponent<Button>();
            init.m_TestData = Ui("Demo", Ui("TestData", init.TestObj.transform).transform);
            init.m_TestData.AddComponent<Image>();
        }

        static void BuildRestScene()
        {
            var canvas = Ui("Canvas", null);
            var reset = new GameObject("ResetScene").AddComponent<ResetScene>();
            reset.m_ShowProgressText = Ui("ProgressText", canvas.transform).AddComponent<Text>();
        }
    }
}
