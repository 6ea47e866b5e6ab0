// Stand-in for Unity's legacy Animation (plain): each clip by name is a state whose time runs with its speed (backwards
// when negative) over a length the host may set (Animator.StateLengths, one second otherwise); it stops at either end.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class AnimationState
    {
        float m_Time, m_Speed = 1f, m_Clock;
        internal bool m_Playing;
        public string name { get; internal set; }
        public float length { get { return Animator.StateLengths.TryGetValue(name, out var l) && l > 0 ? l : 1f; } }
        internal void Catchup()
        {
            if (m_Playing) m_Time += (Time.time - m_Clock) * m_Speed;
            m_Clock = Time.time;
            if (m_Playing && (m_Time >= length || m_Time < 0)) { m_Playing = false; m_Time = 0; }
        }
        public float speed { get { return m_Speed; } set { Catchup(); m_Speed = value; } }
        public float time { get { Catchup(); return m_Time; } set { Catchup(); m_Time = value; } }
        public float normalizedTime { get { return time / length; } set { time = value * length; } }
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
        public AnimationState this[string name]
        {
            get { if (!m_States.TryGetValue(name, out var s)) m_States[name] = s = new AnimationState { name = name }; return s; }
        }
        public bool isPlaying { get { return m_States.Values.Any(s => { s.Catchup(); return s.m_Playing; }); } }
        // Stops the other clips; the clip starts from its beginning unless it is playing already.
        public bool Play(string animation)
        {
            var state = this[animation];
            foreach (var s in m_States.Values.Where(s => s != state)) { s.Catchup(); s.m_Playing = false; }
            state.Catchup();
            if (!state.m_Playing) { state.time = 0; state.m_Playing = true; }
            return true;
        }
        public void Stop() { foreach (var s in m_States.Values) { s.Catchup(); s.m_Playing = false; s.time = 0; } }
    }
}
