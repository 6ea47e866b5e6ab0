/*
 * Drives the init, rest and main scenes through the host: each test starts a scene, feeds it a
 * JSON message as the native app would, steps frames until a target scene is active, then checks
 * the static global data, screen orientation, calls sent to the native app and the log. World,
 * Host, TheGlobalDataManager and SystemCtrl.m_Debug are static and shared by every test, so each
 * test starts from World.Start or World.Reset, and the debug flag is put back in a finally block.
 * Messages are sent only after the init scene has started.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

namespace Game.Tests
{
    // Area A: the native app's message, the init scene, the transition scene and the exit report.
    public class StartTests
    {
        /// <summary>
        /// Root VipEnterUnity takes the rest scene path to the main scene; PicNames carries a space
        /// after its first comma, which the parsed names must not keep.
        /// </summary>
        const string Vip = "{\"sysModel\":\"1\",\"matchPicName\":\"\",\"uid\":\"6948\",\"root\":\"VipEnterUnity\",\"token\":\"T\",\"is_member\":\"2\",\"AppVersion\":\"3.4.1\",\"PicNames\":\"NumOne, NumTwo,NumThree\"}";

        /// <summary>
        /// Polls once a frame for up to 10 seconds, recording the progress text only on frames
        /// where the rest scene is active, and stops as soon as the main scene is active.
        /// </summary>
        static List<string> RestSceneProgress()
        {
            var shown = new List<string>();
            Host.RunUntil(() =>
            {
                if (Host.ActiveScene == "ARScanRestScene")
                    shown.Add(GameObject.Find("Canvas/ProgressText").GetComponent<Text>().text);
                return Host.ActiveScene == "ARScanMainScene";
            }, 10f);
            return shown;
        }

        [Fact]
        public void VipMessageGoesThroughTheRestSceneToTheMainScene()
        {
            World.Start("ARScanInitScene");
            Assert.Equal("正在进入...", GameObject.Find("Canvas/ShowText").GetComponent<Text>().text);
            Assert.Equal(30, Application.targetFrameRate);
            Assert.Equal(0, QualitySettings.vSyncCount);

            World.Send(Vip);
            var shown = RestSceneProgress();

            Assert.Equal("ARScanMainScene", Host.ActiveScene);
            // Before the scene's first Update the text is still the scene's own, empty.
            var numbers = shown.Where(s => s != "").Select(s => int.Parse(s.TrimEnd('%'))).ToList();
            // 5 + (int)(p * 85) while loading, then one more each frame up to 100.
            Assert.Contains(5 + (int)(0.45f * 85), numbers);
            // The progress never goes backwards; with a load progress of 0.45 the loading value is
            // 5 + (int)38.25 = 43.
            Assert.Equal(numbers.OrderBy(n => n), numbers);
            Assert.Equal(100, numbers.Last());
            Assert.Equal("VipEnterUnity", TheGlobalDataManager.root);
            Assert.Equal("3.4.1", TheGlobalDataManager.m_AppVersion);
            // Each picture name is trimmed, so " NumTwo" reads as "NumTwo".
            Assert.Equal(new[] { "NumOne", "NumTwo", "NumThree" }, TheGlobalDataManager.m_PicNames);
            Assert.Equal("6948", TheGlobalDataManager.uid);
            Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
            // The managers live under the kept "GameManager" object across the scene loads.
            Assert.NotNull(GameObject.Find("GameManager/NetManager"));
            Assert.NotNull(GameObject.Find("SendAndGetMessage"));
        }

        [Fact]
        public void OnlyLoadArMessageOpensOnlyLoadAr()
        {
            World.Start("ARScanInitScene");
            // An empty PicNames field leaves m_PicNames null, not an empty array.
            World.Send("{\"root\":\"OnlyLoadAR\",\"token\":\"T\",\"uid\":\"1\",\"matchPicName\":\"AssZhongCai_P16#147327810\",\"sysModel\":\"1\",\"is_member\":\"1\",\"AppVersion\":\"3.4.1\",\"PicNames\":\"\"}");
            World.RunUntilScene("OnlyLoadAR");
            Assert.Equal("AssZhongCai_P16#147327810", TheGlobalDataManager.matchPicName);
            Assert.Null(TheGlobalDataManager.m_PicNames);
        }

        [Fact]
        public void KeyASendsTheTestMessageThatHasNoPicNames()
        {
            World.Start("ARScanInitScene");
            // Key A sends the built-in test message, which reaches the main scene with the same
            // picture name as the OnlyLoadAR message and no picture names.
            Host.Tap(KeyCode.A);
            World.RunUntilScene("ARScanMainScene");
            Assert.Equal("AssZhongCai_P16#147327810", TheGlobalDataManager.matchPicName);
            Assert.Null(TheGlobalDataManager.m_PicNames);
        }

        [Fact]
        public void InDebugTheVictoryButtonSendsTheTestMessageAndEachSavedFileGetsADemoEntry()
        {
            World.Reset();
            // A saved asset bundle file should produce a demo entry named after the file without
            // its extension.
            System.IO.File.WriteAllText(Application.persistentDataPath + "/asszhongcai_p16.assetbundle", "x");
            // The debug flag is static, so the finally block restores it for the tests that
            // follow.
            SystemCtrl.m_Debug = true;
            try
            {
                Host.StartScene("ARScanInitScene");
                // One entry a frame.
                Host.Step(4);
                Assert.NotNull(GameObject.Find("Canvas/TestObj/TestData/Demo/asszhongcai_p16"));
                Assert.True(Host.Click(GameObject.Find("Canvas/TestObj/Victory")));
                World.RunUntilScene("ARScanMainScene");
            }
            finally { SystemCtrl.m_Debug = false; }
        }

        [Fact]
        public void AnUnknownRootWithNoEarlierStateStaysInTheInitScene()
        {
            // With no earlier scene state, the test message's root matches no known scene, so the
            // init scene stays and logs its out-of-range message.
            EnumDefine.SetSceneState(EnumDefine.SceneState.None);
            World.Start("ARScanInitScene");
            World.Send(TestHelper.GetTestJosnData());
            Host.RunSeconds(2f);
            Assert.Equal("ARScanInitScene", Host.ActiveScene);
            Assert.Contains("你的场景状态不在范围内", Host.Log);
        }

        [Fact]
        public void LeavingTheArScreenReportsOutUnityAndALessonReportsItsPicture()
        {
            World.Start("ARScanInitScene");
            World.Send(Vip);
            World.RunUntilScene("ARScanMainScene");
            // Entering the main scene sends nothing to the native app.
            Assert.Empty(Host.SentToNativeApp);

            // Closing the AR screen goes straight back to the init scene, which shows its exit
            // text and reports OutUnity about half a second later.
            ResetSceneButton.ArMainClose();
            World.RunUntilScene("ARScanInitScene");
            Assert.Equal("正在退出...", GameObject.Find("Canvas/ShowText").GetComponent<Text>().text);
            Host.RunSeconds(0.6f);
            Assert.Equal(new[] { "AndroidCallBack(OutUnity)" }, Host.SentToNativeApp);

            // After a name is set, Close goes through the rest scene and the report carries that
            // name.
            ARScanInitScene.SetObjName("AssZhongCai_P16#147327810");
            ResetSceneButton.Close();
            World.RunUntilScene("ARScanRestScene");
            World.RunUntilScene("ARScanInitScene");
            Host.RunSeconds(0.6f);
            Assert.Equal("AndroidCallBack(AssZhongCai_P16#147327810)", Host.SentToNativeApp.Last());
            // The report is sent once.
            Host.RunSeconds(1f);
            // Two calls in all: OutUnity and the lesson report, with no repeat a second later.
            Assert.Equal(2, Host.SentToNativeApp.Count);
        }

        [Fact]
        public void OnIosTheReportDoesNotGoThroughTheAndroidBridge()
        {
            // On iPhone the report skips the Android bridge and leaves a log line naming
            // SendMessageToIOS.
            World.Start("ARScanInitScene", RuntimePlatform.IPhonePlayer);
            ResetSceneButton.ArMainClose();
            World.RunUntilScene("ARScanRestScene");
            World.RunUntilScene("ARScanInitScene");
            Host.RunSeconds(0.6f);
            Assert.Empty(Host.SentToNativeApp);
            Assert.True(Host.Log.Any(l => l.StartsWith("没有融合移动平台") && l.Contains("SendMessageToIOS")), string.Join("\n", Host.Log));
        }

        [Fact]
        public void AGameManagerAlreadyInTheSceneIsKeptWithItsManagerAcrossALoad()
        {
            World.Reset();
            new GameObject("GameManager");
            // Asking for the instance puts ChangeSceneManager under the GameManager object already
            // present.
            var manager = ChangeSceneManager.Instance;
            UnityEngine.SceneManagement.SceneManager.LoadScene("Lesson");
            Host.Step(2);
            // Unity's bool conversion is false for a destroyed object, so this checks that the
            // manager survived the load.
            Assert.True(manager);
            Assert.NotNull(GameObject.Find("GameManager/ChangeSceneManager"));
        }

        [Fact]
        public void ALessonSceneGetsTheFadeForTwoSecondsAndLandscape()
        {
            World.Start("ARScanInitScene");
            // The registered lesson scene holds only a Canvas, which the fade prefab is placed
            // under.
            Host.RegisterScene("Lesson", () => new GameObject("Canvas", typeof(RectTransform)));
            UnityEngine.SceneManagement.SceneManager.LoadScene("Lesson");
            Host.Step(2);
            Assert.NotNull(GameObject.Find("Canvas/GuoChangDongHuaManager(Clone)"));
            Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
            // 2.1 seconds is just past the fade's two seconds.
            Host.RunSeconds(2.1f);
            Assert.Null(GameObject.Find("Canvas/GuoChangDongHuaManager(Clone)"));
        }

        [Fact]
        public void BackgroundMusicFlipsOnFocusChangesOnAndroidOnly()
        {
            World.Reset();
            var music = new GameObject("Music").AddComponent<BgMusicPause>();
            music.bgAudio = music.gameObject.AddComponent<AudioSource>();
            music.bgAudio.clip = new AudioClip();
            Host.Step();
            // On the default Android platform, gaining focus plays the music and losing it pauses
            // it.
            Host.Focus(true);
            Assert.True(music.bgAudio.isPlaying);
            Host.Focus(false);
            Assert.False(music.bgAudio.isPlaying);

            // On iPhone a focus change no longer starts the music, so it stays stopped.
            Host.Platform = RuntimePlatform.IPhonePlayer;
            Host.Focus(true);
            Assert.False(music.bgAudio.isPlaying);
        }
    }
}
