using System;
using System.IO;
using UnityEngine;
using UnityStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    // One engine per process: every test starts the app anew in the same data folder, emptied first
    // (some of the project's classes keep paths under it in static fields).
    static class World
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "ar-module-tests-" + Environment.ProcessId);

        public static void Reset(RuntimePlatform platform = RuntimePlatform.Android)
        {
            // The earlier run quits first (its objects' OnDestroy may still write into the folder), then the folder is emptied.
            Host.Reset(Root);
            Directory.Delete(Root, true);
            // The folder is there on a device; a log file that an earlier test enabled is written into it.
            Directory.CreateDirectory(Application.persistentDataPath);
            Host.Platform = platform;
            Player.Scenes.Register();
        }

        // A scene object with its components, under a parent if one is given.
        public static GameObject Go(string name, Transform parent = null, params Type[] components)
        {
            var g = new GameObject(name, components);
            if (parent != null) g.transform.SetParent(parent, false);
            return g;
        }

        public static void Start(string scene, RuntimePlatform platform = RuntimePlatform.Android)
        {
            Reset(platform);
            Host.StartScene(scene);
            Host.Step();
        }

        public static void Send(string json)
        {
            Host.UnitySendMessage("SendAndGetMessage", "AndroidGetMessage", json);
        }

        // Runs until the scene is loaded and its objects have started.
        public static void RunUntilScene(string scene)
        {
            Assert.True(Host.RunUntil(() => Host.ActiveScene == scene, 10f), "scene " + scene + " not reached; now " + Host.ActiveScene + "\n" + string.Join("\n", Host.Log));
            Host.Step();
        }
    }
}
