// The host side of the Unity stand-in: what the Unity player and the native app do around the project's scripts.
// Resets the engine, registers scene and resource builders, sets the data root, platform and screen, steps frames,
// and hands in keys, mouse, touches and pointer clicks.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityStandIn
{
    public static class Host
    {
        public static float FrameTime = 1f / 30f;

        public static void Reset(string dataRoot)
        {
            Engine.Reset();
            Time.Reset();
            Input.Reset();
            EventSystem.s_PointerOver = null;
            Resources.Reset();
            AssetBundle.Reset();
            Animator.StateLengths.Clear();
            UnityEngine.Random.InitState(0);
            DG.Tweening.DOTween.KillAll();
            UnityEngine.Event.s_Frame = -1;
            Handheld.s_Played.Clear();
            WebCamTexture.s_Frame = null;
            WebCamTexture.s_Rotation = 0;
            UnityEngine.SceneManagement.SceneManager.ClearEvents();
            Application.s_Root = dataRoot;
            Directory.CreateDirectory(dataRoot);
            PlayerPrefs.Unload();
            Application.platform = RuntimePlatform.Android;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Application.s_QuitRequested = false;
            Screen.width = 1280; Screen.height = 720;
            lock (Debug.s_Lines) Debug.s_Lines.Clear();
            lock (AndroidJavaObject.s_Sent) AndroidJavaObject.s_Sent.Clear();
        }

        public static void RegisterScene(string name, Action build) { Engine.s_SceneBuilders[name] = build; }
        public static void RegisterResource(string path, Func<UnityEngine.Object> build) { Resources.s_Builders[path] = build; }

        public static RuntimePlatform Platform { get { return Application.platform; } set { Application.platform = value; } }
        public static NetworkReachability Reachability { get { return Application.internetReachability; } set { Application.internetReachability = value; } }
        public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
        public static bool QuitRequested { get { return Application.s_QuitRequested; } }

        // Loads a start scene at once, as the player does when it launches.
        public static void StartScene(string name) { Engine.LoadScene(name); }
        public static string ActiveScene { get { return Engine.s_ActiveScene; } }

        public static void Step(int frames = 1) { for (int i = 0; i < frames; i++) Engine.Frame(FrameTime); }
        public static void RunSeconds(float seconds) { Step(Mathf.CeilToInt(seconds / FrameTime - 1e-4f)); }
        // Steps frames until the condition holds; false when it did not within the limit.
        public static bool RunUntil(Func<bool> condition, float maxSeconds = 30f)
        {
            for (float t = 0; t < maxSeconds; t += FrameTime)
            {
                if (condition()) return true;
                Step();
            }
            return condition();
        }

        // The app gains or loses focus, as when the user switches apps.
        public static void Focus(bool hasFocus) { Engine.SendToAll("OnApplicationFocus", hasFocus); }

        public static void KeyDown(KeyCode key) { Input.Press(key); }
        public static void KeyUp(KeyCode key) { Input.Release(key); }
        // Presses a key for one frame.
        public static void Tap(KeyCode key) { Input.Press(key); Step(); Input.Release(key); Step(); }
        public static void SetAxis(string axis, float value) { Input.s_Axes[axis] = value; }
        public static Vector3 MousePosition { get { return Input.mousePosition; } set { Input.mousePosition = value; } }
        // A mouse press at a screen point (the left button is held until MouseUp): OnMouseDown goes to the object whose
        // collider is hit through Camera.main, OnMouseUp to the same object on release.
        public static void MouseDown(Vector3 screenPoint) { Input.mousePosition = screenPoint; Input.Press(KeyCode.Mouse0); UnityEngine.Physics.MouseDown(screenPoint); }
        public static void MouseUp() { Input.Release(KeyCode.Mouse0); UnityEngine.Physics.MouseUp(); }
        public static void SetTouches(params Touch[] touches) { SetTouches(null, touches); }
        // over: the UI object under the first touch, as the EventSystem's raycast finds it. A touch that begins
        // presses there, as Unity's input module does.
        public static void SetTouches(GameObject over, params Touch[] touches)
        {
            Input.s_Touches = new List<Touch>(touches);
            EventSystem.s_PointerOver = over;
            if (touches.Length > 0 && touches[0].phase == TouchPhase.Began)
                Press(over, new PointerEventData(EventSystem.current) { pointerId = touches[0].fingerId, position = touches[0].position, pointerEnter = over, pointerPress = over });
        }
        public static Vector3 Acceleration { get { return Input.acceleration; } set { Input.acceleration = value; } }

        // What OnGUI showed in the last frame, and a click on an OnGUI button for the next frame.
        public static IReadOnlyList<string> GuiLabels { get { return GUI.s_Labels.ToArray(); } }
        public static void ClickGuiButton(string text) { GUI.s_Clicks.Add(text); }

        // A tap on a UI object, as the EventSystem delivers it: pointer down, up and click go to the nearest
        // object up the hierarchy that handles each; nothing reaches an object behind a CanvasGroup that blocks no raycasts.
        public static bool Click(GameObject target, PointerEventData.InputButton button = PointerEventData.InputButton.Left)
        {
            for (var t = target.transform; t != null; t = t.parent)
            {
                var g = t.GetComponent<CanvasGroup>();
                if (g != null && !g.blocksRaycasts) return false;
                if (g != null && g.ignoreParentGroups) break;
            }
            var data = new PointerEventData(EventSystem.current) { button = button, pointerEnter = target, pointerPress = target, position = Input.mousePosition };
            Press(target, data);
            ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerUpHandler);
            return ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerClickHandler) != null;
        }
        // A press drops the old selection; pointer down then goes up the hierarchy (a Selectable selects itself).
        static void Press(GameObject target, PointerEventData data)
        {
            EventSystem.current?.SetSelectedGameObject(null);
            ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerDownHandler);
        }

        // The device camera's current picture and its rotation, as WebCamTexture gives them; null for no picture.
        public static void CameraFrame(Texture2D frame, int rotation = 0) { WebCamTexture.s_Frame = frame; WebCamTexture.s_Rotation = rotation; }

        public static IReadOnlyList<string> Log { get { lock (Debug.s_Lines) return Debug.s_Lines.ToArray(); } }
        public static IReadOnlyList<string> SentToNativeApp { get { lock (AndroidJavaObject.s_Sent) return AndroidJavaObject.s_Sent.ToArray(); } }

        // What the native app's UnitySendMessage does: calls a method by name on the GameObject of that name.
        public static void UnitySendMessage(string objectName, string method, string message)
        {
            var go = GameObject.Find(objectName);
            if (go == null) { Debug.LogError("UnitySendMessage: object " + objectName + " not found"); return; }
            go.SendMessage(method, message);
        }
    }
}
