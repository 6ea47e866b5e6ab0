// Stand-in for Unity assets: Resources.Load gives what the host registered under a path, or a blank placeholder of the asked type.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        Color[] m_Pixels;
        public Texture2D(int width, int height) { Resize(width, height); }
        /// <summary>
        /// The format and mipChain arguments are ignored; pixels are always kept as Color values,
        /// whatever format is asked for.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
        public bool Resize(int w, int h) { width = w; height = h; m_Pixels = new Color[w * h]; return true; }
        public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) m_Pixels[y * width + x] = c; }
        public Color[] GetPixels() { return (Color[])m_Pixels.Clone(); }
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            var result = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++) result[j * blockWidth + i] = m_Pixels[(y + j) * width + x + i];
            return result;
        }
        public Color32[] GetPixels32() { return m_Pixels.Select(c => (Color32)c).ToArray(); }
        public void SetPixels(Color[] colors) { Array.Copy(colors, m_Pixels, Math.Min(colors.Length, m_Pixels.Length)); }
        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++) m_Pixels[(y + j) * width + x + i] = colors[j * blockWidth + i];
        }
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
    }

    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, name = texture != null ? texture.name : string.Empty };
        }
    }

    public class AudioClip : Object
    {
        /// <summary>
        /// A fixed one second unless set internally, where the length of a Unity clip comes from
        /// its samples.
        /// </summary>
        public float length { get; internal set; } = 1f;
    }

    public class TextAsset : Object
    {
        public TextAsset() : this(string.Empty) { }
        public TextAsset(string text) { this.text = text; }
        public string text { get; private set; }
        public byte[] bytes { get { return Encoding.UTF8.GetBytes(text); } }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Always returns a new Shader, where Unity returns null for a name it cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; color = source.color; mainTexture = source.mainTexture; mainTextureOffset = source.mainTextureOffset; name = source.name; }
        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
        public Vector2 mainTextureOffset { get; set; }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Func<Object>> s_Builders = new Dictionary<string, Func<Object>>();
        static readonly List<Object> s_Loaded = new List<Object>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset;
            if (s_Builders.TryGetValue(path, out var build))
            {
                Engine.s_CreatingAsset = true;
                try { asset = build(); } finally { Engine.s_CreatingAsset = false; }
                if (!systemTypeInstance.IsInstanceOfType(asset)) return null;
            }
            else asset = Blank(systemTypeInstance, path.Substring(path.LastIndexOf('/') + 1));
            if (asset != null) s_Loaded.Add(asset);
            return asset;
        }

        internal static Object Blank(Type type, string name)
        {
            Object asset;
            if (type == typeof(Object) || type == typeof(GameObject))
            {
                Engine.s_CreatingAsset = true;
                try { asset = new GameObject(name); } finally { Engine.s_CreatingAsset = false; }
            }
            else if (type == typeof(Texture) || type == typeof(Texture2D)) asset = new Texture2D(2, 2);
            else if (type == typeof(Sprite)) asset = Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), new Vector2(0.5f, 0.5f));
            else if (type == typeof(Material)) asset = new Material((Shader)null);
            else if (typeof(Object).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type)) asset = (Object)Activator.CreateInstance(type, true);
            else return null;
            asset.name = name;
            return asset;
        }

        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            return s_Loaded.Where(type.IsInstanceOfType).Concat(Object.FindObjectsOfType(type)).Where(o => o).Distinct().ToArray();
        }
        public static AsyncOperation UnloadUnusedAssets()
        {
            // Completes at once and only clears the list FindObjectsOfTypeAll reads, destroying
            // nothing, where Unity unloads unreferenced assets over later frames.
            s_Loaded.Clear();
            var op = new AsyncOperation();
            op.Complete();
            return op;
        }
        internal static void Reset() { s_Builders.Clear(); s_Loaded.Clear(); }
    }
}
