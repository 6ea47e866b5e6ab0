// Starts a start scene with the project's real classes, as the Unity player and the native app would, runs frames and
// prints the log. Usage: see README.md.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityStandIn;

namespace Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 0 || args[0].StartsWith("-"))
            {
                Console.Error.WriteLine("usage: Player <start scene> [message.json] [--seconds N] [--press SECONDS:KEY]... [--click SECONDS:OBJECT/PATH]... [--platform NAME] [--data DIR] [--debug] [--watch OBJECT/PATH]...");
                return 2;
            }
            string scene = args[0], message = null, data = Path.Combine(Path.GetTempPath(), "ar-module-player");
            float seconds = 8f;
            var presses = new List<KeyValuePair<float, KeyCode>>();
            var clicks = new List<KeyValuePair<float, string>>();
            // The PC build plays on Windows, the others on Android.
            var platform = scene == "PcScene" ? RuntimePlatform.WindowsPlayer : RuntimePlatform.Android;
            var watched = new Dictionary<string, string>();
            for (int i = 1; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--seconds": seconds = float.Parse(args[++i]); break;
                    case "--data": data = args[++i]; break;
                    case "--platform": platform = Enum.Parse<RuntimePlatform>(args[++i]); break;
                    case "--debug": SystemCtrl.m_Debug = true; break;
                    case "--watch": watched[args[++i]] = null; break;
                    case "--press":
                        var parts = args[++i].Split(':');
                        presses.Add(new KeyValuePair<float, KeyCode>(float.Parse(parts[0]), Enum.Parse<KeyCode>(parts[1], true)));
                        break;
                    case "--click":
                        var click = args[++i].Split(':', 2);
                        clicks.Add(new KeyValuePair<float, string>(float.Parse(click[0]), click[1]));
                        break;
                    default: message = File.ReadAllText(args[i]); break;
                }
            }

            Host.Reset(data);
            Host.Platform = platform;
            using var server = new ContentServer(Path.Combine(AppContext.BaseDirectory, "sample", "server"));
            File.WriteAllText(Path.Combine(Application.streamingAssetsPath, "ContentServer.txt"), server.BaseUrl);
            // The standalone builds ship their bundles in streamingAssets/AN (APK) and /WIN (PC); the bundle test
            // loader lists what the AR module downloaded into persistentDataPath.
            var bundleDirs = new List<string> { Path.Combine(Application.streamingAssetsPath, "AN"), Path.Combine(Application.streamingAssetsPath, "WIN") };
            if (scene == "AssbundleInitScene") bundleDirs.Add(Application.persistentDataPath);
            foreach (var dir in bundleDirs)
                foreach (var bundle in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "sample", "bundles")))
                    File.Copy(bundle, Path.Combine(Directory.CreateDirectory(dir).FullName, Path.GetFileName(bundle)), true);
            Scenes.Register();
            Host.StartScene(scene);

            // The native app hands its message to the module a moment after the module has started.
            const float messageAt = 0.2f;
            bool delivered = message == null;
            for (float t = 0; t < seconds; t += Host.FrameTime)
            {
                if (!delivered && t >= messageAt)
                {
                    delivered = true;
                    Console.WriteLine("[native app] UnitySendMessage(SendAndGetMessage, AndroidGetMessage, " + message.Trim() + ")");
                    Host.UnitySendMessage("SendAndGetMessage", "AndroidGetMessage", message);
                }
                foreach (var p in presses.Where(p => p.Key <= t).ToArray())
                {
                    presses.Remove(p);
                    Console.WriteLine("[player] key " + p.Value);
                    Host.KeyDown(p.Value);
                    Host.Step();
                    Host.KeyUp(p.Value);
                }
                foreach (var c in clicks.Where(c => c.Key <= t).ToArray())
                {
                    clicks.Remove(c);
                    var target = GameObject.Find(c.Value);
                    Console.WriteLine("[player] click " + c.Value + (target == null ? ": not found" : ""));
                    if (target != null) Host.Click(target);
                }
                Host.Step();
                foreach (var path in watched.Keys.ToArray())
                {
                    var text = GameObject.Find(path)?.GetComponent<UnityEngine.UI.Text>()?.text;
                    if (text != null && text != watched[path]) Console.WriteLine("[screen] " + path + ": " + text);
                    watched[path] = text;
                }
                if (Host.QuitRequested) { Console.WriteLine("[player] the app quit"); seconds = MathF.Round(t, 1); break; }
            }
            Console.WriteLine("[player] scene after " + seconds + " s: " + Host.ActiveScene);
            Console.WriteLine("[player] sent to the native app: " + (Host.SentToNativeApp.Count == 0 ? "nothing" : string.Join(", ", Host.SentToNativeApp)));
            return 0;
        }
    }
}
