// Stand-in for iTween: each tween is an iTween component on its GameObject, advanced by its Update. Arguments come in a
// Hashtable (keys in any case): position/rotation/scale/color targets (or x, y, z, a), time or speed, delay, easetype,
// looptype, islocal, path/movetopath/orienttopath, looktarget, and onstart/onupdate/oncomplete sent by method name to
// their ...target (the tweened object by default) with their ...params. DrawLine/DrawPath draw nothing (nothing is drawn).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour
{
    public enum EaseType { easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic, easeInQuart, easeOutQuart, easeInOutQuart, easeInQuint, easeOutQuint, easeInOutQuint, easeInSine, easeOutSine, easeInOutSine, easeInExpo, easeOutExpo, easeInOutExpo, easeInCirc, easeOutCirc, easeInOutCirc, linear, spring, easeInBounce, easeOutBounce, easeInOutBounce, easeInBack, easeOutBack, easeInOutBack, easeInElastic, easeOutElastic, easeInOutElastic, punch }
    public enum LoopType { none, loop, pingPong }

    static readonly List<iTween> s_Tweens = new List<iTween>();
    string m_Kind;
    Hashtable m_Args;
    float m_Time, m_Delay, m_Clock;
    EaseType m_Ease;
    LoopType m_Loop;
    bool m_Reverse;
    Action<float> m_Apply;

    public static Hashtable Hash(params object[] args)
    {
        var h = new Hashtable();
        // An odd last argument is dropped here, unlike iTween, whose Hash logs an error and
        // returns null when the argument count is odd.
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
    public static void RotateTo(GameObject target, Vector3 rotation, float time) { RotateTo(target, Hash("rotation", rotation, "time", time)); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
    public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
    public static void ColorTo(GameObject target, Hashtable args) { Launch(target, "color", args); }
    public static void ShakePosition(GameObject target, Vector3 amount, float time) { ShakePosition(target, Hash("amount", amount, "time", time)); }
    public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, "shakeposition", args); }
    public static void ShakeRotation(GameObject target, Vector3 amount, float time) { Launch(target, "shakerotation", Hash("amount", amount, "time", time)); }
    public static void DrawLine(Transform[] line, Color color) { }
    public static void DrawPath(Transform[] path, Color color) { }

    public static int Count() { s_Tweens.RemoveAll(t => !t); return s_Tweens.Count; }
    public static int Count(GameObject target) { return target.GetComponents<iTween>().Count(t => t.enabled); }
    public static void Stop() { foreach (var t in s_Tweens.ToArray()) t.Dispose(); }

    static float F(object v) { return Convert.ToSingle(v); }
    static T Parse<T>(object v, T fallback) where T : struct { return v is T e ? e : v is string s && Enum.TryParse(s, true, out T p) ? p : fallback; }

    // A new tween replaces a running one of the same kind on the object, unless its arguments are the same (then it is dropped).
    static void Launch(GameObject target, string kind, Hashtable args)
    {
        var a = new Hashtable();
        foreach (DictionaryEntry e in args) a[e.Key.ToString().ToLowerInvariant()] = e.Value;
        foreach (var old in target.GetComponents<iTween>().Where(t => t.enabled && t.m_Kind == kind))
        {
            if (old.m_Args.Count == a.Count && a.Keys.Cast<object>().All(k => old.m_Args.ContainsKey(k) && Equals(old.m_Args[k], a[k]))) return;
            old.Dispose();
        }
        var tw = target.AddComponent<iTween>();
        tw.m_Kind = kind;
        tw.m_Args = a;
        tw.m_Time = a.ContainsKey("time") ? F(a["time"]) : 1f;
        tw.m_Delay = a.ContainsKey("delay") ? F(a["delay"]) : 0f;
        tw.m_Ease = Parse(a["easetype"], EaseType.easeOutExpo);
        tw.m_Loop = Parse(a["looptype"], LoopType.none);
        s_Tweens.Add(tw);
    }

    void Dispose() { enabled = false; s_Tweens.Remove(this); Destroy(this); }

    void Update()
    {
        m_Clock += Time.deltaTime;
        if (m_Clock < m_Delay) return;
        if (m_Apply == null) { m_Apply = Setup(); Callback("onstart"); }
        float p = m_Time <= 0 ? 1f : Mathf.Clamp01((m_Clock - m_Delay) / m_Time);
        float k = m_Reverse ? 1f - p : p;
        m_Apply(m_Kind.StartsWith("shake") ? k : Ease(m_Ease, k));
        Callback("onupdate");
        if (p < 1f) return;
        if (m_Loop == LoopType.none) Dispose();
        else { m_Clock = m_Delay; if (m_Loop == LoopType.pingPong) m_Reverse = !m_Reverse; }
        Callback("oncomplete");
    }

    void Callback(string key)
    {
        if (!(m_Args[key] is string method)) return;
        var target = m_Args[key + "target"] as GameObject ?? gameObject;
        if (target) target.SendMessage(method, m_Args[key + "params"], SendMessageOptions.DontRequireReceiver);
    }

    Vector3 Target(string key, Vector3 current, Func<Transform, Vector3> ofTransform)
    {
        var v = m_Args[key] is Transform t ? ofTransform(t) : m_Args[key] is Vector3 w ? w : current;
        if (m_Args.ContainsKey("x")) v.x = F(m_Args["x"]);
        if (m_Args.ContainsKey("y")) v.y = F(m_Args["y"]);
        if (m_Args.ContainsKey("z")) v.z = F(m_Args["z"]);
        return v;
    }

    // Takes the start values when the tween starts (after its delay) and gives the setter for an eased fraction.
    Action<float> Setup()
    {
        var tr = transform;
        bool local = m_Args["islocal"] is bool b && b;
        switch (m_Kind)
        {
            case "move":
            {
                var from = local ? tr.localPosition : tr.position;
                var points = m_Args["path"] is Transform[] ts ? ts.Select(t => t.position).ToList() : m_Args["path"] is Vector3[] vs ? vs.ToList() : null;
                Func<float, Vector3> at;
                float length;
                if (points != null)
                {
                    if (!(m_Args["movetopath"] is bool mp) || mp) points.Insert(0, from);
                    at = p => CatmullRom(points, p);
                    length = 0;
                    for (int i = 1; i <= 100; i++) length += Vector3.Distance(at((i - 1) / 100f), at(i / 100f));
                }
                else
                {
                    var to = Target("position", from, t => local ? t.localPosition : t.position);
                    at = p => Vector3.LerpUnclamped(from, to, p);
                    length = Vector3.Distance(from, to);
                }
                if (m_Args.ContainsKey("speed")) m_Time = length / F(m_Args["speed"]);
                bool orient = m_Args["orienttopath"] is bool o && o;
                return k =>
                {
                    if (local) tr.localPosition = at(k); else tr.position = at(k);
                    if (m_Args["looktarget"] is Transform lt) tr.LookAt(lt);
                    else if (m_Args["looktarget"] is Vector3 lv) tr.LookAt(lv);
                    else if (orient && points != null && k < 1f) tr.LookAt(at(Mathf.Min(1f, k + 0.05f)));
                };
            }
            case "rotate":
            {
                var from = local ? tr.localEulerAngles : tr.eulerAngles;
                var to = Target("rotation", from, t => local ? t.localEulerAngles : t.eulerAngles);
                // Each angle turns the short way unless it is more than a turn away.
                var d = to - from;
                for (int i = 0; i < 3; i++) d[i] += d[i] > 180f ? -360f : d[i] < -180f ? 360f : 0f;
                return k => { var q = Quaternion.Euler(from + d * k); if (local) tr.localRotation = q; else tr.rotation = q; };
            }
            case "scale":
            {
                var from = tr.localScale;
                var to = Target("scale", from, t => t.localScale);
                return k => tr.localScale = Vector3.LerpUnclamped(from, to, k);
            }
            case "color":
            {
                bool children = !(m_Args["includechildren"] is bool c) || c;
                var graphics = children ? GetComponentsInChildren<Graphic>(true) : GetComponents<Graphic>();
                var renderers = children ? GetComponentsInChildren<Renderer>(true) : GetComponents<Renderer>();
                var starts = graphics.Select(g => g.color).Concat(renderers.Select(r => r.material.color)).ToArray();
                Func<Color, Color> target = s =>
                {
                    var t = m_Args["color"] is Color col ? col : s;
                    if (m_Args.ContainsKey("r")) t.r = F(m_Args["r"]);
                    if (m_Args.ContainsKey("g")) t.g = F(m_Args["g"]);
                    if (m_Args.ContainsKey("b")) t.b = F(m_Args["b"]);
                    if (m_Args.ContainsKey("a")) t.a = F(m_Args["a"]);
                    return t;
                };
                return k =>
                {
                    for (int i = 0; i < graphics.Length; i++) graphics[i].color = Color.LerpUnclamped(starts[i], target(starts[i]), k);
                    for (int i = 0; i < renderers.Length; i++) { var s = starts[graphics.Length + i]; renderers[i].material.color = Color.LerpUnclamped(s, target(s), k); }
                };
            }
            default:
            {
                // Shakes: random offsets within the amount, dying away, back to the start at the end.
                bool rotation = m_Kind == "shakerotation";
                var from = rotation ? tr.localEulerAngles : local ? tr.localPosition : tr.position;
                var amount = Target("amount", Vector3.zero, t => t.position);
                return k =>
                {
                    var v = k >= 1f ? from : from + Vector3.Scale(amount, new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f))) * (1f - k);
                    if (rotation) tr.localEulerAngles = v; else if (local) tr.localPosition = v; else tr.position = v;
                };
            }
        }
    }

    // A Catmull-Rom curve through the points, the ends extended by their own direction.
    static Vector3 CatmullRom(List<Vector3> pts, float t)
    {
        int n = pts.Count - 1;
        if (n < 1) return pts[0];
        int i = Mathf.Min(Mathf.FloorToInt(t * n), n - 1);
        float u = t * n - i;
        Vector3 b = pts[i], c = pts[i + 1];
        Vector3 a = i > 0 ? pts[i - 1] : b + b - c, d = i + 2 <= n ? pts[i + 2] : c + c - b;
        return 0.5f * ((-a + 3f * b - 3f * c + d) * (u * u * u) + (2f * a - 5f * b + 4f * c - d) * (u * u) + (-a + c) * u + 2f * b);
    }

    // The eases the scripts use (easeOutExpo is the default); the others run linear.
    static float Ease(EaseType e, float t)
    {
        switch (e)
        {
            case EaseType.easeInQuad: return t * t;
            case EaseType.easeOutQuad: return t * (2f - t);
            case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
            case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
            case EaseType.easeInOutExpo: return t <= 0f ? 0f : t >= 1f ? 1f : t < 0.5f ? Mathf.Pow(2f, 20f * t - 10f) / 2f : (2f - Mathf.Pow(2f, 10f - 20f * t)) / 2f;
            default: return t;
        }
    }
}
