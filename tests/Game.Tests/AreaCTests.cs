/*
 * Tests that the scan screen gets the book catalogue from a local sample server and stores it. The
 * list goes into PlayerPrefs under "MainData" and each book's data under its id. The tests also
 * check that the stored copy comes back when the server is down or answers badly, and that the
 * JSON helpers read fields from the sample files. Each test starts the app on a sample folder
 * through AreaBTests and enters the scan screen. Results are read from CataLogDebugData and
 * PlayerPrefs and compared with the served files.
 */
using System.IO;
using UnityEngine;
using UnityStandIn;
using Xunit;

namespace Game.Tests
{
    // Area C: the book catalogue fetched from the content server, saved, and read back offline.
    public class AreaCTests
    {
        /// <summary>
        /// Reads the file from the sample folder itself, so each assertion compares against the
        /// exact text the server hands out.
        /// </summary>
        static string Served(string file) { return File.ReadAllText(Path.Combine(AreaBTests.Sample, file)); }

        // Leaving the scan screen and coming back, as the native app does it.
        static void LeaveAndComeBack()
        {
            // Closing the AR screen goes back to ARScanInitScene, and the scan screen is entered
            // from there, so the second entry fetches the catalogue again.
            ResetSceneButton.ArMainClose();
            World.RunUntilScene("ARScanInitScene");
            Host.RunSeconds(0.6f);
            AreaBTests.EnterScanScreen();
        }

        [Fact]
        public void TheScanScreenFetchesTheCatalogueAndSavesIt()
        {
            // The using declaration stops the server when the test ends.
            using var server = AreaBTests.StartApp(AreaBTests.Sample);
            AreaBTests.EnterScanScreen();

            Assert.Equal(Served("free/booklist.json"), CataLogDebugData.GetBookList());
            Assert.Equal(Served("free/book/1001.json"), CataLogDebugData.m_IdVsData["1001"]);
            Assert.Equal(Served("free/booklist.json"), PlayerPrefs.GetString("MainData"));
            Assert.Equal(Served("free/book/1001.json"), PlayerPrefs.GetString("1001"));
        }

        [Fact]
        public void WithTheServerDownTheSavedCatalogueComesBack()
        {
            // This server is not under using, because it is disposed by hand right after the first
            // fetch, so the second entry finds nothing to connect to.
            var server = AreaBTests.StartApp(AreaBTests.Sample);
            AreaBTests.EnterScanScreen();
            server.Dispose();

            ResetSceneButton.ArMainClose();
            World.RunUntilScene("ARScanInitScene");
            // Leaving clears it.
            Assert.Equal("", CataLogDebugData.GetBookList());
            Assert.Empty(CataLogDebugData.m_IdVsData);

            Host.RunSeconds(0.6f);
            AreaBTests.EnterScanScreen();
            Assert.Equal(Served("free/booklist.json"), CataLogDebugData.GetBookList());
            Assert.Equal(Served("free/book/1001.json"), CataLogDebugData.m_IdVsData["1001"]);
            // The app also logs its offline message when it falls back to the saved copy.
            Assert.Contains("连不上网，读取本地数据成功", Host.Log);
        }

        [Fact]
        public void ABookListWithAnErrorCodeOrNoDataKeepsTheSavedCopy()
        {
            // Two bad answers are tried: code 500 with an empty data array, and code 200 with no
            // data field at all; the saved list must survive both.
            foreach (var answer in new[] { "{\"code\":500,\"msg\":\"busy\",\"data\":[]}", "{\"code\":200,\"msg\":\"ok\"}" })
            {
                // Each pass gets its own folder, because the booklist file in it is overwritten
                // below.
                var folder = AreaBTests.SampleWith("free/booklist.json", Served("free/booklist.json"));
                using var server = AreaBTests.StartApp(folder);
                AreaBTests.EnterScanScreen();
                // The file is rewritten only after the first good fetch has been saved, so the
                // next entry gets the bad answer while a good copy exists.
                File.WriteAllText(Path.Combine(folder, "free", "booklist.json"), answer);

                LeaveAndComeBack();
                Assert.Equal(Served("free/booklist.json"), CataLogDebugData.GetBookList());
                Assert.Equal(Served("free/booklist.json"), PlayerPrefs.GetString("MainData"));
                Assert.Equal(Served("free/book/1001.json"), CataLogDebugData.m_IdVsData["1001"]);
            }
        }

        [Fact]
        public void JsonReadersReadTheServerShapes()
        {
            string list = Served("free/booklist.json"), resource = Served("free/resource/asszhongcai_p16.json");
            // JosnDataForPic splits on commas and trims the spaces, so "a, b" gives a and b; an
            // empty string gives null.
            Assert.Equal(new[] { "a", "b" }, JosnHelper.JosnDataForPic("a, b"));
            Assert.Null(JosnHelper.JosnDataForPic(""));
            Assert.Equal(new[] { "1001" }, JosnHelper.GetDataByName(list, "textbookId"));
            Assert.Equal(1, JosnHelper.GetCount(list));
            Assert.Equal("bundles/asszhongcai_p16.assetbundle", JosnHelper.GetBmobDownData(resource, "res_url"));
            Assert.Equal("0", JosnHelper.GetBmobDownData(resource, "read_num"));
            Assert.Equal("", JosnHelper.UseKeyNameGet("{\"data\":{}}", "x"));     // a data object without the key
            Assert.Equal("AssZhongCai_P16#147327810", JosnHelper.GetDataNameById(Served("free/book/1001.json"), "1001", "tb_id", "matchPicName"));
            CataLogDebugData.SetBookList(list);
            // The name is looked up in the list set just above; the id FreeAssBookList gives a
            // fixed name that is not in the sample list.
            Assert.Equal("Sample Physics", JosnHelper.UseBookidGetBookname("1001"));
            Assert.Equal("免费体验资源", JosnHelper.UseBookidGetBookname("FreeAssBookList"));

            string net = null;
            // With no reachability, only the third of the three callbacks runs.
            Host.Reachability = NetworkReachability.NotReachable;
            NetHelper.CheckNet(() => net = "wifi", () => net = "carrier", () => net = "none");
            Assert.Equal("none", net);
        }
    }
}
