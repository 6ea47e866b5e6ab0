/*
 * Checks the standalone PC and Android menus, the bundle loading scene and the smaller scene
 * controls through the host's scenes and clicks. Tests start either from a built-in scene with
 * World.Start, or from a scene put together in code with StartTestScene. Obj, Click and Text reach
 * objects by hierarchy path, and Click steps one frame after each click. ShownUntil records the
 * distinct texts a label shows until a given scene becomes active, and the loading tests check
 * those sequences.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

namespace Game.Tests
{
    // Area E: the standalone PC and APK menus, the bundle loading scene, the bundle test loader, scene buttons,
    // catalogue/chapter menus and quiz answers.
    public class AreaETests
    {
        /// <summary>
        /// GameObject.Find does not find inactive objects, so Obj returning null also stands for
        /// "hidden".
        /// </summary>
        static GameObject Obj(string path) { return GameObject.Find(path); }
        /// <summary>
        /// Fails with the path when the click did not land. The frame step lets the click's effects
        /// show before the asserts.
        /// </summary>
        static void Click(string path) { Assert.True(Host.Click(Obj(path)), path); Host.Step(); }
        static string Text(string path) { return Obj(path).GetComponent<Text>().text; }

        static GameObject Button(string name, GameObject parent = null)
        {
            // RectTransform and Button come with the object, so the scene's scripts can find them
            // on it.
            var go = new GameObject(name, typeof(RectTransform), typeof(Button));
            if (parent != null) go.transform.SetParent(parent.transform);
            return go;
        }

        static void StartTestScene(string name, Action build)
        {
            World.Reset();
            // The builder runs when the registered scene starts, and one step lets the new scripts
            // start.
            Host.RegisterScene(name, build);
            Host.StartScene(name);
            Host.Step();
        }

        // The texts that a label shows until the scene changes to the given one.
        static List<string> ShownUntil(string label, string scene)
        {
            var shown = new List<string>();
            Assert.True(Host.RunUntil(() =>
            {
                var t = Obj(label)?.GetComponent<Text>().text;
                // Only changes are recorded: a label that keeps the same text across frames gives
                // one entry.
                if (!string.IsNullOrEmpty(t) && (shown.Count == 0 || shown.Last() != t)) shown.Add(t);
                return Host.ActiveScene == scene;
            }, 10f), string.Join("\n", Host.Log));
            return shown;
        }

        [Fact]
        public void PcMenuOpensPanelsPagesRoundAndBackQuits()
        {
            World.Start("PcScene", RuntimePlatform.WindowsPlayer);
            // Lists the names of the active children of Canvas/BG, joined by commas, so the single
            // open panel reads as one name.
            string Shown() => string.Join(",", Obj("Canvas/BG").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name));
            Assert.Equal(3, ArPcApkCtrl.State);
            Assert.Equal("MainPanel", Shown());
            // The main panel has no paging buttons.
            Assert.Null(Obj("Canvas/ChangeBtn"));

            Click("Canvas/BG/MainPanel/AllBtn/ChildPanel_3");
            Assert.Equal("ChildPanel_3", Shown());
            // Paging past the last panel comes back to the first, and before the first to the last.
            Click("Canvas/ChangeBtn/Right");
            // Paging right from panel 3 wraps round to panel 1.
            Assert.Equal("ChildPanel_1", Shown());
            Click("Canvas/ChangeBtn/Left");
            // Left twice from panel 1 goes to 3, then to 2.
            Click("Canvas/ChangeBtn/Left");
            Assert.Equal("ChildPanel_2", Shown());

            Click("Canvas/NewBack/Button");
            Assert.Equal("MainPanel", Shown());
            Click("Canvas/BG/MainPanel/Tip");
            Assert.Equal("TipBG", Shown());
            Assert.Null(Obj("Canvas/ChangeBtn"));
            Click("Canvas/NewBack/Button");
            // On the main panel Back does not quit at once; a second Back does.
            Assert.False(Host.QuitRequested);
            Click("Canvas/NewBack/Button");
            Assert.True(Host.QuitRequested);
        }

        [Fact]
        public void ApkMenuOpensAndClosesItemsAndBackQuits()
        {
            World.Start("ApkScene");
            const string data = "Canvas/BG/ShowWindow/Data";
            // The y positions of the three items, read from their anchoredPosition3D.
            float[] Ys() => Enumerable.Range(1, 3).Select(i => Obj(data + "/Item_" + i).GetComponent<RectTransform>().anchoredPosition3D.y).ToArray();
            Vector2 Size() => Obj(data).GetComponent<RectTransform>().sizeDelta;
            Assert.Equal(1, ArPcApkCtrl.State);
            Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
            // Item 1 open, the others closed: item 3 is 115 below the closed item 2.
            Assert.Equal(new[] { -100f, -700f, -815f }, Ys());
            // The list is 1215 high with item 1 open, and 1700 once item 2 opens too.
            Assert.Equal(new Vector2(720, 815 + 400), Size());
            Assert.Null(Obj(data + "/Item_2/Data"));
            var up = Obj(data + "/Item_2/Image/Up").GetComponent<Image>();
            Assert.Same(Obj("Canvas/BG/Jiantou/Fang").GetComponent<Image>().sprite, up.sprite);

            Click(data + "/Item_2/Image/Up/Btn");
            // Opening item 2 pushes item 3 down by 485, from -815 to -1300, and adds its Data
            // child.
            Assert.Equal(new[] { -100f, -700f, -1300f }, Ys());
            Assert.Equal(new Vector2(720, 1700), Size());
            Assert.NotNull(Obj(data + "/Item_2/Data"));
            // The arrow on item 2 swaps from the Fang sprite to the Shou sprite.
            Assert.Same(Obj("Canvas/BG/Jiantou/Shou").GetComponent<Image>().sprite, up.sprite);

            Click(data + "/Item_1/Image/Up/Btn");
            Click(data + "/Item_2/Image/Up/Btn");
            // With every item closed, the items are 115 apart.
            Assert.Equal(new[] { -100f, -215f, -330f }, Ys());
            Assert.Equal(new Vector2(720, 1096), Size());

            Click("Canvas/BackBtn");
            Assert.True(Host.QuitRequested);
        }

        [Theory]
        [InlineData("PcScene", RuntimePlatform.WindowsPlayer, "Canvas/BG/ChildPanel_1/", "WIN", "PC", "正在加载：")]
        [InlineData("ApkScene", RuntimePlatform.Android, "Canvas/BG/ShowWindow/Data/Item_1/Data/", "AN", "Android", "")]
        public void BundleButtonOpensItsSceneThroughTheLoadingScene(string start, RuntimePlatform platform, string list, string folder, string panel, string prefix)
        {
            World.Start(start, platform);
            // The bundle sits in the platform's streamingAssets folder, WIN or AN.
            Directory.CreateDirectory(Path.Combine(Application.streamingAssetsPath, folder));
            File.WriteAllText(Path.Combine(Application.streamingAssetsPath, folder, "sample_lesson.assetbundle"), "bundle");
            // On the PC the course list sits inside ChildPanel_1, which has to be opened first.
            if (start == "PcScene") Click("Canvas/BG/MainPanel/AllBtn/ChildPanel_1");

            // A button under construction is grey, shows its sign and opens nothing.
            Assert.Equal(new Color(0.6f, 0.6f, 0.6f, 1), Obj(list + "course_1/Text").GetComponent<Text>().color);
            Assert.NotNull(Obj(list + "course_1/JianSheZhong"));
            Click(list + "course_1");
            Host.Step(2);
            Assert.Equal(start, Host.ActiveScene);

            Assert.Equal(new Color(0.2f, 0.3f, 0.9f, 1), Obj(list + "sample_lesson/Text").GetComponent<Text>().color);
            Assert.Null(Obj(list + "sample_lesson/JianSheZhong"));
            Click(list + "sample_lesson");
            World.RunUntilScene("LoadingScene");
            // Only the current platform's panel exists in the loading scene.
            Assert.Null(Obj(panel == "PC" ? "Canvas/BG/Android" : "Canvas/BG/PC"));
            var shown = ShownUntil("Canvas/BG/" + panel + "/ProgressText", "sample_lesson");
            // 5 + (int)(p * 85) while loading, then one more each frame up to 100 before the scene opens.
            Assert.Contains(prefix + (5 + (int)(0.45f * 85)) + "%", shown);
            Assert.Equal(prefix + "100%", shown.Last());
            // The prefix is cut off before parsing, so the numbers can be checked to rise.
            var numbers = shown.Select(s => int.Parse(s.Substring(prefix.Length).TrimEnd('%'))).ToList();
            Assert.Equal(numbers.OrderBy(n => n), numbers);
        }

        [Fact]
        public void MissingBundleFileGivesTheCodesMessage()
        {
            // The bundle test loader: no persistentDataPath/<name>.assetbundle.
            World.Reset();
            // No bundle with this name exists, so the loader shows its missing-resource text and
            // stays on its scene.
            TheGlobalDataManager.matchPicName = "NoSuchLesson";
            Host.StartScene("AssbundleMainScene");
            Host.RunSeconds(1);
            Assert.Equal("资源不存在！", Text("Canvas/TiShi"));
            Assert.Equal("AssbundleMainScene", Host.ActiveScene);

            // The standalone loading scene: it logs the missing file and the error, and the bar stays at 0.
            ArPcApkCtrl.State = 3;
            LoadingAssetbundleScene.LoadAssetbundle("file://" + Application.streamingAssetsPath + "/WIN/none.assetbundle", "none");
            World.RunUntilScene("LoadingScene");
            Host.RunSeconds(1);
            Assert.Equal("正在加载：0%", Text("Canvas/BG/PC/ProgressText"));
            Assert.Contains("文件不存在", Host.Log);
            Assert.DoesNotContain("加载完成", Host.Log);
            Assert.Equal("LoadingScene", Host.ActiveScene);
            // The failed load left no bundle, and unloading has nothing to do.
            LoadingAssetbundleScene.Clean();
        }

        [Fact]
        public void BundleTestLoaderOpensTheChosenBundle()
        {
            World.Reset();
            // An empty matchPicName makes the init scene list the bundles it finds rather than
            // open one.
            TheGlobalDataManager.matchPicName = string.Empty;
            File.WriteAllText(Path.Combine(Application.persistentDataPath, "lesson_a.assetbundle"), "bundle");
            Host.StartScene("AssbundleInitScene");
            Host.RunSeconds(1.5f);
            Assert.Equal("AssbundleInitScene", Host.ActiveScene);
            Assert.Equal("lesson_a", Text("Canvas/Test/TestData/lesson_a/Text"));

            Click("Canvas/Test/TestData/lesson_a");
            // Choosing a bundle sets the scene state to OnlyLoadARScene before the main scene
            // opens.
            Assert.Equal(EnumDefine.SceneState.OnlyLoadARScene, EnumDefine.GetSceneState());
            World.RunUntilScene("AssbundleMainScene");
            var shown = ShownUntil("Canvas/ShowText", "lesson_a");
            // (int)(p * 90) while the bundle loads, then one more each 0.1 s.
            Assert.Equal(new[] { "13%", "27%", "40%", "54%", "67%", "81%", "82%" }, shown.Take(7));
        }

        [Fact]
        public void SceneButtonsSetTheCourseShowTheModelAndLoadAfterTheSound()
        {
            // The names start as "old", so the asserts show the course button replaced them.
            GlobalData.m_DownName = GlobalData.m_DownDataName = "old";
            ARScanMainScene.SetIsDownAssetbundle(false);
            StartTestScene("Menu", () =>
            {
                Button("Course").AddComponent<ChangeScenes>().m_SceneName = "AssZhongCai_P16";
                var model = new GameObject("Model", typeof(RectTransform), typeof(Toggle)).AddComponent<ChoiceController>();
                model.m_Prefabpath = "Cube";
                model.showObjs = new[] { new GameObject("Hint") };
                var next = Button("Next").AddComponent<SceneCtrl>();
                next.m_WriteNameEnterScene = true;
                next.m_TheName = "NextScene";
                next.myAudio = next.gameObject.AddComponent<AudioSource>();
                // The click sound is one second long, and the scene change waits for it.
                next.myAudio.clip = Resources.Load<AudioClip>("click");
            });
            // The model comes from cube.assetbundle in streamingAssets.
            File.WriteAllText(Path.Combine(Application.streamingAssetsPath, "cube.assetbundle"), "bundle");

            Click("Course");
            // The download data name is the lower-cased scene name; the other two keep its case.
            Assert.Equal(new[] { "AssZhongCai_P16", "asszhongcai_p16", "AssZhongCai_P16" }, new[] { GlobalData.m_DownName, GlobalData.m_DownDataName, GlobalData.m_SceneName });
            // The course button sets the static flag that a bundle should be downloaded.
            Assert.True(ARScanMainScene.GetIsDownAssetbundle());

            Click("Model");
            Host.RunSeconds(0.5f);
            // Half a second is enough for the bundle to load and the clone and its hint to appear.
            Assert.NotNull(Obj("Cube(Clone)"));
            Assert.NotNull(Obj("Hint"));
            Click("Model");
            Host.Step();
            Assert.Null(Obj("Cube(Clone)"));
            Assert.Null(Obj("Hint"));
            // Switched off while the bundle still loads: no model turns up afterwards.
            Click("Model");
            // Switching off before the load ends must keep the clone from appearing afterwards.
            Click("Model");
            Host.RunSeconds(0.5f);
            Assert.Null(Obj("Cube(Clone)"));

            // The click sound (1 s) plays out before the scene changes.
            Click("Next");
            Host.RunSeconds(0.8f);
            // At 0.8 s the sound is still playing, and by 1.2 s the scene has changed.
            Assert.Equal("Menu", Host.ActiveScene);
            Host.RunSeconds(0.4f);
            Assert.Equal("NextScene", Host.ActiveScene);
        }

        [Fact]
        public void CatalogueAndChapterButtonsChooseAndLoad()
        {
            // The chapter keys are static, and the test checks that the chapter button hands over
            // this very array.
            Globel.GQ_LANVEMEX_ChapterTwo_SC_Key = new[] { "A", "C" };
            Globel.GQ_LANVEMEX_CurrentChapter_SC_Keys = null;
            Globel.GQ_LANVEMEX_ForwardScene = "Contents";
            StartTestScene("Catalogue", () =>
            {
                var ctrl = new GameObject("CataLog").AddComponent<CataLogCtrl>();
                ctrl.m_Open = Button("Open").GetComponent<Button>();
                ctrl.m_Close = Button("Close").GetComponent<Button>();
                ctrl.CataLogWindow = new GameObject("Window");
                Button("AssZhongCai_P16", ctrl.CataLogWindow).AddComponent<CataLogButton>();
                Button("Go", new GameObject("ChapterTwo")).AddComponent<ChapterController>();
                Button("Return").AddComponent<ContentsReturnButtonController>();
            });
            Click("Close");
            // Close hides the window, so Find no longer reaches it.
            Assert.Null(Obj("Window"));
            Click("Open");
            Click("ChapterTwo/Go");
            Assert.Equal(Chapter.ChapterTwo, Globel.GQ_LANVEMEX_CurrentChapter);
            // Assert.Same checks that the array itself was handed over, not a copy.
            Assert.Same(Globel.GQ_LANVEMEX_ChapterTwo_SC_Key, Globel.GQ_LANVEMEX_CurrentChapter_SC_Keys);
            Assert.Equal("SubjectChoice", Host.ActiveScene);

            Host.StartScene("Catalogue");
            Host.RunSeconds(1);
            // The previous scene is loaded at once but opens only on the return click.
            Assert.Equal("Catalogue", Host.ActiveScene);
            Click("Return");
            World.RunUntilScene("Contents");

            Host.StartScene("Catalogue");
            Host.Step();
            Click("Window/AssZhongCai_P16");
            World.RunUntilScene(GlobalData.m_ARScanLoadScene);
            // The catalogue button sets the same three names as the scene button and opens the AR
            // scan load scene.
            Assert.Equal(new[] { "AssZhongCai_P16", "asszhongcai_p16", "AssZhongCai_P16" }, new[] { GlobalData.m_DownName, GlobalData.m_DownDataName, GlobalData.m_SceneName });
        }

        [Fact]
        public void QuizAnswersShowRightAndWrongAndTheKeys()
        {
            StartTestScene("Quiz", () =>
            {
                foreach (var name in new[] { "A", "Key" })
                {
                    var answer = Button(name);
                    // Each answer button has an "Option" text child, and its colour shows the
                    // result.
                    new GameObject("Option", typeof(RectTransform), typeof(Text)).transform.SetParent(answer.transform);
                    answer.AddComponent<AnswerButtonController>();
                }
                var mark = new GameObject("KeyMark");
                // The key mark starts hidden, so ShowKey's first click shows it.
                mark.SetActive(false);
                Button("ShowKey").AddComponent<CPShowKey>().GQ_LANVEMEX_Keys = new[] { mark };
            });
            Click("A");
            // Choosing A colours its option red.
            Assert.Equal(Color.red, Obj("A/Option").GetComponent<Text>().color);
            // A right-mouse tap colours the Key option green.
            Host.Tap(KeyCode.Mouse1);
            Assert.Equal(Color.green, Obj("Key/Option").GetComponent<Text>().color);
            // The colour is reset so the next assert shows that clicking Key colours it green by
            // itself.
            Obj("Key/Option").GetComponent<Text>().color = Color.white;
            Click("Key");
            Assert.Equal(Color.green, Obj("Key/Option").GetComponent<Text>().color);

            Click("ShowKey");
            Assert.NotNull(Obj("KeyMark"));
            Click("ShowKey");
            // A second ShowKey click hides the mark again.
            Assert.Null(Obj("KeyMark"));
        }
    }
}
