// Stand-in for DOTween (DG.Tweening): the tweens that the scripts start, advanced once a frame by the frame loop.
// A tween takes its start value on its first frame and eases (OutQuad, DOTween's default) to its end value over
// its duration, then calls OnComplete once and is killed. Kill, Rewind and DOTween.KillAll stop it.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
    public enum RotateMode { Fast = 0, FastBeyond360 = 1, WorldAxisAdd = 2, LocalAxisAdd = 3 }

    public abstract class Tween
    {
        internal object m_Target;
        internal float m_Duration, m_Elapsed;
        internal Func<Action<float>> m_Setup;
        internal Action<float> m_Apply;
        internal TweenCallback m_OnComplete;
        internal bool m_Killed, m_Paused;

        internal void Advance(float dt)
        {
            if (m_Killed || m_Paused) return;
            if (m_Target is UnityEngine.Object o && !o) { m_Killed = true; return; }
            if (m_Apply == null) m_Apply = m_Setup();
            m_Elapsed += dt;
            Goto(m_Duration <= 0 ? 1f : Mathf.Clamp01(m_Elapsed / m_Duration));
        }
        internal void Goto(float k)
        {
            m_Apply(k * (2f - k));
            if (k < 1f) return;
            m_Killed = true;
            try { m_OnComplete?.Invoke(); } catch (Exception e) { Debug.LogException(e); }
        }
    }

    public class Tweener : Tween { internal Tweener() { } }

    public static class DOTween
    {
        static readonly List<Tween> s_Tweens = new List<Tween>();

        internal static Tweener Add(object target, float duration, Func<Action<float>> setup)
        {
            Engine.s_TweenUpdate -= Update;
            Engine.s_TweenUpdate += Update;
            var t = new Tweener { m_Target = target, m_Duration = duration, m_Setup = setup };
            s_Tweens.Add(t);
            return t;
        }
        static void Update()
        {
            foreach (var t in s_Tweens.ToArray()) t.Advance(Time.deltaTime);
            s_Tweens.RemoveAll(t => t.m_Killed);
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Add(null, duration, () => { float from = getter(); return k => setter(Mathf.LerpUnclamped(from, endValue, k)); });
        }
        public static int KillAll(bool complete = false)
        {
            var all = s_Tweens.ToArray();
            foreach (var t in all) t.Kill(complete);
            s_Tweens.RemoveAll(t => t.m_Killed);
            return all.Length;
        }
    }

    public static class TweenExtensions
    {
        // Kill(true) first sets the end value and calls OnComplete. A null or killed tween is ignored, as DOTween does.
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || t.m_Killed) return;
            if (!complete) { t.m_Killed = true; return; }
            if (t.m_Apply == null) t.m_Apply = t.m_Setup();
            t.Goto(1f);
        }
        // Back to the start values, paused.
        public static void Rewind(this Tween t, bool includeDelay = true)
        {
            if (t == null || t.m_Killed) return;
            // includeDelay is ignored, since no tween here has a delay, and nothing in this stub
            // ever clears m_Paused, so a rewound tween stays still until it is killed.
            t.m_Apply?.Invoke(0f);
            t.m_Elapsed = 0;
            t.m_Paused = true;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.m_OnComplete = action; return t; }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// The snapping argument is ignored here, as it is in DOLocalMoveY and DOShakePosition; in
        /// DOTween, snapping set to true rounds the tweened values to whole numbers.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.Add(target, duration, () => { var from = target.position; return k => target.position = Vector3.LerpUnclamped(from, endValue, k); });
        }
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.Add(target, duration, () =>
            {
                float from = target.localPosition.y;
                return k => { var p = target.localPosition; p.y = Mathf.LerpUnclamped(from, endValue, k); target.localPosition = p; };
            });
        }
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Add(target, duration, () => { var from = target.localScale; return k => target.localScale = Vector3.LerpUnclamped(from, endValue, k); });
        }
        // Fast turns each Euler angle the short way; the Add modes turn by endValue about the local or world axes.
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return DOTween.Add(target, duration, () =>
            {
                var from = target.rotation;
                if (mode == RotateMode.LocalAxisAdd) return k => target.rotation = from * Quaternion.Euler(endValue * k);
                if (mode == RotateMode.WorldAxisAdd) return k => target.rotation = Quaternion.Euler(endValue * k) * from;
                Vector3 a = from.eulerAngles, b = endValue;
                if (mode == RotateMode.Fast) b = a + new Vector3(Mathf.DeltaAngle(a.x, b.x), Mathf.DeltaAngle(a.y, b.y), Mathf.DeltaAngle(a.z, b.z));
                return k => target.rotation = Quaternion.Euler(Vector3.LerpUnclamped(a, b, k));
            });
        }
        // Random offsets within strength around the start, fading out, ending at the start.
        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            return DOTween.Add(target, duration, () =>
            {
                var from = target.localPosition;
                // Vibrato and randomness are ignored and a new random offset is drawn every frame,
                // whereas DOTween uses them to set how much the shake vibrates and how random its
                // direction is.
                return k => target.localPosition = k >= 1f ? from : from + Vector3.Scale(strength, new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f))) * (fadeOut ? 1f - k : 1f);
            });
        }
        public static Tweener DOFieldOfView(this Camera target, float endValue, float duration)
        {
            return DOTween.Add(target, duration, () => { float from = target.fieldOfView; return k => target.fieldOfView = Mathf.LerpUnclamped(from, endValue, k); });
        }
        public static Tweener DOColor(this Material target, Color endValue, float duration)
        {
            return DOTween.Add(target, duration, () => { var from = target.color; return k => target.color = Color.LerpUnclamped(from, endValue, k); });
        }
        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            return DOTween.Add(target, duration, () =>
            {
                float from = target.color.a;
                return k => { var c = target.color; c.a = Mathf.LerpUnclamped(from, endValue, k); target.color = c; };
            });
        }
    }
}
