// Stand-in for Unity's renderers, meshes, text meshes, particle systems and render settings (plain, nothing is drawn):
// each keeps the values the scripts give it. A renderer's material is its own copy of the shared one, made on first use.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        [NonSerialized] bool m_OwnMaterial;
        public bool enabled { get; set; } = true;
        public Material sharedMaterial { get; set; } = new Material((Shader)null);
        public Material material
        {
            get
            {
                if (!m_OwnMaterial) { m_OwnMaterial = true; sharedMaterial = sharedMaterial == null ? new Material((Shader)null) : new Material(sharedMaterial); }
                return sharedMaterial;
            }
            set { sharedMaterial = value; m_OwnMaterial = true; }
        }
    }
    public class MeshRenderer : Renderer { }
    public class TrailRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        Vector3[] m_Positions = new Vector3[2];
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public int positionCount { get { return m_Positions.Length; } set { Array.Resize(ref m_Positions, Math.Max(0, value)); } }
        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= m_Positions.Length) { Debug.LogError("LineRenderer.SetPosition index out of bounds!"); return; }
            m_Positions[index] = position;
        }
        public Vector3 GetPosition(int index) { return m_Positions[index]; }
        [Obsolete] public void SetVertexCount(int count) { positionCount = count; }
        [Obsolete] public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
        [Obsolete] public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
    }

    public class Mesh : Object
    {
        int[] m_Triangles = new int[0];
        /// <summary>
        /// vertices, uv and triangles hand back the stored arrays themselves, so editing an element
        /// changes the mesh, while Unity's getters return copies.
        /// </summary>
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public int[] triangles
        {
            get { return m_Triangles; }
            set
            {
                if (value.Length % 3 != 0 || value.Any(i => i < 0 || i >= vertices.Length)) { Debug.LogError("Failed setting triangles. Some indices are referencing out of bounds vertices."); return; }
                m_Triangles = value;
            }
        }
    }
    public class MeshFilter : Component
    {
        Mesh m_Mesh;
        public Mesh mesh { get { return m_Mesh ?? (m_Mesh = new Mesh()); } set { m_Mesh = value; } }
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = string.Empty;
        public Color color { get; set; } = Color.white;
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }

    // Plays from the start (play on awake) until paused or stopped; Play, Pause and Stop also reach the systems below it.
    public class ParticleSystem : Component
    {
        bool m_Playing = true;
        float m_ShapeAngle = 25f;
        public bool isPlaying { get { return m_Playing; } }
        void SetPlaying(bool value, bool withChildren)
        {
            foreach (var p in withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this }) p.m_Playing = value;
        }
        public void Play(bool withChildren = true) { SetPlaying(true, withChildren); }
        public void Pause(bool withChildren = true) { SetPlaying(false, withChildren); }
        /// <summary>
        /// Stop is the same as Pause in this stub. In Unity, Stop ends emission and a later Play
        /// starts the system over, while Pause keeps it paused so that Play resumes. This stub
        /// keeps no paused state apart from the playing flag.
        /// </summary>
        public void Stop(bool withChildren = true) { SetPlaying(false, withChildren); }
        public float startDelay { get; set; }
        public float startSpeed { get; set; } = 5f;
        public float startLifetime { get; set; } = 5f;
        public float startSize { get; set; } = 1f;
        public float emissionRate { get; set; } = 10f;
        public ShapeModule shape { get { return new ShapeModule { m_System = this }; } }

        public struct ShapeModule
        {
            internal ParticleSystem m_System;
            public float angle { get { return m_System.m_ShapeAngle; } set { m_System.m_ShapeAngle = value; } }
        }
    }
    public class ParticleSystemRenderer : Renderer
    {
        public float lengthScale { get; set; } = 2f;
        public float velocityScale { get; set; }
    }
}
