// Stand-in for the Unity player loop: object registry, lifecycle messages in Unity's order, coroutines, Invoke, destruction and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
        internal static readonly List<AsyncOperation> s_Operations = new List<AsyncOperation>();
        static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
        internal static readonly Dictionary<string, Action> s_SceneBuilders = new Dictionary<string, Action>();
        internal static string s_PendingScene;
        internal static string s_ActiveScene = string.Empty;
        internal static int s_NoLifecycle;
        internal static bool s_CreatingAsset;
        internal static event Action s_FixedStep;
        // Runs once a frame after Update (tween stand-ins); kept across Reset.
        internal static event Action s_TweenUpdate;
        static float s_FixedAccumulator;

        sealed class InvokeEntry { public MonoBehaviour owner; public string method; public float time, rate; }

        // The application quits: every object gets OnApplicationQuit, then is destroyed with its messages.
        internal static void Reset()
        {
            SendToAll("OnApplicationQuit", null);
            foreach (var root in s_Objects.Where(g => g.transform.parent == null).ToArray()) DestroyNow(root);
            s_Objects.Clear(); s_Behaviours.Clear(); s_Coroutines.Clear(); s_Invokes.Clear(); s_Destroys.Clear(); s_Operations.Clear();
            s_SceneBuilders.Clear(); s_PendingScene = null; s_ActiveScene = string.Empty; s_NoLifecycle = 0; s_FixedAccumulator = 0; s_FixedStep = null;
        }

        internal static IEnumerable<GameObject> SceneObjects() { return s_Objects.Where(g => !g.m_Destroyed).ToArray(); }

        internal static void Register(GameObject go)
        {
            if (s_CreatingAsset) { go.m_IsAsset = true; return; }
            go.m_Live = s_NoLifecycle == 0;
            go.m_WasActive = go.m_Live && go.activeInHierarchy;
            s_Objects.Add(go);
        }

        internal static T WithoutLifecycle<T>(Func<T> f)
        {
            s_NoLifecycle++;
            try { return f(); } finally { s_NoLifecycle--; }
        }

        internal static void GoLive(GameObject root)
        {
            if (root.m_IsAsset) return;
            SetLive(root);
            RefreshActivation(root);
        }
        static void SetLive(GameObject go) { go.m_Live = true; foreach (Transform c in go.transform) SetLive(c.gameObject); }

        internal static void ComponentAdded(Component c)
        {
            if (!(c is MonoBehaviour mb)) return;
            s_Behaviours.Add(mb);
            var go = c.gameObject;
            if (go.m_Live && go.activeInHierarchy) { Awaken(mb); }
        }

        static void Awaken(MonoBehaviour mb)
        {
            if (!mb.m_Awoken) { mb.m_Awoken = true; Call(mb, "Awake"); }
            if (mb.m_Enabled && !mb.m_OnEnableCalled && mb.IsAlive() && mb.gameObject.activeInHierarchy) { mb.m_OnEnableCalled = true; Call(mb, "OnEnable"); }
        }
        static void Disable(MonoBehaviour mb)
        {
            if (!mb.m_OnEnableCalled) return;
            mb.m_OnEnableCalled = false;
            Call(mb, "OnDisable");
        }

        // Sends Awake/OnEnable or OnDisable to every behaviour whose GameObject changed its activeInHierarchy.
        internal static void RefreshActivation(GameObject go)
        {
            if (go.m_IsAsset || !go.m_Live) return;
            bool now = go.activeInHierarchy;
            if (now != go.m_WasActive)
            {
                go.m_WasActive = now;
                foreach (var c in go.m_Components.OfType<MonoBehaviour>().ToArray())
                {
                    if (now) Awaken(c);
                    else { Disable(c); StopCoroutines(c, x => true); }
                }
            }
            foreach (Transform child in go.transform) RefreshActivation(child.gameObject);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!(b is MonoBehaviour mb) || !mb.IsAlive() || !mb.gameObject.m_Live || !mb.gameObject.activeInHierarchy) return;
            if (mb.m_Enabled) Awaken(mb); else Disable(mb);
        }

        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            string key = type.FullName + ":" + name + ":" + parameters;
            if (s_Methods.TryGetValue(key, out var m)) return m;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameters && !x.IsGenericMethod);
            s_Methods[key] = m;
            return m;
        }

        internal static bool Call(MonoBehaviour mb, string name, params object[] args)
        {
            var m = FindMethod(mb.GetType(), name, args.Length);
            if (m == null) return false;
            Invoke(mb, m, args);
            return true;
        }

        // Unity's SendMessage: a method with no parameter, or with one that takes the value.
        internal static bool CallByName(MonoBehaviour mb, string name, object value)
        {
            var m = FindMethod(mb.GetType(), name, 1);
            if (m != null && (value == null ? !m.GetParameters()[0].ParameterType.IsValueType : m.GetParameters()[0].ParameterType.IsInstanceOfType(value)))
            { Invoke(mb, m, new[] { value }); return true; }
            m = FindMethod(mb.GetType(), name, 0);
            if (m == null) return false;
            Invoke(mb, m, new object[0]);
            return true;
        }

        static void Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                var result = m.Invoke(mb, args);
                if (result is IEnumerator routine && mb.IsAlive() && mb.gameObject.activeInHierarchy) StartCoroutine(mb, routine, m.Name);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            s_Destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                var all = new List<GameObject>();
                Collect(go, all);
                foreach (var g in all)
                    foreach (var mb in g.m_Components.OfType<MonoBehaviour>().ToArray()) Disable(mb);
                foreach (var g in all)
                    foreach (var mb in g.m_Components.OfType<MonoBehaviour>().ToArray()) if (mb.m_Awoken) Call(mb, "OnDestroy");
                foreach (var g in all)
                {
                    foreach (var c in g.m_Components) Forget(c);
                    g.m_Destroyed = true;
                    s_Objects.Remove(g);
                }
                go.transform.SetParentInternal(null);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb) { Disable(mb); if (mb.m_Awoken) Call(mb, "OnDestroy"); }
                Forget(c);
                c.gameObject?.m_Components.Remove(c);
            }
            else obj.m_Destroyed = true;
        }
        static void Collect(GameObject go, List<GameObject> all) { all.Add(go); foreach (Transform c in go.transform) Collect(c.gameObject, all); }
        static void Forget(Component c)
        {
            c.m_Destroyed = true;
            if (c is MonoBehaviour mb) { s_Behaviours.Remove(mb); StopCoroutines(mb, x => true); CancelInvoke(mb, null); }
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            var c = new Coroutine { m_Owner = owner, m_Root = routine, m_MethodName = methodName };
            c.m_Stack.Push(routine);
            s_Coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var c in s_Coroutines.Where(c => c.m_Owner == (object)owner && which(c)).ToArray()) Finish(c);
        }
        static void Finish(Coroutine c) { c.m_Done = true; s_Coroutines.Remove(c); }

        static void Advance(Coroutine c)
        {
            while (!c.m_Done)
            {
                if (c.m_Stack.Count == 0) { Finish(c); return; }
                var top = c.m_Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Finish(c); return; }
                if (c.m_Done) return;
                if (!more) { c.m_Stack.Pop(); continue; }
                var cur = top.Current;
                if (cur is IEnumerator nested) { c.m_Stack.Push(nested); continue; }
                if (cur is Coroutine other && other.m_Done) continue;
                c.m_Wait = cur;
                c.m_YieldFrame = Time.frameCount;
                if (cur is WaitForSeconds w) c.m_Until = Time.time + w.m_Seconds;
                else if (cur is WaitForSecondsRealtime r) c.m_Until = Time.realtimeSinceStartup + r.waitTime;
                return;
            }
        }

        enum Phase { Update, Fixed, EndOfFrame }

        static bool Ready(Coroutine c, Phase phase)
        {
            var w = c.m_Wait;
            if (w is WaitForEndOfFrame) return phase == Phase.EndOfFrame;
            if (w is WaitForFixedUpdate) return phase == Phase.Fixed;
            if (phase != Phase.Update) return false;
            if (w is Coroutine other) return other.m_Done;
            if (w is AsyncOperation op) return op.isDone;
            if (w is CustomYieldInstruction cy) return !cy.keepWaiting;
            if (Time.frameCount <= c.m_YieldFrame) return false;
            if (w is WaitForSeconds) return Time.time >= c.m_Until;
            if (w is WaitForSecondsRealtime) return Time.realtimeSinceStartup >= c.m_Until;
            return true;
        }

        static void RunCoroutines(Phase phase)
        {
            foreach (var c in s_Coroutines.ToArray())
            {
                if (c.m_Done) continue;
                if (!c.m_Owner.IsAlive() || !c.m_Owner.gameObject.activeInHierarchy) { Finish(c); continue; }
                if (Ready(c, phase)) Advance(c);
            }
        }

        // ---- Invoke ----
        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            s_Invokes.Add(new InvokeEntry { owner = owner, method = method, time = Time.time + time, rate = rate });
        }
        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            s_Invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
        }
        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return s_Invokes.Any(i => i.owner == (object)owner && (method == null || i.method == method));
        }
        static void RunInvokes()
        {
            foreach (var i in s_Invokes.ToArray())
            {
                if (!i.owner.IsAlive()) { s_Invokes.Remove(i); continue; }
                if (Time.time < i.time || !s_Invokes.Contains(i)) continue;
                if (i.rate > 0) i.time += i.rate; else s_Invokes.Remove(i);
                if (i.owner.gameObject.activeInHierarchy) Call(i.owner, i.method);
            }
        }

        // ---- the frame ----
        static IEnumerable<MonoBehaviour> Running()
        {
            return s_Behaviours.Where(b => b.IsAlive() && b.m_Enabled && b.gameObject.m_Live && b.gameObject.activeInHierarchy).ToArray();
        }

        internal static void Frame(float dt)
        {
            WWW.SettlePending();
            Time.Advance(dt);
            foreach (var op in s_Operations.ToArray()) op.Tick();
            foreach (var b in Running())
                if (!b.m_Started && b.IsAlive()) { b.m_Started = true; Call(b, "Start"); }
            s_FixedAccumulator += Time.deltaTime;
            while (s_FixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0)
            {
                s_FixedAccumulator -= Time.fixedDeltaTime;
                foreach (var b in Running()) if (b.m_Started && b.IsAlive()) Call(b, "FixedUpdate");
                s_FixedStep?.Invoke();
                RunCoroutines(Phase.Fixed);
            }
            foreach (var b in Running()) if (b.m_Started && b.IsAlive() && b.m_Enabled) Call(b, "Update");
            s_TweenUpdate?.Invoke();
            RunCoroutines(Phase.Update);
            RunInvokes();
            foreach (var b in Running()) if (b.m_Started && b.IsAlive() && b.m_Enabled) Call(b, "LateUpdate");
            GUI.s_Labels.Clear();
            foreach (var b in Running()) if (b.m_Started && b.IsAlive()) Call(b, "OnGUI");
            RunCoroutines(Phase.EndOfFrame);
            foreach (var d in s_Destroys.ToArray())
                if (Time.time >= d.Value) { s_Destroys.Remove(d); DestroyNow(d.Key); }
            if (s_PendingScene != null) { var name = s_PendingScene; s_PendingScene = null; LoadScene(name); }
            Input.EndFrame();
        }

        // An application message such as OnApplicationFocus(bool), sent to every running behaviour.
        internal static void SendToAll(string method, object value)
        {
            foreach (var b in Running()) CallByName(b, method, value);
        }

        // An additive load keeps the scene's objects and the active scene.
        internal static void LoadScene(string name, bool additive = false)
        {
            if (!additive)
            {
                foreach (var root in s_Objects.Where(g => g.transform.parent == null && !g.m_DontDestroy).ToArray()) DestroyNow(root);
                s_ActiveScene = name;
            }
            var before = new HashSet<GameObject>(s_Objects);
            s_NoLifecycle++;
            try
            {
                if (s_SceneBuilders.TryGetValue(name, out var build)) build();
            }
            finally { s_NoLifecycle--; }
            foreach (var root in s_Objects.Where(g => !before.Contains(g) && g.transform.parent == null).ToArray()) GoLive(root);
            SceneManagement.SceneManager.RaiseLoaded(name, additive);
        }
    }
}
