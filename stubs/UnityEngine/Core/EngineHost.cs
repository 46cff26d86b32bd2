// Stand-in for the Unity player loop (engine host): the frame loop the host drives, message dispatch, Invoke, coroutines, scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        class InvokeEntry { public MonoBehaviour target; public string method; public float due, repeat; }

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<string> sceneOrder = new List<string>();
        static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static readonly Queue<Action> posted = new Queue<Action>();
        static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();

        /// <summary>
        /// Every frame advances the clock by this fixed step, however long it really took, whereas
        /// Unity's deltaTime follows elapsed real time.
        /// </summary>
        public static float FrameDelta = 1f / 30f;
        public static readonly List<string> Log = new List<string>();
        public static bool QuitRequested;

        public static void RegisterScene(string name, Action build)
        {
            if (!scenes.ContainsKey(name)) sceneOrder.Add(name);
            scenes[name] = build;
        }
        public static void RegisterResource(string path, Object asset)
        {
            resources[path] = asset;
            if (asset is GameObject go && go.inScene)
            {
                go.transform.parent = null;
                foreach (GameObject g in GameObject.Subtree(go)) { Objects.Remove(g); g.inScene = false; }
            }
        }
        internal static Object GetResource(string path) { resources.TryGetValue(path, out Object o); return o; }
        internal static int SceneIndex(string name) { return sceneOrder.IndexOf(name); }

        public static void Post(Action a) { lock (posted) posted.Enqueue(a); }

        // Background work (an HTTP exchange) that posts its result: a frame waits for it, so its answer lands in the next frame
        // however busy the machine is (a request left unanswered is let go after a while, as a device's time-out would).
        static int pending;
        public static void Background(Func<System.Threading.Tasks.Task> work)
        {
            System.Threading.Interlocked.Increment(ref pending);
            System.Threading.Tasks.Task.Run(async () => { try { await work(); } finally { System.Threading.Interlocked.Decrement(ref pending); } });
        }

        public static bool RunUntil(Func<bool> done, int maxFrames)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (done()) return true;
                RunFrames(1);
            }
            return done();
        }

        public static void RunFrames(int n) { for (int i = 0; i < n; i++) Frame(); }

        static void Frame()
        {
            // Blocks for up to 30 seconds on background work before the frame runs, whereas
            // Unity's loop does not wait on such work.
            System.Threading.SpinWait.SpinUntil(() => System.Threading.Volatile.Read(ref pending) == 0, 30000);
            Time.Advance(FrameDelta);
            while (true)
            {
                Action a;
                lock (posted) { if (posted.Count == 0) break; a = posted.Dequeue(); }
                try { a(); } catch (Exception e) { Debug.LogException(e); }
            }
            FinishLoads();
            foreach (MonoBehaviour mb in Live()) if (!mb.started && mb.isActiveAndEnabled) { mb.started = true; Call(mb, "Start"); }
            // Runs exactly once per frame here, before triggers, whereas Unity runs FixedUpdate
            // zero or more times per frame on its own fixed step.
            foreach (MonoBehaviour mb in Live()) if (mb.started) Call(mb, "FixedUpdate");
            Physics.SendTriggers(Objects.ToList());
            foreach (MonoBehaviour mb in Live()) if (mb.started) Call(mb, "Update");
            ResumeCoroutines(false);
            foreach (InvokeEntry e in invokes.ToArray())
            {
                if (!invokes.Contains(e) || e.due > Time.time) continue;
                if (!e.target) { invokes.Remove(e); continue; }
                if (e.repeat >= 0f) e.due += Math.Max(e.repeat, 0.0001f); else invokes.Remove(e);
                CallMethod(e.target, e.method, null, false);
            }
            foreach (MonoBehaviour mb in Live()) if (mb.started) Call(mb, "LateUpdate");
            ResumeCoroutines(true);
            foreach (var d in destroyQueue.ToArray())
                if (d.Value <= Time.time) { destroyQueue.Remove(d); if (d.Key) DestroyNow(d.Key); }
        }

        static List<MonoBehaviour> Live()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in Objects.ToArray())
                if (!go.destroyed && go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (c is MonoBehaviour mb && !mb.destroyed && mb.enabledValue) list.Add(mb);
            return list;
        }

        static MethodInfo[] Methods(Type type, string name)
        {
            lock (methodCache)
            {
                if (methodCache.TryGetValue((type, name), out MethodInfo[] found)) return found;
                var list = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                    list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition));
                return methodCache[(type, name)] = list.ToArray();
            }
        }

        static void Call(MonoBehaviour mb, string name)
        {
            if (!mb.destroyed) CallMethod(mb, name, null, false);
        }

        internal static object CallMethod(Component target, string name, object arg, bool returnRoutine)
        {
            MethodInfo[] ms = Methods(target.GetType(), name);
            if (ms.Length == 0) return null;
            MethodInfo m = ms.FirstOrDefault(x => x.GetParameters().Length == (arg != null ? 1 : 0)) ?? ms[0];
            ParameterInfo[] ps = m.GetParameters();
            // A method that takes one parameter but gets no argument receives the type's default
            // value here, whereas Unity's SendMessage reports an error instead.
            object[] args = ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
            try
            {
                object r = m.Invoke(target, args);
                if (!returnRoutine && r is IEnumerator routine && target is MonoBehaviour mb) StartCoroutine(mb, routine, name);
                return r;
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (ArgumentException e) { Debug.LogException(e); }
            return null;
        }

        internal static bool Send(GameObject go, string name, object arg)
        {
            bool any = false;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour && !c.destroyed && Methods(c.GetType(), name).Length > 0) { any = true; CallMethod(c, name, arg, false); }
            return any;
        }

        internal static void AddToScene(GameObject root)
        {
            foreach (GameObject g in GameObject.Subtree(root)) { g.inScene = true; if (!Objects.Contains(g)) Objects.Add(g); }
        }

        internal static void Awaken(Component c)
        {
            if (c.destroyed || !(c is MonoBehaviour mb)) { c.awoken = true; return; }
            if (!c.awoken) { c.awoken = true; CallMethod(mb, "Awake", null, false); }
            if (mb.enabledValue && !mb.enableSent && !mb.destroyed && mb.gameObject.activeInHierarchy) { mb.enableSent = true; CallMethod(mb, "OnEnable", null, false); }
        }

        internal static void Activate(GameObject root)
        {
            if (!root.activeInHierarchy) return;
            foreach (GameObject g in GameObject.Subtree(root).ToArray())
                if (g.activeInHierarchy) foreach (Component c in g.components.ToArray()) Awaken(c);
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (nowActive) { Activate(go); return; }
            foreach (GameObject g in GameObject.Subtree(go).ToArray())
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour mb)
                    {
                        StopCoroutines(mb, x => true);
                        if (mb.enableSent) { mb.enableSent = false; CallMethod(mb, "OnDisable", null, false); }
                    }
        }

        internal static void SetEnabledState(Behaviour b, bool on)
        {
            if (!(b is MonoBehaviour mb)) return;
            if (on) Awaken(mb);
            else if (mb.enableSent) { mb.enableSent = false; CallMethod(mb, "OnDisable", null, false); }
        }

        internal static void QueueDestroy(Object obj, float due)
        {
            if (!destroyQueue.Any(d => ReferenceEquals(d.Key, obj))) destroyQueue.Add(new KeyValuePair<Object, float>(obj, due));
        }

        /// <summary>
        /// A Transform given here takes its whole object with it, whereas Unity refuses to destroy
        /// a Transform and logs an error.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (GameObject g in GameObject.Subtree(go).Reverse().ToArray())
                {
                    foreach (Component c in g.components.ToArray()) DestroyComponent(c);
                    g.destroyed = true;
                    Objects.Remove(g);
                }
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            }
            else if (obj is Transform t) DestroyNow(t.gameObject);
            else if (obj is Component c) { DestroyComponent(c); c.gameObject.components.Remove(c); }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour mb)
            {
                if (mb.enableSent) { mb.enableSent = false; CallMethod(mb, "OnDisable", null, false); }
                if (mb.awoken) CallMethod(mb, "OnDestroy", null, false);
                StopCoroutines(mb, x => true);
                invokes.RemoveAll(e => e.target == mb);
            }
            c.destroyed = true;
        }

        internal static void AddInvoke(MonoBehaviour mb, string name, float time, float repeat)
        {
            invokes.Add(new InvokeEntry { target = mb, method = name, due = Time.time + time, repeat = repeat });
        }
        internal static void CancelInvokes(MonoBehaviour mb, string name) { invokes.RemoveAll(e => e.target == mb && (name == null || e.method == name)); }
        internal static bool HasInvoke(MonoBehaviour mb, string name) { return invokes.Any(e => e.target == mb && (name == null || e.method == name)); }

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string name)
        {
            if (routine == null) return null;
            var co = new Coroutine { owner = mb, routine = routine, methodName = name };
            if (!mb.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                co.done = true;
                return co;
            }
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour mb, Func<Coroutine, bool> match)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (c.owner == mb && match(c)) { c.done = true; coroutines.Remove(c); }
        }

        static void Step(Coroutine co)
        {
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more || co.done) { co.done = true; coroutines.Remove(co); return; }
            object y = co.routine.Current;
            co.wait = y;
            co.resumeFrame = Time.frameCount + 1;
            if (y is WaitForSeconds w) co.resumeTime = Time.time + w.seconds;
            else if (y is IEnumerator nested) co.wait = StartCoroutine(co.owner, nested, null);
        }

        static bool Ready(Coroutine co, bool endOfFrame)
        {
            object w = co.wait;
            if (w is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (w is WaitForSeconds) return Time.time >= co.resumeTime;
            if (w is Coroutine c) return c.done;
            if (w is AsyncOperation op) return op.isDone;
            if (w is WWW www) return www.isDone;
            return Time.frameCount >= co.resumeFrame;
        }

        static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToArray())
                if (!co.done && coroutines.Contains(co) && Ready(co, endOfFrame)) Step(co);
        }

        internal static AsyncOperation QueueLoad(string name, bool additive)
        {
            var op = new AsyncOperation { sceneName = name, additive = additive };
            loads.Add(op);
            return op;
        }
        internal static bool Loading { get { return loads.Count > 0; } }

        static void FinishLoads()
        {
            foreach (AsyncOperation op in loads.ToArray())
            {
                if (!op.allowSceneActivation) { op.progress = 0.9f; continue; }
                loads.Remove(op);
                if (!scenes.TryGetValue(op.sceneName, out Action build))
                {
                    Debug.LogError("Scene '" + op.sceneName + "' couldn't be loaded because it has not been registered.");
                    op.Finish();
                    continue;
                }
                if (!op.additive)
                    foreach (GameObject g in Objects.Where(o => o.transform.parent == null && !o.dontDestroyOnLoad).ToArray()) DestroyNow(g);
                Application.loadedLevelName = op.sceneName;
                try { build(); } catch (Exception e) { Debug.LogException(e); }
                op.Finish();
            }
        }

        public static void Reset()
        {
            // objects an OnDestroy makes while the rest go are destroyed too (a few rounds)
            for (int round = 0; round < 5 && Objects.Count > 0; round++)
                foreach (GameObject g in Objects.Where(o => o.transform.parent == null).ToArray()) DestroyNow(g);
            Objects.Clear();
            invokes.Clear(); coroutines.Clear(); destroyQueue.Clear(); loads.Clear();
            lock (posted) posted.Clear();
            lock (Log) Log.Clear();
            Time.ResetClock();
            Application.loadedLevelName = "";
            QuitRequested = false;
            PlayerPrefs.Invalidate();
        }
    }
}
