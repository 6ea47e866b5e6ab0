using System.IO;
using System.Linq;
using cn.bmob.api;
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
            foreach (var c in courses) File.WriteAllText(Path.Combine(folder, c + ".mp4"), "video of " + c);
            var server = new ContentServer(folder);
            GlobalData.m_BombStartName = "GQ_Assetbundles2";
            BmobUnity.DataFolder = null;
            Directory.CreateDirectory(BmobUnity.DataFolder);
            File.WriteAllText(Path.Combine(BmobUnity.DataFolder, "GQ_Assetbundles2.json"), "[" + string.Join(",", courses.Select(c =>
                "{\"CourseName\":\"" + c + "\",\"Version\":\"1\",\"Assetbundle\":{\"url\":\"" + server.BaseUrl + c + ".mp4\"}}")) + "]");
            BmobHelper.IsDownload = false;
            BmobHelper.URL = BmobHelper.DownCourse = null;
            return server;
        }

        static string Video(string name) { return Application.persistentDataPath + "/" + name + ".mp4"; }

        static MelvoTixDownAss Chain(params string[] names)
        {
            MelvoTixDownAss.m_IsDownNextStart = true;
            var down = new GameObject("Down").AddComponent<MelvoTixDownAss>();
            down.m_AssName = names;
            down.myBmobUnity = new GameObject("Bmob").AddComponent<BmobUnity>();
            down.downLoadProgressNumber = new GameObject("Number").AddComponent<Text>();
            down.hintWindow = new GameObject("Hint");
            down.hintWindow.SetActive(false);
            return down;
        }

        [Fact]
        public void TheChainDownloadsEachMissingVideoFromItsBmobRowAndSkipsOnesOnDisk()
        {
            using var server = Serve("MP4_A", "MP4_B", "MP4_C");
            File.WriteAllText(Video("MP4_B"), "kept");
            var down = Chain("MP4_A", "MP4_B", "MP4_C");
            Assert.True(Host.RunUntil(() => File.Exists(Video("MP4_C")), 5f), string.Join("\n", Host.Log));
            Host.RunSeconds(1f);

            Assert.Equal("video of MP4_A", File.ReadAllText(Video("MP4_A")));
            Assert.Equal("kept", File.ReadAllText(Video("MP4_B")));
            Assert.Equal("video of MP4_C", File.ReadAllText(Video("MP4_C")));
            Assert.Equal(0, server.RequestCount("MP4_B.mp4"));
            Assert.Equal(1, server.RequestCount("MP4_C.mp4"));
            Assert.Equal("MP4_C正在下载资源，请稍等:100%", down.downLoadProgressNumber.text);
            Assert.False(down.hintWindow.activeSelf);
        }

        [Fact]
        public void SetUrlTakesTheCoursesRowAndACourseWithNoRowChangesNothing()
        {
            using var server = Serve("MP4_A", "MP4_B");
            var bmob = new GameObject("Bmob").AddComponent<BmobUnity>();
            BmobHelper.DownCourse = "MP4_B";
            BmobHelper.Instance.SetURL(bmob);
            Assert.Null(BmobHelper.URL);
            Host.Step(2);
            Assert.Equal(server.BaseUrl + "MP4_B.mp4", BmobHelper.URL);
            Assert.True(BmobHelper.IsDownload);

            // No row: the callback stops at results[0]; the URL and flag stay as they were, and a chain waits on its hint.
            var down = Chain("MP4_X");
            BmobHelper.IsDownload = false;
            Host.RunSeconds(1f);
            Assert.Equal("MP4_X", BmobHelper.DownCourse);
            Assert.Equal(server.BaseUrl + "MP4_B.mp4", BmobHelper.URL);
            Assert.False(BmobHelper.IsDownload);
            Assert.True(down.hintWindow.activeSelf);
            Assert.False(File.Exists(Video("MP4_X")));
        }

        [Fact]
        public void MoveHelperPlaysTheVideoFullScreen()
        {
            World.Reset();
            MoveHelper.Hidden(Video("MP4_A"));
            Assert.Equal(new[] { Video("MP4_A") }, Host.MoviesPlayed);
        }
    }
}
