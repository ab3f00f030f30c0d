// Stand-in for Unity's player loop: the scene's objects, Awake/OnEnable/Start/Update/OnDisable, Invoke, Destroy,
// scene loading and messages, driven frame by frame by the host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Where Debug.Log, print and the stand-ins' reports are written.</summary>
        public static TextWriter Output = Console.Out;
        /// <summary>Builds the named scene's objects; set by the host.</summary>
        public static Action<string> SceneLoader;
        public static string SceneName { get; private set; } = "";

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Collider2D> colliders = new List<Collider2D>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static string pendingScene;
        static bool loading, dirty;

        class Invocation { public MonoBehaviour Target; public string Method; public float Due, Rate; public bool Cancelled; }

        public static IEnumerable<GameObject> Objects => objects.Where(o => !o.destroyed).ToArray();

        internal static void Register(GameObject go) => objects.Add(go);
        internal static void RegisterComponent(Component c)
        {
            if (c is MonoBehaviour mb) behaviours.Add(mb);
            if (c is Collider2D col) colliders.Add(col);
        }

        /// <summary>Makes a built hierarchy an asset (a prefab): never awake, never updated, never found by physics.</summary>
        public static GameObject MakeAsset(GameObject root)
        {
            foreach (var go in Tree(root))
            {
                go.isAsset = true;
                objects.Remove(go);
                foreach (var c in go.components) { if (c is MonoBehaviour mb) behaviours.Remove(mb); if (c is Collider2D col) colliders.Remove(col); }
            }
            return root;
        }

        internal static IEnumerable<GameObject> Tree(GameObject root)
        {
            yield return root;
            foreach (var child in root.transform.children.ToArray())
                foreach (var go in Tree(child.gameObject)) yield return go;
        }

        // ---- lifecycle ----
        internal static void Sync(MonoBehaviour mb)
        {
            if (loading || mb.destroyed || mb.gameObject.isAsset) return;
            if (mb.gameObject.activeInHierarchy && !mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
            bool want = mb.awoken && !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;
            if (want == mb.enabledState) return;
            mb.enabledState = want;
            Call(mb, want ? "OnEnable" : "OnDisable");
        }
        internal static void RefreshActive(GameObject root)
        {
            foreach (var go in Tree(root).ToArray())
                foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray()) Sync(mb);
        }

        static void RunStarts()
        {
            bool any = true;
            while (any)
            {
                any = false;
                foreach (var mb in behaviours.ToArray())
                    if (!mb.started && mb.enabledState && !mb.destroyed) { mb.started = true; any = true; Call(mb, "Start"); }
            }
        }

        /// <summary>Runs one frame: Starts due, trigger contacts, Update, invokes due, destroys, a pending scene load.</summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            RunStarts();
            Physics2D.StepContacts();
            // Each frame calls only Start and Update. Unlike Unity's player loop, this stub never
            // calls FixedUpdate, LateUpdate or OnGUI.
            foreach (var mb in behaviours.ToArray())
            {
                if (mb.destroyed || !mb.enabledState) continue;
                if (!mb.started) { mb.started = true; Call(mb, "Start"); }
                if (mb.enabledState && !mb.destroyed) Call(mb, "Update");
            }
            foreach (var inv in invokes.ToArray())
            {
                if (inv.Cancelled || inv.Due > Time.time) continue;
                if (inv.Target.destroyed) { inv.Cancelled = true; continue; }
                if (inv.Rate < 0) inv.Cancelled = true; else inv.Due += Math.Max(inv.Rate, 0.0001f);
                Call(inv.Target, inv.Method);
            }
            invokes.RemoveAll(i => i.Cancelled);
            ProcessDestroys();
            if (pendingScene != null) { var name = pendingScene; pendingScene = null; LoadScene(name); }
        }

        /// <summary>Destroys every object not kept by DontDestroyOnLoad, builds the named scene and wakes it.</summary>
        public static void LoadScene(string name)
        {
            foreach (var go in objects.ToArray()) if (go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
            Compact();
            loading = true;
            try { SceneLoader?.Invoke(name); } finally { loading = false; }
            SceneName = name;
            foreach (var go in objects.ToArray())
                foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray()) Sync(mb);
        }
        internal static void RequestScene(string name) => pendingScene = name;

        /// <summary>Ends the process's game: every object is destroyed and time starts again at 0 (a fresh start).</summary>
        public static void Reset()
        {
            // Clears everything without sending OnDisable or OnDestroy. Unity sends these to its
            // live scripts when it quits.
            foreach (var go in objects.ToArray()) { go.destroyed = true; foreach (var c in go.components) c.destroyed = true; }
            objects.Clear(); behaviours.Clear(); colliders.Clear(); pendingDestroy.Clear(); invokes.Clear();
            pendingScene = null; SceneName = ""; Time.time = 0; Time.deltaTime = 0;
            Physics2D.contacts.Clear();
            PlayerPrefs.Unload();
        }

        // ---- destroy ----
        internal static void ScheduleDestroy(Object obj) { if (!pendingDestroy.Contains(obj)) pendingDestroy.Add(obj); }
        static void ProcessDestroys()
        {
            while (pendingDestroy.Count > 0)
            {
                var batch = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (var obj in batch)
                {
                    if (obj is GameObject go) DestroyNow(go);
                    else if (obj is Component c && !c.destroyed)
                    {
                        if (c is MonoBehaviour mb && mb.enabledState) { mb.enabledState = false; Call(mb, "OnDisable"); }
                        // OnDestroy is never sent, either here or in DestroyNow. Unity calls
                        // OnDestroy on each script it destroys.
                        c.destroyed = true; c.gameObject.components.Remove(c); dirty = true;
                    }
                }
            }
            Compact();
        }
        static void DestroyNow(GameObject root)
        {
            if (root.destroyed) return;
            var tree = Tree(root).ToArray();
            foreach (var go in tree)
                foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray())
                    if (mb.enabledState && !mb.destroyed) { mb.enabledState = false; Call(mb, "OnDisable"); }
            root.transform.parent?.children.Remove(root.transform);
            foreach (var go in tree) { go.destroyed = true; foreach (var c in go.components) c.destroyed = true; }
            dirty = true;
        }
        static void Compact()
        {
            if (!dirty) return;
            dirty = false;
            objects.RemoveAll(o => o.destroyed);
            behaviours.RemoveAll(o => o.destroyed);
            colliders.RemoveAll(o => o.destroyed);
            invokes.RemoveAll(i => i.Target.destroyed);
        }

        // ---- invoke and messages ----
        internal static void AddInvoke(MonoBehaviour mb, string method, float time, float rate) =>
            invokes.Add(new Invocation { Target = mb, Method = method, Due = Time.time + time, Rate = rate });
        internal static void CancelInvoke(MonoBehaviour mb, string method)
        {
            foreach (var inv in invokes) if (inv.Target == (object)mb && (method == null || inv.Method == method)) inv.Cancelled = true;
        }
        internal static void SendMessage(GameObject go, string method, params object[] args)
        {
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray()) if (!mb.destroyed) Call(mb, method, args);
        }
        /// <summary>Sends a message to every active script of the scene (OnApplicationPause, OnApplicationQuit).</summary>
        public static void Broadcast(string method, params object[] args)
        {
            foreach (var mb in behaviours.ToArray()) if (mb.enabledState && !mb.destroyed) Call(mb, method, args);
        }

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static MethodInfo Find(Type type, string name, int argc)
        {
            if (methods.TryGetValue((type, name, argc), out var m)) return m;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argc);
            return methods[(type, name, argc)] = m;
        }
        internal static void Call(MonoBehaviour mb, string name, params object[] args)
        {
            var m = Find(mb.GetType(), name, args.Length);
            if (m == null) return;
            try { m.Invoke(mb, args); }
            catch (TargetInvocationException e) { LogException(e.InnerException, mb.GetType().Name + "." + name); }
        }
        internal static void LogException(Exception e, string where)
        {
            var frame = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
            Output.WriteLine("Exception in " + where + ": " + e.GetType().Name + ": " + e.Message + (frame != null ? " " + frame : ""));
        }
    }
}
