// The AR scan scene and the course-only scene, as the engine scenes hold them: the objects that ARScanMainScene,
// BombDownDarta_2 and ARCameraManager look up, with the fields the scenes set.
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;

namespace Player
{
    public static partial class Scenes
    {
        static void RegisterAr()
        {
            Host.RegisterScene("ARScanMainScene", () => BuildArScene(true));
            // The course-only route has no scanning of its own: ARScanMainScene downloads and opens the message's
            // matchPicName through the same loading UI; there is no camera picture.
            Host.RegisterScene("OnlyLoadAR", () => BuildArScene(false));
        }

        static void BuildArScene(bool cameraView)
        {
            var canvas = Ui("Canvas", null).transform;
            new GameObject("ScanTrue", typeof(AudioSource)).transform.SetParent(new GameObject("_Sound").transform);

            var main = new GameObject("_ARScanMainScene").AddComponent<ARScanMainScene>();
            main.tableUI = new GameObject[4];
            for (int i = 0; i < 4; i++) main.tableUI[i] = Ui("Table" + i, canvas);
            main.m_OpenTestbtn = Ui("OpenTest", canvas).AddComponent<Button>();
            main.m_CloseTestBtn = Ui("CloseTest", canvas).AddComponent<Button>();
            main.m_TiShi = Ui("TiShi", canvas);
            main.m_TiShi.SetActive(false);

            // Shown by BombDownDarta_2 itself when a download starts.
            var loading = Ui("LoadingUI", canvas);
            loading.AddComponent<Animator>();
            var down = loading.AddComponent<BombDownDarta_2>();
            down.myAudio = loading.AddComponent<AudioSource>();
            down.downLoadProgressNumber = Ui("ProgressNumber", loading.transform).AddComponent<Text>();
            down.hintTextNoWifi = Ui("HintText", loading.transform);
            down.hintTextNoWifi.AddComponent<Text>();
            loading.SetActive(false);
            main.m_LoadingUI = loading;

            if (!cameraView) return;
            var cameraBg = new GameObject("ARCameraManager", typeof(ARCameraManager)).transform;
            new GameObject("Camera", typeof(Camera)).transform.SetParent(cameraBg);
            var bgCanvas = Ui("CameraCanvas", cameraBg);
            bgCanvas.AddComponent<Canvas>();
            bgCanvas.AddComponent<CanvasScaler>();
            Ui("Image", bgCanvas.transform).AddComponent<Image>();
        }
    }
}
