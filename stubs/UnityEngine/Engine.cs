// Stand-in for the Unity engine: the host side that Unity itself would be. It keeps the scene's
// objects, runs the frame loop that sends the MonoBehaviour messages, runs coroutines, Invoke,
// delayed Destroy and Instantiate, and loads scenes through builders that the start registers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Scene builders by name; Application.LoadLevel runs the named one after the scene is cleared.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        /// <summary>Told the name of each scene once its objects stand.</summary>
        public static event Action<string> SceneLoaded;
        /// <summary>Every message that Debug.LogError printed, exceptions in game code included.</summary>
        public static readonly List<string> Errors = new List<string>();
        public static bool QuitRequested;

        internal static readonly List<GameObject> Scene = new List<GameObject>();
        static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, float at, float repeat)> invokes = new List<(MonoBehaviour, string, float, float)>();
        static readonly List<(Object target, float at)> destroys = new List<(Object, float)>();
        static int deferAwake;
        static string pendingLevel;

        public static IEnumerable<GameObject> Objects => Scene.ToList();

        /// <summary>Takes a built object and its children out of the scene: a prefab, which Instantiate copies and nothing runs.</summary>
        public static GameObject Prefab(GameObject go)
        {
            foreach (var t in Tree(go)) { Scene.Remove(t); t.isPrefab = true; pendingAwake.RemoveAll(m => m.gameObject == t); }
            return go;
        }

        /// <summary>Clears every object, timers and input, and sets time back to zero (a fresh start of the program).</summary>
        public static void Reset()
        {
            foreach (var go in Scene.Where(g => g.transform.parent == null).ToList()) DestroyNow(go);
            Scene.Clear(); pendingAwake.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear(); Errors.Clear();
            pendingLevel = null; QuitRequested = false; Application.level = "";
            Time.Reset(); Input.Clear(); Physics.Reset(); PlayerPrefs.Reload();
        }

        /// <summary>Loads a scene at once: what is not kept on load goes, then the builder makes the new objects and they awake.</summary>
        public static void Load(string name)
        {
            if (!Scenes.TryGetValue(name, out var build)) { Debug.LogError($"Scene '{name}' couldn't be loaded: no builder is registered for it."); return; }
            foreach (var go in Scene.Where(g => g.transform.parent == null && !g.keepOnLoad).ToList()) DestroyNow(go);
            Application.level = name;
            deferAwake++;
            try { build(); } finally { deferAwake--; }
            FlushAwake();
            SceneLoaded?.Invoke(name);
        }

        internal static void RequestLoad(string name) => pendingLevel = name;

        /// <summary>Runs frames of 0.02 s real time each: Start, FixedUpdate and the simple physics, Update, coroutines, Invoke, Destroy and a requested scene load.</summary>
        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames && !QuitRequested; i++) Frame();
        }

        static void Frame()
        {
            Time.Advance();
            foreach (var mb in Behaviours().Where(m => m.awoken && !m.started && m.isActiveAndEnabled)) { mb.started = true; Call(mb, "Start", null); }
            float dt = Time.deltaTime;
            while (Time.fixedDeltaTime > 0 && Time.fixedTime + Time.fixedDeltaTime <= Time.time)
            {
                Time.fixedTime += Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                foreach (var mb in Behaviours().Where(m => m.started && m.isActiveAndEnabled)) Call(mb, "FixedUpdate", null);
                Physics.Step(Time.fixedDeltaTime);
            }
            Time.deltaTime = dt;
            foreach (var mb in Behaviours().Where(m => m.started && m.isActiveAndEnabled)) Call(mb, "Update", null);
            foreach (var co in coroutines.ToList())
                if (co.done || !co.owner || !co.owner.gameObject.activeInHierarchy) { co.done = true; coroutines.Remove(co); }
                else if ((co.inner == null || co.inner.done) && Time.time >= co.wakeAt && co.frame < Time.frameCount) Advance(co);
            foreach (var inv in invokes.ToList())
            {
                if (!inv.owner) { invokes.Remove(inv); continue; }
                if (Time.time < inv.at || !inv.owner.gameObject.activeInHierarchy) continue;
                int at = invokes.IndexOf(inv);
                if (inv.repeat > 0) invokes[at] = (inv.owner, inv.method, inv.at + inv.repeat, inv.repeat); else invokes.RemoveAt(at);
                Call(inv.owner, inv.method, null);
            }
            foreach (var d in destroys.ToList()) if (Time.time >= d.at) { destroys.Remove(d); DestroyNow(d.target); }
            Input.EndFrame();
            if (pendingLevel != null) { var name = pendingLevel; pendingLevel = null; Load(name); }
        }

        static List<MonoBehaviour> Behaviours() => Scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        internal static IEnumerable<GameObject> Tree(GameObject go) => new[] { go }.Concat(go.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));
        internal static GameObject RootOf(Object o) => (o as GameObject ?? ((Component)o).gameObject).transform.root.gameObject;

        internal static void Register(GameObject go) => Scene.Add(go);

        internal static void Added(Component c)
        {
            if (c is not MonoBehaviour mb) return;
            if (deferAwake > 0) pendingAwake.Add(mb);
            else if (mb.gameObject.activeInHierarchy && !mb.gameObject.isPrefab) { mb.awoken = true; Call(mb, "Awake", null); }
        }

        static void FlushAwake()
        {
            while (pendingAwake.Count > 0)
            {
                var mb = pendingAwake[0];
                pendingAwake.RemoveAt(0);
                if (mb && mb.gameObject.activeInHierarchy && !mb.awoken) { mb.awoken = true; Call(mb, "Awake", null); }
            }
        }

        internal static void AwakeTree(GameObject go)
        {
            if (go.isPrefab || deferAwake > 0) return;
            foreach (var t in Tree(go).Where(g => g.activeInHierarchy).ToList())
                foreach (var mb in t.components.OfType<MonoBehaviour>().Where(m => !m.awoken).ToList()) { mb.awoken = true; Call(mb, "Awake", null); }
        }

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            var source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>();
            deferAwake++;
            try
            {
                var copy = Clone(source, null, map);
                copy.name = source.name + "(Clone)";
                foreach (var pair in map.ToList()) if (pair.Key is Component c) ((Component)pair.Value).CopyFrom(c, v => Map(v, map));
                if (position.HasValue) copy.transform.position = position.Value;
                if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            }
            finally { deferAwake--; }
            if (deferAwake == 0) FlushAwake();
            return (Object)map[original];
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            copy.activeSelf_ = source.activeSelf_;
            map[source] = copy;
            map[source.transform] = copy.transform;
            if (parent != null) copy.transform.SetParent(parent, false);
            foreach (var c in source.components.Skip(1)) map[c] = copy.AddComponent(c.GetType());
            foreach (var child in source.transform.children) Clone(child.gameObject, copy.transform, map);
            return copy;
        }

        static object Map(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (map.TryGetValue(value, out var mapped)) return mapped;
            if (value is Array a)
            {
                var copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(Map(a.GetValue(i), map), i);
                return copy;
            }
            return value;
        }

        internal static void Destroy(Object o, float delay)
        {
            destroys.Add((o, Time.time + delay));
        }

        static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is GameObject go)
            {
                foreach (var t in Tree(go).Reverse().ToList())
                {
                    // Only OnDestroy runs here. Unity also calls OnDisable on each enabled
                    // behaviour before OnDestroy when an object is destroyed or its scene unloads,
                    // and this stub never calls OnDisable.
                    foreach (var c in t.components.OfType<MonoBehaviour>().ToList()) if (c.awoken) Call(c, "OnDestroy", null);
                    foreach (var c in t.components) c.destroyed = true;
                    t.destroyed = true;
                    Scene.Remove(t);
                }
                go.transform.SetParent(null, false);
            }
            else if (o is Component c)
            {
                if (c is MonoBehaviour mb && mb.awoken) Call(mb, "OnDestroy", null);
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
            return methods[(type, name)] = m;
        }

        /// <summary>Calls a message on one behaviour by name; false when it has no such method. An IEnumerator result runs as a coroutine.</summary>
        internal static bool Call(MonoBehaviour mb, string name, object value)
        {
            var m = Find(mb.GetType(), name);
            if (m == null) return false;
            if (Invoke(mb, name, value) is IEnumerator routine) StartCoroutine(mb, routine, name);
            return true;
        }

        internal static object Invoke(MonoBehaviour mb, string name, object value)
        {
            var m = Find(mb.GetType(), name);
            if (m == null) { Debug.LogError($"{mb.GetType().Name} has no method {name}"); return null; }
            try { return m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { value } : null); }
            catch (TargetInvocationException e) { Debug.LogError($"{Describe(e.InnerException)} (in {mb.GetType().Name}.{name} on {mb.gameObject.name})"); return null; }
        }

        static string Describe(Exception e) => $"{e.GetType().Name}: {e.Message} {e.StackTrace?.Split('\n')[0].Trim()}";

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            var co = new Coroutine { owner = owner, routine = routine, methodName = name };
            if (routine == null) { co.done = true; return co; }
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            co.inner = null; co.frame = Time.frameCount;
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Debug.LogError($"{Describe(e)} (in a coroutine of {co.owner.GetType().Name})"); more = false; }
            if (!more) { co.done = true; coroutines.Remove(co); return; }
            switch (co.routine.Current)
            {
                case WaitForSeconds w: co.wakeAt = Time.time + w.seconds; break;
                case Coroutine c: co.inner = c; break;
                case IEnumerator e: co.inner = StartCoroutine(co.owner, e, null); break;
                // Any other yielded value, null included, resumes the routine in the next frame
                // after Update. Unity gives yields such as WaitForFixedUpdate and
                // WaitForEndOfFrame their own points in the frame, which this stub does not.
                default: co.wakeAt = Time.time; break;
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var co in coroutines.Where(c => c.owner == owner && which(c)).ToList()) { co.done = true; coroutines.Remove(co); }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat) => invokes.Add((owner, method, Time.time + time, repeat));
        internal static void CancelInvoke(MonoBehaviour owner, string method) => invokes.RemoveAll(i => i.owner == owner && (method == null || i.method == method));
        internal static bool IsInvoking(MonoBehaviour owner, string method) => invokes.Any(i => i.owner == owner && i.method == method);
    }

    public static class Debug
    {
        /// <summary>Debug.Log lines are printed only when the environment variable UNITY_LOG is set.</summary>
        public static void Log(object message) { if (Environment.GetEnvironmentVariable("UNITY_LOG") != null) Console.WriteLine(message); }
        public static void LogError(object message) { Engine.Errors.Add(message?.ToString()); Console.Error.WriteLine("error: " + message); }
    }
}
