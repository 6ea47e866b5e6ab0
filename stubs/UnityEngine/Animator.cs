// Stand-in for UnityEngine.Animator (plain): the current state by name, parameters, speed; normalizedTime advances with
// time over a state length the host may set (one second otherwise). No clips, transitions or animation events.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AnimatorUpdateMode { Normal = 0, AnimatePhysics = 1, UnscaledTime = 2 }

    public struct AnimatorStateInfo
    {
        internal string m_Name;
        public float normalizedTime { get; internal set; }
        public float length { get; internal set; }
        public bool IsName(string name) { return m_Name == name || (m_Name != null && m_Name.EndsWith("." + name)) || (name != null && name.EndsWith("." + m_Name)); }
    }

    public class Animator : Behaviour
    {
        // State lengths in seconds by state name, set by the host; one second when a state has none.
        public static readonly Dictionary<string, float> StateLengths = new Dictionary<string, float>();
        readonly Dictionary<string, object> m_Parameters = new Dictionary<string, object>();
        string m_State = string.Empty;
        float m_StateTime, m_LastClock = -1f, m_Speed = 1f;
        public AnimatorUpdateMode updateMode { get; set; }

        float Clock { get { return updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledTime : Time.time; } }
        void Catchup()
        {
            float now = Clock;
            if (m_LastClock >= 0 && enabled && gameObject.activeInHierarchy) m_StateTime += (now - m_LastClock) * m_Speed;
            m_LastClock = now;
        }
        float Length { get { return StateLengths.TryGetValue(m_State, out var l) && l > 0 ? l : 1f; } }

        public float speed { get { return m_Speed; } set { Catchup(); m_Speed = value; } }
        public void Play(string stateName) { Play(stateName, -1, 0f); }
        public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }
        // As in Unity, a Play on an Animator whose object is inactive is dropped.
        public void Play(string stateName, int layer, float normalizedTime)
        {
            if (!gameObject.activeInHierarchy) return;
            Catchup();
            m_State = stateName;
            m_StateTime = (float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime) * Length;
        }
        public void Update(float deltaTime) { Catchup(); m_StateTime += deltaTime * m_Speed; }
        public void Rebind() { Catchup(); m_State = string.Empty; m_StateTime = 0; m_Parameters.Clear(); }
        public void StopPlayback() { }
        [System.Obsolete] public void Stop() { enabled = false; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            Catchup();
            return new AnimatorStateInfo { m_Name = m_State, length = Length, normalizedTime = m_StateTime / Length };
        }
        public void SetBool(string name, bool value) { m_Parameters[name] = value; }
        public void SetFloat(string name, float value) { m_Parameters[name] = value; }
        public float GetFloat(string name) { return m_Parameters.TryGetValue(name, out var v) ? (float)v : 0f; }
    }
}
