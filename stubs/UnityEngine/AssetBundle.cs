// Stand-in for UnityEngine.AssetBundle: a bundle is any existing file; its assets are blank placeholders or what the host registered, and its scenes load by name as any scene does.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        static readonly HashSet<string> s_Open = new HashSet<string>();
        string m_Path;

        public static AssetBundle LoadFromFile(string path)
        {
            var full = Path.GetFullPath(path);
            if (!File.Exists(full)) { Debug.LogError("Unable to open archive file: " + path); return null; }
            if (!s_Open.Add(full)) { Debug.LogError("The AssetBundle '" + path + "' can't be loaded because another AssetBundle with the same files is already loaded."); return null; }
            return new AssetBundle { m_Path = full, name = Path.GetFileName(path) };
        }
        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            var request = new AssetBundleCreateRequest { m_Path = path };
            Engine.s_Operations.Add(request);
            return request;
        }
        /// <summary>
        /// Ignores the bundle and loads by name through Resources, where Unity looks only inside
        /// this bundle.
        /// </summary>
        public Object LoadAsset(string name) { return Resources.Load(name); }
        public T LoadAsset<T>(string name) where T : Object { return Resources.Load<T>(name); }
        /// <summary>
        /// The argument is ignored, so true does not destroy loaded assets as it does in Unity.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { s_Open.Remove(m_Path); m_Destroyed = true; }
        internal static void Reset() { s_Open.Clear(); }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        internal string m_Path;
        public AssetBundle assetBundle { get; private set; }
        internal override void Tick()
        {
            if (progress < 0.9f) { progress = Mathf.Min(0.9f, progress + Step); return; }
            assetBundle = AssetBundle.LoadFromFile(m_Path);
            Complete();
        }
    }
}
