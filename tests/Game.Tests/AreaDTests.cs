/*
 * Tests the course-video downloaders against a local content server and a Bmob table read from a
 * JSON file. Serve builds both: one text file per course on the server, and one table row per
 * course whose Assetbundle.url points at it. Chain and Assembly put the downloaders together on
 * new GameObjects with only the fields the tests read. Host.RunUntil and WaitFor then step frames
 * while the download runs in real time. The static flags of BmobHelper and the downloaders are set
 * before each test, and every test calls Serve first because it resets the world.
 */
using System.IO;
using System.Linq;
using cn.bmob.api;
using RenderHeads.Media.AVProVideo.Demos;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

namespace Game.Tests
{
    // Area D: the Bmob course lookup and the course videos, from a Bmob table whose rows point at the content server.
    public class AreaDTests
    {
        // A fresh world; each course's video is served by the content server, and the Bmob table holds a row per course.
        static ContentServer Serve(params string[] courses)
        {
            World.Reset();
            var folder = Directory.CreateDirectory(Path.Combine(World.Root, "server")).FullName;
            // Each "video" is a short text such as "video of MP4_A", so a test can tell a
            // downloaded file from one that was on disk.
            foreach (var c in courses) File.WriteAllText(Path.Combine(folder, c + ".mp4"), "video of " + c);
            var server = new ContentServer(folder);
            GlobalData.m_BombStartName = "GQ_Assetbundles2";
            // DataFolder is set to null, and the next line creates whatever folder the property
            // then returns. The table file is written there.
            BmobUnity.DataFolder = null;
            Directory.CreateDirectory(BmobUnity.DataFolder);
            // Each row is {"CourseName": c, "Version": "1", "Assetbundle": {"url": BaseUrl + c +
            // ".mp4"}}. Serve() with no courses writes an empty table, "[]".
            File.WriteAllText(Path.Combine(BmobUnity.DataFolder, "GQ_Assetbundles2.json"), "[" + string.Join(",", courses.Select(c =>
                "{\"CourseName\":\"" + c + "\",\"Version\":\"1\",\"Assetbundle\":{\"url\":\"" + server.BaseUrl + c + ".mp4\"}}")) + "]");
            BmobHelper.IsDownload = false;
            // BmobHelper's URL, course and download flag are static, so they are cleared before
            // each test.
            BmobHelper.URL = BmobHelper.DownCourse = null;
            return server;
        }

        /// <summary>
        /// Where a downloaded video lands, and where a video already on disk is looked for.
        /// </summary>
        static string Video(string name) { return Application.persistentDataPath + "/" + name + ".mp4"; }

        static MelvoTixDownAss Chain(params string[] names)
        {
            // The static start flag is set before the component is added, so that it is already
            // set when the new downloader starts.
            MelvoTixDownAss.m_IsDownNextStart = true;
            var down = new GameObject("Down").AddComponent<MelvoTixDownAss>();
            down.m_AssName = names;
            down.myBmobUnity = new GameObject("Bmob").AddComponent<BmobUnity>();
            down.downLoadProgressNumber = new GameObject("Number").AddComponent<Text>();
            down.hintWindow = new GameObject("Hint");
            // The hint starts hidden. The tests then check whether the chain showed it.
            down.hintWindow.SetActive(false);
            return down;
        }

        static GameObject Go(string name, bool active = true) { var g = new GameObject(name); g.SetActive(active); return g; }

        // A Panel holding the "VCR" player, and what that player was given.
        static GameObject Panel() { var p = Go("Panel", false); Go("VCR").AddComponent<VCR>().transform.SetParent(p.transform, false); return p; }
        static string Playing(GameObject panel) { return panel.transform.Find("VCR").GetComponent<VCR>().m_VideoPath; }

        // The computer-assembly lesson's downloader: the intro, the assembly video (its bar and button), the other videos' bar.
        static AssDiNaoZuZhuang_MelvoTixDownAss Assembly(params string[] names)
        {
            // The same start flag as Chain, on the assembly lesson's downloader.
            AssDiNaoZuZhuang_MelvoTixDownAss.m_IsDownNextStart = true;
            var d = Go("Down").AddComponent<AssDiNaoZuZhuang_MelvoTixDownAss>();
            d.m_AssName = names;
            d.myBmobUnity = Go("Bmob").AddComponent<BmobUnity>();
            d.downLoadProgressNumber = Go("Number").AddComponent<Text>();
            d.mypiantoutext = Go("IntroText", false).AddComponent<Text>();
            d.text2 = Go("Text2").AddComponent<Text>();
            d.zhuangji = Go("AssemblyBar").AddComponent<Image>();
            d.otherVideos = Go("OthersBar").AddComponent<Image>();
            // Both bars start empty and both buttons start locked, so any change seen later comes
            // from the downloader.
            d.zhuangji.fillAmount = d.otherVideos.fillAmount = 0;
            d.button = Go("AssemblyButton").AddComponent<Button>();
            d.active = Go("ActiveButton").AddComponent<Button>();
            d.button.interactable = d.active.interactable = false;
            d.cover = Go("Cover"); d.hintWindow = Go("Hint", false); d.NOwifi = Go("NoWifi", false); d.MainCam = Go("MainCam");
            d.backbutton = Go("Back"); d.huodongtiao = Go("Slider");
            d.Panel = Panel();
            return d;
        }

        // Steps frames while a download thread works in real time.
        internal static bool WaitFor(System.Func<bool> done)
        {
            // At most 1000 rounds of one frame plus 5 ms of sleep. The final call to done gives
            // the result even when the limit ran out.
            for (int i = 0; i < 1000 && !done(); i++) { Host.Step(); System.Threading.Thread.Sleep(5); }
            return done();
        }

        [Fact]
        public void TheChainDownloadsEachMissingVideoFromItsBmobRowAndSkipsOnesOnDisk()
        {
            using var server = Serve("MP4_A", "MP4_B", "MP4_C");
            // MP4_B is already on disk with text the server does not have, which proves it was
            // never downloaded again.
            File.WriteAllText(Video("MP4_B"), "kept");
            var down = Chain("MP4_A", "MP4_B", "MP4_C");
            Assert.True(Host.RunUntil(() => File.Exists(Video("MP4_C")), 5f), string.Join("\n", Host.Log));
            // One more second lets the chain finish with its last name before the texts are read.
            Host.RunSeconds(1f);

            Assert.Equal("video of MP4_A", File.ReadAllText(Video("MP4_A")));
            Assert.Equal("kept", File.ReadAllText(Video("MP4_B")));
            Assert.Equal("video of MP4_C", File.ReadAllText(Video("MP4_C")));
            Assert.Equal(0, server.RequestCount("MP4_B.mp4"));
            // Exactly one request for MP4_C: it was downloaded once and not retried.
            Assert.Equal(1, server.RequestCount("MP4_C.mp4"));
            // The progress text is the course name, the download hint and the percentage, and it
            // ends at 100%.
            Assert.Equal("MP4_C正在下载资源，请稍等:100%", down.downLoadProgressNumber.text);
            Assert.False(down.hintWindow.activeSelf);
        }

        [Fact]
        public void AVideoThatFailsToDownloadIsSkippedAndTheChainGoesOn()
        {
            using var server = Serve("MP4_A", "MP4_B");
            // The server loses MP4_A while its table row stays, so the download of MP4_A fails.
            File.Delete(Path.Combine(server.Folder, "MP4_A.mp4"));
            var down = Chain("MP4_A", "MP4_B");
            Assert.True(Host.RunUntil(() => File.Exists(Video("MP4_B")), 5f), string.Join("\n", Host.Log));
            Host.RunSeconds(1f);
            // No file is left for the failed video, and the chain neither shows its hint nor stops
            // before MP4_B.
            Assert.False(File.Exists(Video("MP4_A")));
            Assert.False(down.hintWindow.activeSelf);
        }

        [Fact]
        public void SetUrlTakesTheCoursesRowAndACourseWithNoRowChangesNothing()
        {
            using var server = Serve("MP4_A", "MP4_B");
            var bmob = new GameObject("Bmob").AddComponent<BmobUnity>();
            BmobHelper.DownCourse = "MP4_B";
            BmobHelper.Instance.SetURL(bmob);
            // SetURL does not fill in the URL at once. It arrives in a Bmob callback two frames
            // later.
            Assert.Null(BmobHelper.URL);
            Host.Step(2);
            Assert.Equal(server.BaseUrl + "MP4_B.mp4", BmobHelper.URL);
            Assert.True(BmobHelper.IsDownload);

            // No row: the callback returns when there is no row; the URL and flag stay as they were, and a chain waits on its hint.
            var down = Chain("MP4_X");
            // The flag is cleared so the test can see that the course without a row does not set
            // it again.
            BmobHelper.IsDownload = false;
            Host.RunSeconds(1f);
            Assert.Equal("MP4_X", BmobHelper.DownCourse);
            Assert.Equal(server.BaseUrl + "MP4_B.mp4", BmobHelper.URL);
            Assert.False(BmobHelper.IsDownload);
            // The chain, left without a URL, shows its hint window and writes no file.
            Assert.True(down.hintWindow.activeSelf);
            Assert.False(File.Exists(Video("MP4_X")));
            Assert.DoesNotContain(Host.Log, l => l.Contains("Exception"));
        }

        [Fact]
        public void TheAssemblyLessonDownloadsAndPlaysTheIntroThenUnlocksTheAssemblyVideo()
        {
            using var server = Serve("Intro", "Zhuang", "Last");
            var d = Assembly("Intro", "Zhuang", "Last");
            // The intro is already playing on the panel while the assembly video downloads, and
            // the back button stays hidden until the intro ends.
            Assert.True(Host.RunUntil(() => File.Exists(Video("Zhuang")), 5f), string.Join("\n", Host.Log));
            Assert.Equal(Video("Intro"), Playing(d.Panel));
            Assert.True(d.Panel.activeSelf);
            Assert.False(d.backbutton.activeSelf);
            // The intro's progress goes to its own text without the course name, while the others
            // use downLoadProgressNumber.
            Assert.Equal("正在下载资源，请稍等:100%", d.mypiantoutext.text);
            Host.Step(2);
            Assert.Equal("Zhuang正在下载资源，请稍等:100%", d.downLoadProgressNumber.text);
            Assert.Equal("video of Zhuang", File.ReadAllText(Video("Zhuang")));
            Assert.True(d.button.interactable);
            // Once the assembly video is on disk its bar is hidden and its button is unlocked.
            Assert.False(d.zhuangji.gameObject.activeSelf);
            // The chain goes on to the last name, which unlocks the other button.
            Assert.True(Host.RunUntil(() => File.Exists(Video("Last")), 5f), string.Join("\n", Host.Log));
            Host.Step(2);
            Assert.Equal("video of Last", File.ReadAllText(Video("Last")));
            Assert.True(d.active.interactable);
            // The intro (24 s) ends: the panel closes and the lesson's controls come back.
            Host.RunSeconds(24.5f);
            Assert.False(d.Panel.activeSelf);
            Assert.True(d.backbutton.activeSelf);
        }

        [Fact]
        public void ADownloadStartingAfterTheNoNetworkPanelBringsTheMainCameraBack()
        {
            using var server = Serve("Intro", "Zhuang", "Last");
            var table = Path.Combine(BmobUnity.DataFolder, "GQ_Assetbundles2.json");
            var rows = File.ReadAllText(table);
            // The table is emptied, so no row is found and the no-network panel comes up.
            File.WriteAllText(table, "[]");
            var d = Assembly("Intro", "Zhuang", "Last");
            Host.RunSeconds(9f);
            // After nine seconds the no-network panel is shown and the main camera object is
            // switched off.
            Assert.True(d.NOwifi.activeSelf);
            Assert.False(d.MainCam.activeSelf);
            // The rows are restored before HintMakeSure, so the retried download finds them.
            File.WriteAllText(table, rows);
            d.HintMakeSure();
            Assert.True(Host.RunUntil(() => File.Exists(Video("Intro")), 5f), string.Join("\n", Host.Log));
            Assert.False(d.NOwifi.activeSelf);
            Assert.True(d.MainCam.activeSelf);
        }

        [Fact]
        public void AnIntroOnDiskPlaysAtStartEvenWhenItsNameHasATrailingSpace()
        {
            using var server = Serve("Intro", "Zhuang");
            File.WriteAllText(Video("Intro"), "kept");
            File.WriteAllText(Video("Zhuang"), "kept");
            // "Intro " with a trailing space still finds Intro.mp4 on disk, so nothing is
            // requested and the intro plays.
            var d = Assembly("Intro ", "Zhuang");
            Host.RunSeconds(1f);
            Assert.Equal(Video("Intro"), Playing(d.Panel));
            Assert.Equal(0, server.RequestCount("Intro.mp4"));
            // The assembly video is on disk too, so its button is unlocked at start.
            Assert.True(d.button.interactable);
        }

        [Fact]
        public void TheWholeMachineButtonDownloadsItsVideoFromTheSettingThenPlaysIt()
        {
            using var server = Serve();
            // The video is served from the video/ folder as 200000 zero bytes. It is big enough to
            // pass through several progress figures, from 5% to 99%.
            File.WriteAllBytes(Path.Combine(Directory.CreateDirectory(Path.Combine(server.Folder, "video")).FullName, "MP4_JiSuanJiZuZhuang_9.mp4"), new byte[200000]);
            // This tool takes its address from the setting file and not from the Bmob table, which
            // Serve() left empty.
            File.WriteAllText(Application.streamingAssetsPath + "/ContentServer.txt", server.BaseUrl);
            var button = Go("MP4_JiSuanJiZuZhuang_9");
            button.AddComponent<Button>();
            // The downloader sits on a button named after the video it fetches.
            var tool = button.AddComponent<AssDianNaoZuZhuang_BombDownMoveTool>();
            tool.downLoadProgressNumber = Go("Number").AddComponent<Text>();
            tool.hintWindow = Go("Hint", false);
            tool.Panel = Panel();
            Host.Step();
            Host.Click(button);
            Assert.True(tool.hintWindow.activeSelf);
            var shown = new System.Collections.Generic.List<string>();
            // The progress text is recorded on every round, so the asserts can look for 5% and 99%
            // as well as the final 100%.
            Assert.True(WaitFor(() => { shown.Add(tool.downLoadProgressNumber.text); return Playing(tool.Panel) != null; }), string.Join("\n", Host.Log));
            Assert.Equal(Video("MP4_JiSuanJiZuZhuang_9"), Playing(tool.Panel));
            // The whole file arrived: the saved length matches the served 200000 bytes.
            Assert.Equal(200000, new FileInfo(Video("MP4_JiSuanJiZuZhuang_9")).Length);
            Assert.Equal("100%", shown.Last());
            Assert.Contains("5%", shown);
            Assert.Contains("99%", shown);
            Assert.False(tool.hintWindow.activeSelf);

            // Confirming again with the video on disk counts as done: the bar climbs to 100%.
            tool.HintMakeSure();
            // With the file already on disk, four seconds are enough for the bar to climb to 100%
            // without a download.
            Host.RunSeconds(4f);
            Assert.Equal("100%", tool.downLoadProgressNumber.text);
        }

        [Fact]
        public void APlayToggleTurnedOnPlaysItsVideoFromDisk()
        {
            using var server = Serve("MP4_A");
            File.WriteAllText(Video("MP4_A"), "kept");
            var video = Go("MP4_A");
            var tool = video.AddComponent<AssDianNaoZuZhuang_BombDownMoveTool>();
            tool.downLoadProgressNumber = Go("Number").AddComponent<Text>();
            tool.Panel = Panel();
            var play = Go("Play");
            var toggle = play.AddComponent<Toggle>();
            var button = play.AddComponent<PlayMoveButton>();
            // The toggle mode makes the button follow the toggle's state. m_MoveName points at the
            // object that holds the video tool.
            button.m_IsTogglePlayMove = true;
            button.m_MoveName = video;
            Host.Step();
            // Turning the toggle off plays nothing, and the player's path stays null.
            toggle.isOn = false;
            Assert.Null(Playing(tool.Panel));
            toggle.isOn = true;
            // Turning it on plays the file from disk on the shown panel, without any request to
            // the server.
            Assert.Equal(Video("MP4_A"), Playing(tool.Panel));
            Assert.True(tool.Panel.activeSelf);
            Assert.Equal(0, server.RequestCount("MP4_A.mp4"));
        }

        [Fact]
        public void MoveHelperPlaysTheVideoFullScreen()
        {
            World.Reset();
            MoveHelper.Hidden(Video("MP4_A"));
            // Handheld.s_Played records the paths given to full-screen playback, in order.
            Assert.Equal(new[] { Video("MP4_A") }, Handheld.s_Played);
        }
    }
}
