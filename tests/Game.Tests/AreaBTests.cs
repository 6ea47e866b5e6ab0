/*
 * Drives the AR scan flow end to end through the UnityStandIn host. StartApp resets the world,
 * writes the picture files and an optional content-server setting, and starts the init scene.
 * EnterScanScreen then sends the native app's JSON message and waits for the scan scene, and
 * ImageTargetBaseBehaviour.Show plays a found marker. RunUntil steps frames while the download
 * thread works in real time, and records the progress and hint texts that the asserts check.
 * SampleWith gives a test its own edited copy of the sample server data. Every test calls StartApp
 * before EnterScanScreen, and a test that serves files disposes its server with using.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using EasyAR;
using EasyARSample;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

namespace Game.Tests
{
    // Area B: AR scanning, the course download with resume, and opening the lesson's bundle scene.
    public class AreaBTests
    {
        /// <summary>
        /// Pic is the marker name handed to Show. The tests expect the download name it sets to be
        /// Lesson, which is the text before '#' in lower case.
        /// </summary>
        const string Pic = "AssZhongCai_P16#147327810", Lesson = "asszhongcai_p16";
        /// <summary>
        /// The read-only sample server data, copied next to the test binaries. Tests that need a
        /// change edit a copy through SampleWith, never this folder.
        /// </summary>
        internal static readonly string Sample = Path.Combine(AppContext.BaseDirectory, "sample", "server");
        /// <summary>
        /// Where the downloaded lesson ends up on the device side. The tests compare its bytes with
        /// Served.
        /// </summary>
        static string Bundle { get { return Application.persistentDataPath + "/" + Lesson + ".assetbundle"; } }
        static string Served { get { return Path.Combine(Sample, "bundles", Lesson + ".assetbundle"); } }

        // A copy of the sample server data with one file's text replaced.
        internal static string SampleWith(string file, string text)
        {
            // Every call deletes and rebuilds this one folder, so only the latest copy exists at
            // any time.
            var folder = World.Root + "-server";
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            foreach (var f in Directory.GetFiles(Sample, "*", SearchOption.AllDirectories))
            {
                // GetRelativePath keeps the subfolders: sample/server/free/resource/x.json is
                // copied to folder/free/resource/x.json.
                var to = Path.Combine(folder, Path.GetRelativePath(Sample, f));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(f, to);
            }
            // file is a relative path with '/' separators, such as
            // "free/resource/asszhongcai_p16.json". It overwrites the copy just made.
            File.WriteAllText(Path.Combine(folder, file), text);
            return folder;
        }

        // A fresh app whose ARScanPictures hold these pictures, served by a content server on folder (none: no setting).
        internal static ContentServer StartApp(string folder, params string[] pictures)
        {
            // The static flags of the game classes are set to fixed values before the scene
            // starts, so state left by an earlier test cannot change this one.
            World.Reset();
            DynamicImageTagetBehaviour.SetLoading(true);
            ARScanMainScene.SetIsDownAssetbundle(false);
            BombDownDarta_2.SetCanDownAss(false);
            TheGlobalDataManager.m_AssVersion = string.Empty;
            Directory.CreateDirectory(PathManager.m_PicturePath);
            // Each picture file holds four bytes. Its name without ".png" is the marker name the
            // tests later pass to Show.
            foreach (var p in pictures) File.WriteAllBytes(PathManager.m_PicturePath + p + ".png", new byte[] { 137, 80, 78, 71 });
            // A null folder means no server and no ContentServer.txt, and the method returns null.
            // Callers that pass null therefore do not dispose anything.
            ContentServer server = folder == null ? null : new ContentServer(folder);
            // The server's BaseUrl becomes the setting file in streamingAssets, so downloads go to
            // this local server.
            if (server != null) File.WriteAllText(Application.streamingAssetsPath + "/ContentServer.txt", server.BaseUrl);
            Host.StartScene("ARScanInitScene");
            // One frame lets the init scene run its start-up before the test goes on.
            Host.Step();
            return server;
        }

        // The native app opens the scan screen; its targets are added one a frame.
        internal static void EnterScanScreen(string matchPicName = "", string root = "VipEnterUnity", string scene = "ARScanMainScene")
        {
            // root picks the route ("VipEnterUnity" for the scan screen, "OnlyLoadAR" for the
            // course-only route). AppVersion 3.4.1 is the version the version test compares the
            // asset against.
            World.Send("{\"root\":\"" + root + "\",\"token\":\"T\",\"uid\":\"1\",\"matchPicName\":\"" + matchPicName + "\",\"sysModel\":\"1\",\"is_member\":\"2\",\"AppVersion\":\"3.4.1\",\"PicNames\":\"\"}");
            World.RunUntilScene(scene);
            // Three frames let the targets, added one a frame, appear before the test looks for
            // them.
            Host.Step(3);
        }

        /// <summary>
        /// Returns null when no object has that path. An object found without a Text component
        /// would throw instead.
        /// </summary>
        static string Text(string path) { return GameObject.Find(path)?.GetComponent<Text>().text; }

        // Steps frames, recording what the loading UI shows, until cond holds; the download thread runs in real time.
        static List<string> RunUntil(Func<bool> cond, double realSeconds = 20)
        {
            var shown = new List<string>();
            var clock = Stopwatch.StartNew();
            while (!cond())
            {
                // Fails with the whole host log once the real-time limit passes, so a hung
                // download shows what happened.
                Assert.True(clock.Elapsed.TotalSeconds < realSeconds, string.Join("\n", Host.Log));
                Host.Step();
                // Sleeping a millisecond gives the download thread real time between frames.
                Thread.Sleep(1);
                var n = Text("Canvas/LoadingUI/ProgressNumber");
                // A number is recorded only when it differs from the last one recorded. A count
                // that restarts, as in 0% to 4% twice, therefore shows up twice.
                if (!string.IsNullOrEmpty(n) && (shown.Count == 0 || shown.Last() != n)) shown.Add(n);
                var h = Text("Canvas/LoadingUI/HintText");
                // A hint is recorded only the first time it appears, so the list keeps the order
                // in which hints first showed.
                if (!string.IsNullOrEmpty(h) && !shown.Contains(h)) shown.Add(h);
            }
            return shown;
        }

        [Fact]
        public void AFoundPictureDownloadsItsLessonAndOpensTheBundleScene()
        {
            using var server = StartApp(Sample, Pic);
            EnterScanScreen();
            Assert.NotNull(GameObject.Find("AllData/AllDataPicture/" + Pic));

            Assert.True(ImageTargetBaseBehaviour.Show(Pic));
            Assert.Equal(Lesson, GlobalData.m_DownDataName);
            var shown = RunUntil(() => Host.ActiveScene == Lesson);

            // The finished bundle must match the served file byte for byte, and no .temp file may
            // be left behind.
            Assert.Equal(File.ReadAllBytes(Served), File.ReadAllBytes(Bundle));
            Assert.False(File.Exists(Application.persistentDataPath + "/" + Lesson + ".temp"));
            // Only the entries ending in '%' are progress numbers. The hint texts in the list are
            // skipped.
            var numbers = shown.Where(s => s.EndsWith("%")).Select(s => int.Parse(s.TrimEnd('%'))).ToList();
            Assert.Equal(numbers.OrderBy(n => n), numbers);
            Assert.Equal(100, numbers.Last());
            // Loading the bundle takes the last fifth: 80 + (int)(P * 0.2).
            Assert.Contains(90, numbers);
            Assert.Contains("正在加载资源，请稍等！", shown);
        }

        [Fact]
        public void ADownloadStoppedHalfwayGoesOnFromWhereItStopped()
        {
            using var server = StartApp(Sample, Pic);
            var served = File.ReadAllBytes(Served);
            // A .temp file holding the first half of the bundle stands for a download that stopped
            // halfway.
            File.WriteAllBytes(Application.persistentDataPath + "/" + Lesson + ".temp", served.Take(served.Length / 2).ToArray());
            EnterScanScreen();

            ImageTargetBaseBehaviour.Show(Pic);
            RunUntil(() => Host.ActiveScene == Lesson);

            Assert.Equal(served, File.ReadAllBytes(Bundle));
            // HEAD for the length, then one GET of the rest.
            Assert.Equal(2, server.RequestCount("bundles/" + Lesson + ".assetbundle"));
        }

        [Fact]
        public void ALessonOnDiskIsNotDownloadedAgainAndEachLoadShowsTheSameFigures()
        {
            using var server = StartApp(Sample, Pic);
            // The bundle is already on disk before the first run, so neither run should request
            // anything from the server.
            File.Copy(Served, Bundle);
            for (int run = 0; run < 2; run++)
            {
                EnterScanScreen();
                // Entering the scan screen a second time must not add a second dynamic target.
                Assert.Single(UnityEngine.Object.FindObjectsOfType<DynamicImageTagetBehaviour>());
                ImageTargetBaseBehaviour.Show(Pic);
                // The scene formula reaches 55 + (int)(0.9 * 30) = 82. The per-frame count then
                // goes on from 83, and Enumerable.Range(83, 18) runs from 83 to 100.
                var shown = RunUntil(() => Host.ActiveScene == Lesson);
                // Five warm-up frames of the downloader, then the loader's own: the bundle 5 + (int)(p * 50), the scene
                // 55 + (int)(p * 30) up to 0.9, then one more a frame.
                Assert.Equal("0% 1% 2% 3% 4% 0% 1% 2% 3% 4% 12% 正在解压资源，请稍等！ 20% 27% 35% 42% 50% 59% 正在加载资源，请稍等！ 64% 68% 73% 77% "
                    + string.Join(" ", Enumerable.Range(83, 18).Select(n => n + "%")), string.Join(" ", shown));
                // Closing the lesson returns to the init scene, so the next pass enters the scan
                // screen the same way.
                ResetSceneButton.Close();
                World.RunUntilScene("ARScanInitScene");
            }
            // Zero requests for both the bundle and the lesson's resource JSON show that neither
            // run used the server.
            Assert.Equal(0, server.RequestCount("bundles/" + Lesson + ".assetbundle") + server.RequestCount("free/resource/" + Lesson + ".json"));
            Assert.DoesNotContain(Host.Log, l => l.Contains("Exception"));
        }

        [Fact]
        public void AnAssetNewerThanTheAppIsRefusedWithItsTip()
        {
            // The asset's version is raised from 3.4.0 to 3.5.0, above the app's 3.4.1.
            var resource = File.ReadAllText(Path.Combine(Sample, "free", "resource", Lesson + ".json")).Replace("\"3.4.0\"", "\"3.5.0\"");
            using var server = StartApp(SampleWith("free/resource/" + Lesson + ".json", resource), Pic);
            EnterScanScreen();
            ImageTargetBaseBehaviour.Show(Pic);
            Host.Step(3);
            // Three frames after the marker is shown, the scan scene's tip object is active.
            Assert.True(GameObject.Find("_ARScanMainScene").GetComponent<ARScanMainScene>().m_TiShi.activeSelf);
            // After the tip's time the loading UI is gone, no bundle was written, and the server
            // never saw a bundle request.
            Host.RunSeconds(3.6f);
            Assert.Null(GameObject.Find("Canvas/LoadingUI"));
            Assert.False(File.Exists(Bundle));
            Assert.Equal(0, server.RequestCount("bundles/" + Lesson + ".assetbundle"));

            // On the course-only route the refusal leaves the module, as leaving the scan screen does.
            ResetSceneButton.ArMainClose();
            World.RunUntilScene("ARScanInitScene");
            Host.RunSeconds(0.6f);
            EnterScanScreen(Pic, "OnlyLoadAR", "OnlyLoadAR");
            World.RunUntilScene("ARScanInitScene");
            Host.RunSeconds(0.6f);
            // Two OutUnity messages are expected: one from ArMainClose and one from the refusal on
            // the course-only route.
            Assert.Equal(new[] { "AndroidCallBack(OutUnity)", "AndroidCallBack(OutUnity)" }, Host.SentToNativeApp);

            // Versions compare part by part: an asset of 3.3.10 is older than the app's 3.4.1, so the lesson loads.
            resource = resource.Replace("\"3.5.0\"", "\"3.3.10\"");
            // SampleWith rebuilds the same server folder with the 3.3.10 version, and a fresh app
            // is started against it.
            using var older = StartApp(SampleWith("free/resource/" + Lesson + ".json", resource), Pic);
            EnterScanScreen();
            ImageTargetBaseBehaviour.Show(Pic);
            RunUntil(() => Host.ActiveScene == Lesson);
            Assert.Equal(File.ReadAllBytes(Served), File.ReadAllBytes(Bundle));
        }

        [Fact]
        public void WithTheBundleServerDownTheNoNetworkHintShowsAfterTwentySeconds()
        {
            int deadPort;
            // The server is started and disposed at once, so its port has nothing listening on it.
            using (var gone = new ContentServer(Sample)) deadPort = gone.Port;
            // The relative "bundles/" path in the resource JSON becomes an absolute URL on the
            // dead port. The JSON still loads from the live server, but the bundle download fails.
            var resource = File.ReadAllText(Path.Combine(Sample, "free", "resource", Lesson + ".json"))
                .Replace("bundles/", "http://127.0.0.1:" + deadPort + "/bundles/");
            using var server = StartApp(SampleWith("free/resource/" + Lesson + ".json", resource), Pic);
            EnterScanScreen();
            ImageTargetBaseBehaviour.Show(Pic);
            // Waits until the error line is logged, which marks the failed download.
            RunUntil(() => Host.Log.Any(l => l.StartsWith("错误")));
            Host.RunSeconds(5f);
            // Five seconds after the error the bar still shows 5% with the download hint.
            Assert.Equal("5%", Text("Canvas/LoadingUI/ProgressNumber"));
            Assert.Equal("正在下载资源，本过程仅需一次！", Text("Canvas/LoadingUI/HintText"));
            Host.RunSeconds(16f);
            // After 16 more seconds the hint has changed, and the bar still has not moved from 5%.
            Assert.Equal("对不起，您的网络走丢了，重新加载试试看！", Text("Canvas/LoadingUI/HintText"));
            Assert.Equal("5%", Text("Canvas/LoadingUI/ProgressNumber"));
        }

        [Fact]
        public void AVideoPictureGoesBackToTheAppAndOtherNamesDownload()
        {
            // No server is needed here: the asserts check only the download name, the loading UI
            // and what is sent to the native app.
            StartApp(null, "MP4_Sample", "P1");
            EnterScanScreen();
            ImageTargetBaseBehaviour.Show("P1");
            Host.Step();
            // "P1" is lower-cased to "p1" as the download name, and the loading UI opens for it.
            Assert.Equal("p1", GlobalData.m_DownDataName);
            Assert.NotNull(GameObject.Find("Canvas/LoadingUI"));

            // SetLoading(true) is called again before the second marker, as StartApp did before
            // the first.
            DynamicImageTagetBehaviour.SetLoading(true);
            ImageTargetBaseBehaviour.Show("MP4_Sample");
            World.RunUntilScene("ARScanInitScene");
            Assert.Equal("请稍等...", Text("Canvas/ShowText"));
            Host.RunSeconds(0.6f);
            // The video marker is handed back to the native app by name instead of being
            // downloaded.
            Assert.Equal(new[] { "AndroidCallBack(MP4_Sample)" }, Host.SentToNativeApp);
            Assert.DoesNotContain(Host.Log, l => l.Contains("Exception"));
        }

        [Fact]
        public void APictureWithAFourLetterExtensionIsAMarkerNamedWithoutIt()
        {
            StartApp(null);
            // A ".jpeg" picture, whose extension has four letters, is added next to the png
            // pictures.
            File.WriteAllBytes(PathManager.m_PicturePath + "P1.jpeg", new byte[] { 255, 216 });
            EnterScanScreen();
            Assert.True(ImageTargetBaseBehaviour.Show("P1"));
            Assert.Equal("p1", GlobalData.m_DownDataName);
        }

        [Fact]
        public void TheScanScreenShowsTheCameraPicture()
        {
            StartApp(null);
            // The host's camera frame is 64 by 48, and the scan screen's WebCamTexture takes its
            // width from it.
            Host.CameraFrame(new Texture2D(64, 48));
            EnterScanScreen();
            var texture = (WebCamTexture)GameObject.Find("ARCameraManager/CameraCanvas/Image").GetComponent<Image>().canvasRenderer.texture;
            Assert.True(texture.isPlaying);
            Assert.Equal(64, texture.width);
            // The camera's orthographic size is compared to three decimal places.
            Assert.Equal(6.4f, GameObject.Find("ARCameraManager/Camera").GetComponent<Camera>().orthographicSize, 3);
            Assert.Equal(new Vector2(1280, 720), GameObject.Find("ARCameraManager/CameraCanvas").GetComponent<CanvasScaler>().referenceResolution);
        }

        [Fact]
        public void PathsAndNames()
        {
            Assert.Equal(Application.persistentDataPath + "/n.assetbundle", GlobalPathHelper.GetAssetbundlePath("n", true));
            // GetHttps swaps the "http" scheme for "https" and keeps the rest.
            Assert.Equal("https://a", GlobalPathHelper.GetHttps("http://a"));
            // GetFileName drops the folders and everything from the first dot, so "a/b/c.tar.gz"
            // gives "c".
            Assert.Equal("c", GlobalPathHelper.GetFileName("a/b/c.tar.gz"));
            Assert.Equal(GlobalPathHelper.m_ParentPath + "/music/song.mp3", GlobalPathHelper.GetMusicPath("music", "song", "mp3"));
            // A scene name passed to GetEnterSceneName comes back unchanged.
            Assert.Equal("AssZhongCai_P16", EnterUnityHelper.GetEnterSceneName("AssZhongCai_P16"));
        }
    }
}
