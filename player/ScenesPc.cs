// The standalone PC and APK builds' scenes (area E): the menus "PcScene" and "ApkScene", the bundle loading scene
// "LoadingScene", the bundle test loader's "AssbundleInitScene" and "AssbundleMainScene", and the test loader's "Demo"
// button prefab. The bundle's own scene is a lesson scene: not written.
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;

namespace Player
{
    public static partial class Scenes
    {
        // The sample bundle (player/sample/bundles), which the player copies into StreamingAssets/AN and /WIN.
        public const string SampleBundle = "sample_lesson";

        static void RegisterPc()
        {
            Host.RegisterScene("PcScene", BuildPcScene);
            Host.RegisterScene("ApkScene", BuildApkScene);
            Host.RegisterScene("LoadingScene", BuildLoadingScene);
            Host.RegisterScene("AssbundleInitScene", BuildAssbundleInitScene);
            Host.RegisterScene("AssbundleMainScene", BuildAssbundleMainScene);
            Host.RegisterResource("Demo", () => TextButton("Demo", null, "Demo").AddComponent<AssbundleInitSceneTestItem>().gameObject);
        }

        // A Button with a "Text" child, as the menus' buttons are.
        static GameObject TextButton(string name, Transform parent, string text)
        {
            var go = Ui(name, parent);
            go.AddComponent<Image>();
            go.AddComponent<Button>();
            Ui("Text", go.transform).AddComponent<Text>().text = text;
            return go;
        }

        // A bundle button: usable ones open their bundle, the others show "JianSheZhong" (under construction).
        static void BundleButton(Transform parent, string bundle, string text, bool canUse)
        {
            var go = TextButton(bundle, parent, text);
            Ui("JianSheZhong", go.transform);
            var item = go.AddComponent<LoadAssetbundleBtnItem>();
            item.m_AssetbundleName = bundle;
            item.m_IsCanUse = canUse;
        }

        // PC menu: a main panel with one button per child panel, a tip panel, child panels of bundle buttons paged
        // by Left/Right, and a back button.
        static void BuildPcScene()
        {
            var canvas = Ui("Canvas", null).transform;
            TextButton("Button", Ui("NewBack", canvas).transform, "返回");
            var bg = Ui("BG", canvas).transform;
            var main = Ui("MainPanel", bg).transform;
            var allBtn = Ui("AllBtn", main).transform;
            TextButton("Tip", main, "说明");
            Ui("TipBG", bg);
            string[] panels = { "力学", "光学", "电学" };
            for (int i = 1; i <= panels.Length; i++)
            {
                TextButton("ChildPanel_" + i, allBtn, panels[i - 1]);
                var panel = Ui("ChildPanel_" + i, bg).transform;
                if (i == 1) BundleButton(panel, SampleBundle, "示例课程", true);
                BundleButton(panel, "course_" + i, "建设中", false);
            }
            var change = Ui("ChangeBtn", canvas).transform;
            TextButton("Left", change, "<");
            TextButton("Right", change, ">");
            new GameObject("_PcScene").AddComponent<PcScene>();
        }

        // APK menu: a portrait list of items, each with an arrow button that opens or closes its bundle buttons.
        static void BuildApkScene()
        {
            var canvas = Ui("Canvas", null).transform;
            var bg = Ui("BG", canvas).transform;
            var data = Ui("Data", Ui("ShowWindow", bg).transform).transform;
            string[] items = { "力学", "光学", "电学" };
            for (int i = 0; i < items.Length; i++)
            {
                var item = Ui("Item_" + (i + 1), data);
                Ui("Text", item.transform).AddComponent<Text>().text = items[i];
                // Open, each item's bundle buttons take 600 units.
                item.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-218, -100 - 600 * i, 0);
                var list = Ui("Data", item.transform).transform;
                if (i == 0) BundleButton(list, SampleBundle, "示例课程", true);
                BundleButton(list, "course_" + (i + 1), "建设中", false);
                Ui("Up", Ui("Image", item.transform).transform).AddComponent<Image>();
                TextButton("Btn", item.transform.Find("Image/Up"), "");
            }
            var arrows = Ui("Jiantou", bg).transform;
            foreach (var arrow in new[] { "Fang", "Shou" })
                Ui(arrow, arrows).AddComponent<Image>().sprite = Resources.Load<Sprite>(arrow);
            var apk = new GameObject("_ApkScene").AddComponent<ApkScene>();
            apk.m_BackBtn = TextButton("BackBtn", canvas, "退出").GetComponent<Button>();
        }

        // The bundle loading scene: an Android (APK) and a PC progress panel.
        static void BuildLoadingScene()
        {
            var bg = Ui("BG", Ui("Canvas", null).transform).transform;
            foreach (var panel in new[] { "Android", "PC" })
            {
                var p = Ui(panel, bg).transform;
                Ui("ProgressText", p).AddComponent<Text>();
                Ui("ProgerssBar", p).AddComponent<Scrollbar>();
            }
            new GameObject("_LoadingScene").AddComponent<LoadingAssetbundleScene>();
        }

        // The bundle test loader: one "Demo" button per file in persistentDataPath.
        static void BuildAssbundleInitScene()
        {
            var test = Ui("Test", Ui("Canvas", null).transform);
            var init = new GameObject("_AssbundleInitScene").AddComponent<AssbundleInitScene>();
            init.m_Test = test;
            init.m_TestData = Ui("TestData", test.transform);
            init.m_TestData.AddComponent<Image>();
        }

        static void BuildAssbundleMainScene()
        {
            var canvas = Ui("Canvas", null).transform;
            var main = new GameObject("_AssbundleMainScene").AddComponent<AssbundleMainScene>();
            main.m_ShowText = Ui("ShowText", canvas).AddComponent<Text>();
            main.m_TiShi = Ui("TiShi", canvas).AddComponent<Text>();
            main.m_Ani = Ui("Ani", canvas);
            main.m_Close = TextButton("Close", canvas, "关闭").GetComponent<Button>();
        }
    }
}
