// Stand-in for the game engine's player loop (not the engine): the scene and prefab registries
// the host fills, Awake/Start/Update, Invoke and coroutines on game time, deferred Destroy,
// Instantiate, box trigger messages and a main-thread task scheduler for database continuations.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Game time that one frame advances.</summary>
        public const int FrameMilliseconds = 100;

        public static readonly object Sync = new object();
        static readonly List<GameObject> live = new List<GameObject>();
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static readonly List<Action> posted = new List<Action>();
        static readonly List<Timed> invokes = new List<Timed>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> doomed = new List<Object>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly MainThreadScheduler scheduler = new MainThreadScheduler();
        static bool loading;
        static bool buildingPrefab;
        static string pendingScene;

        public static string ActiveScene { get; private set; } = "";
        public static long TimeMilliseconds { get; private set; }

        sealed class Timed
        {
            public MonoBehaviour Owner;
            public string Method;
            public long Due;
        }

        /// <summary>Drops every object, prefab, scene, timer and input state.</summary>
        public static void Reset()
        {
            lock (Sync)
            {
                foreach (var g in live) g.destroyed = true;
                live.Clear();
                prefabs.Clear();
                scenes.Clear();
                posted.Clear();
                invokes.Clear();
                coroutines.Clear();
                doomed.Clear();
                touching.Clear();
            }
            pendingScene = null;
            ActiveScene = "";
            TimeMilliseconds = 0;
            Input.Clear();
            Android.Permission.Granted.Clear();
            Android.Permission.Requested.Clear();
            Application.Clear();
            Application.ResetSettings();
        }

        /// <summary>Registers a scene; the order of first registration is its build index.</summary>
        public static void AddScene(string name, Action build)
        {
            int index = BuildIndex(name);
            if (index < 0) scenes.Add(new KeyValuePair<string, Action>(name, build));
            else scenes[index] = new KeyValuePair<string, Action>(name, build);
        }

        /// <summary>Builds a prefab: a template outside every scene, returned by Resources.Load.</summary>
        public static GameObject AddPrefab(string path, Func<GameObject> build)
        {
            buildingPrefab = true;
            try { return prefabs[path] = build(); }
            finally { buildingPrefab = false; }
        }

        internal static GameObject Prefab(string path)
        {
            prefabs.TryGetValue(path, out var p);
            return p;
        }

        internal static void RequestScene(string name) { pendingScene = name; }

        internal static void RequestScene(int buildIndex) { pendingScene = scenes[buildIndex].Key; }

        internal static int BuildIndex(string name) { return scenes.FindIndex(s => s.Key == name); }

        /// <summary>Queues an action (a tap, a drag step) to run in the next frame, before Update, as the engine's input events do.</summary>
        public static void Post(Action action) { lock (Sync) posted.Add(action); }

        /// <summary>Runs frames until the given game time has passed.</summary>
        public static void Run(double seconds)
        {
            long end = TimeMilliseconds + (long)Math.Round(seconds * 1000);
            do { Frame(); } while (TimeMilliseconds < end);
        }

        public static void Frame()
        {
            var body = new Task(FrameBody);
            body.RunSynchronously(scheduler);
            scheduler.Drain();
            FlushDestroyed();
            TimeMilliseconds += FrameMilliseconds;
            Input.Clear();
            Time.frameCount++;
        }

        static void FrameBody()
        {
            if (pendingScene != null) LoadNow();
            foreach (var b in Behaviours())
            {
                if (!b.started && b.enabled && Alive(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            List<Action> now;
            lock (Sync) { now = posted.ToList(); posted.Clear(); }
            foreach (var a in now) Guard(a);
            foreach (var b in Behaviours())
            {
                if (b.started && b.enabled && Alive(b)) Call(b, "Update");
            }
            StepCoroutines();
            RunInvokes();
            Triggers();
        }

        static bool Alive(Component c) { return !c.destroyed && c.gameObject.activeInHierarchy; }

        static List<Behaviour> Behaviours()
        {
            lock (Sync)
            {
                return live.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Behaviour>().ToList();
            }
        }

        static void LoadNow()
        {
            string name = pendingScene;
            pendingScene = null;
            lock (Sync)
            {
                foreach (var g in live.Where(g => !g.keptOnLoad).ToList()) Forget(g);
            }
            var build = scenes.First(s => s.Key == name).Value;
            ActiveScene = name;
            loading = true;
            try { build(); }
            finally { loading = false; }
            foreach (var root in Roots()) AwakeTree(root);
        }

        /// <summary>The scene's root objects, kept ones included, in the order they were made.</summary>
        public static List<GameObject> Roots()
        {
            lock (Sync) return live.Where(g => g.transform.parent == null).ToList();
        }

        internal static void Register(GameObject g)
        {
            if (buildingPrefab) { g.isPrefab = true; return; }
            lock (Sync) live.Add(g);
        }

        internal static void Added(Component c)
        {
            if (!loading && !c.gameObject.isPrefab && c.gameObject.activeInHierarchy) AwakeOne(c);
        }

        internal static void Activated(GameObject g)
        {
            if (!loading && !g.isPrefab && g.activeInHierarchy) AwakeTree(g);
        }

        static void AwakeTree(GameObject g)
        {
            if (!g.activeInHierarchy) return;
            foreach (var c in g.components.ToList()) AwakeOne(c);
            foreach (var child in g.transform.children.ToList()) AwakeTree(child.gameObject);
        }

        static void AwakeOne(Component c)
        {
            if (c is Behaviour b && !b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
        }

        internal static GameObject Find(Func<GameObject, bool> match)
        {
            lock (Sync) return live.FirstOrDefault(g => g.activeInHierarchy && match(g));
        }

        internal static List<GameObject> FindAll(Func<GameObject, bool> match)
        {
            lock (Sync) return live.Where(g => g.activeInHierarchy && match(g)).ToList();
        }

        internal static void KeepOnLoad(Object target)
        {
            var g = target as GameObject ?? (target as Component)?.gameObject;
            if (g != null) g.keptOnLoad = true;
        }

        internal static void Destroy(Object obj)
        {
            if (obj != null) lock (Sync) doomed.Add(obj);
        }

        static void FlushDestroyed()
        {
            List<Object> now;
            lock (Sync) { now = doomed.ToList(); doomed.Clear(); }
            foreach (var o in now)
            {
                if (o is GameObject g)
                {
                    lock (Sync) g.transform.parentTransform?.children.Remove(g.transform);
                    Forget(g);
                }
                else if (o is Component c)
                {
                    lock (Sync) c.gameObject.components.Remove(c);
                    c.destroyed = true;
                }
            }
        }

        /// <summary>
        /// Scripts on removed objects get no OnDestroy here, while Unity calls it on each of them.
        /// </summary>
        static void Forget(GameObject g)
        {
            lock (Sync)
            {
                g.destroyed = true;
                live.Remove(g);
                foreach (var c in g.components) c.destroyed = true;
                invokes.RemoveAll(t => t.Owner.gameObject == g);
                coroutines.RemoveAll(r => r.owner.gameObject == g);
                foreach (var child in g.transform.children.ToList()) Forget(child.gameObject);
            }
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            var source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = CloneTree(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map.ToList())
            {
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            }
            if (!loading && !buildingPrefab) AwakeTree(copy);
            return original is GameObject ? (T)(Object)copy : (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(source.name) { tag = source.tag, active = source.active };
            map[source] = g;
            var st = (RectTransform)source.transform;
            var t = (RectTransform)g.transform;
            t.localPosition = st.localPosition;
            t.localScale = st.localScale;
            t.localEulerAngles = st.localEulerAngles;
            t.sizeDelta = st.sizeDelta;
            map[st] = t;
            if (parent != null) { t.parentTransform = parent; parent.children.Add(t); }
            foreach (var c in source.components.Skip(1))
            {
                var n = (Component)Activator.CreateInstance(c.GetType());
                n.owner = g;
                g.components.Add(n);
                map[c] = n;
            }
            foreach (var child in source.transform.children) CloneTree(child.gameObject, t, map);
            return g;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour fb) ((Behaviour)to).enabled = fb.enabled;
            bool engineType = from.GetType().Assembly == typeof(Engine).Assembly;
            for (var type = from.GetType(); type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
            {
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || !(engineType || f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out var n) ? n : o;
            if (value is Object[] array)
            {
                var copy = (Object[])Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy[i] = (Object)Remap(array[i], map);
                return copy;
            }
            if (value is Events.UnityEvent e) return e.Rebound(target => Remap(target, map));
            // Other values pass through unchanged, so a List or other reference field is shared by
            // the original and the clone, whereas Unity's Instantiate gives the clone its own copy
            // of serialized lists.
            return value;
        }

        internal static void Invoke(MonoBehaviour owner, string method, float seconds)
        {
            lock (Sync) invokes.Add(new Timed { Owner = owner, Method = method, Due = TimeMilliseconds + (long)Math.Round(seconds * 1000) });
        }

        internal static void CancelInvoke(MonoBehaviour owner)
        {
            lock (Sync) invokes.RemoveAll(t => t.Owner == owner);
        }

        static void RunInvokes()
        {
            List<Timed> due;
            lock (Sync)
            {
                due = invokes.Where(t => t.Due <= TimeMilliseconds).ToList();
                invokes.RemoveAll(due.Contains);
            }
            foreach (var t in due)
            {
                if (!t.Owner.destroyed) Call(t.Owner, t.Method);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            if (Step(c)) lock (Sync) coroutines.Add(c);
            return c;
        }

        static void StepCoroutines()
        {
            List<Coroutine> now;
            lock (Sync) now = coroutines.ToList();
            foreach (var c in now)
            {
                // Only an unfinished WWW holds a routine back; any other yielded value resumes it
                // on the next frame, so a WaitForSeconds does not wait here as it does in Unity.
                bool keep = Alive(c.owner) && (c.routine.Current is WWW w && !w.isDone || Step(c));
                if (!keep) lock (Sync) coroutines.Remove(c);
            }
        }

        static bool Step(Coroutine c)
        {
            try { return c.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); return false; }
        }

        static void Triggers()
        {
            List<Collider2D> all;
            lock (Sync)
            {
                all = live.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider2D>().Where(c => c.enabled).ToList();
            }
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    // Any overlapping pair where one collider is a trigger counts here; Unity also
                    // needs a Rigidbody2D on one of the two before it sends trigger messages.
                    if ((all[i].isTrigger || all[j].isTrigger) && all[i].Overlaps(all[j])) now.Add((all[i], all[j]));
                }
            }
            // Only OnTriggerStay2D and OnTriggerExit2D are sent; unlike Unity, a pair that starts
            // to overlap gets no OnTriggerEnter2D.
            foreach (var (a, b) in now)
            {
                Send(a.gameObject, "OnTriggerStay2D", b);
                Send(b.gameObject, "OnTriggerStay2D", a);
            }
            foreach (var (a, b) in touching.Where(p => !now.Contains(p)))
            {
                if (!a.destroyed && !b.destroyed)
                {
                    Send(a.gameObject, "OnTriggerExit2D", b);
                    Send(b.gameObject, "OnTriggerExit2D", a);
                }
            }
            touching = now;
        }

        /// <summary>Calls the named message on every enabled script of the object that has it.</summary>
        static bool Send(GameObject target, string message, params object[] args)
        {
            bool any = false;
            foreach (var b in target.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList())
            {
                var m = Method(b.GetType(), message);
                if (m != null && m.GetParameters().Length == args.Length)
                {
                    any = true;
                    Guard(() => m.Invoke(b, args));
                }
            }
            return any;
        }

        static void Call(Behaviour b, string method)
        {
            var m = Method(b.GetType(), method);
            if (m != null) Guard(() => m.Invoke(b, null));
        }

        static MethodInfo Method(Type type, string name)
        {
            for (; type != null && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name);
                if (m != null) return m;
            }
            return null;
        }

        static void Guard(Action a)
        {
            try { a(); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            catch (Exception e) { Debug.LogException(e); }
        }

        /// <summary>Taps an object as a user does: its button's click and its OnMouseDown.</summary>
        public static void Tap(GameObject target)
        {
            var button = target.GetComponent<Button>();
            if (button != null && button.enabled && button.interactable) button.onClick.Invoke();
            // OnMouseDown is sent whether or not the object has a collider, which Unity needs
            // before it sends that message.
            Send(target, "OnMouseDown");
        }

        sealed class MainThreadScheduler : TaskScheduler
        {
            readonly ConcurrentQueue<Task> queue = new ConcurrentQueue<Task>();

            protected override void QueueTask(Task task) { queue.Enqueue(task); }

            protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued) { return TryExecuteTask(task); }

            protected override IEnumerable<Task> GetScheduledTasks() { return queue.ToArray(); }

            public void Drain()
            {
                while (queue.TryDequeue(out var task))
                {
                    TryExecuteTask(task);
                    if (task.IsFaulted) Debug.LogException(task.Exception.InnerException);
                }
            }
        }

        /// <summary>The scheduler of the engine's main thread, inside the frame loop.</summary>
        public static TaskScheduler MainThread { get { return scheduler; } }
    }
}
