// Stand-in for Unity's yield instructions, Coroutine and AsyncOperation (scene loads rise to 0.9 over frames, then wait for allowSceneActivation).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Root;
        internal string m_MethodName;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal object m_Wait;
        internal int m_YieldFrame;
        internal float m_Until;
        internal bool m_Done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        public float waitTime { get; set; }
        float m_Until = -1;
        public WaitForSecondsRealtime(float time) { waitTime = time; }
        public override bool keepWaiting
        {
            get
            {
                if (m_Until < 0) m_Until = Time.realtimeSinceStartup + waitTime;
                return Time.realtimeSinceStartup < m_Until;
            }
        }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting { get { return !m_Predicate(); } }
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting { get { return m_Predicate(); } }
    }

    public class AsyncOperation : YieldInstruction
    {
        // How much a scene load advances each frame until it holds at 0.9.
        internal const float Step = 0.15f;
        internal string m_Scene;
        internal bool m_Additive;
        internal Action m_OnDone;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
        /// <summary>
        /// Stored only: operations tick in the order they were added, where Unity orders async
        /// loads by priority.
        /// </summary>
        public int priority { get; set; }
        /// <summary>
        /// A handler added after completion is never called here, where Unity calls it at once.
        /// </summary>
        public event Action<AsyncOperation> completed;

        internal AsyncOperation() { }
        internal static AsyncOperation LoadScene(string scene)
        {
            var op = new AsyncOperation { m_Scene = scene };
            Engine.s_Operations.Add(op);
            return op;
        }
        bool m_Activating;
        // At the start of each frame: the load advances; once it holds at 0.9 with activation allowed, the scene
        // is activated at the start of the next frame, so the frame in between still runs the old scene.
        internal virtual void Tick()
        {
            if (m_Activating)
            {
                if (m_Scene != null) Engine.LoadScene(m_Scene, m_Additive);
                Complete();
            }
            else if (progress >= 0.9f && allowSceneActivation) m_Activating = true;
            else progress = Mathf.Min(0.9f, progress + Step);
        }
        internal void Complete()
        {
            progress = 1f;
            isDone = true;
            Engine.s_Operations.Remove(this);
            m_OnDone?.Invoke();
            completed?.Invoke(this);
        }
    }
}
