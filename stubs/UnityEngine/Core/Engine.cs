// Stand-in for the Unity engine's player loop, and the host's side of it: the host registers
// scene builders and assets, presses keys and runs frames; the engine calls the scripts'
// messages by name (Awake, OnEnable, Start, FixedUpdate, Update, OnGUI, OnDisable, the trigger
// messages), runs Invoke / InvokeRepeating / coroutines on scaled time, destroys objects at the
// end of the frame and loads the requested scene there.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UnityStandIn
{
    public static class Engine
    {
        private sealed class Timer
        {
            public Component owner;
            public string method;
            public Action action;
            public double due;
            public float repeat;
            public long order;
        }

        public const float FrameSeconds = 1f / 60f;

        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Component> liveComponents = new List<Component>();
        private static readonly List<GameObject> buildList = new List<GameObject>();
        private static readonly List<Object> destroyQueue = new List<Object>();
        private static readonly List<Timer> timers = new List<Timer>();
        private static readonly List<UnityEngine.Coroutine> coroutines = new List<UnityEngine.Coroutine>();
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        private static readonly Dictionary<string, int> errorCounts = new Dictionary<string, int>();
        private static readonly List<KeyValuePair<KeyCode, bool>> pendingKeys = new List<KeyValuePair<KeyCode, bool>>();
        private static string pendingScene;
        private static float fixedAccumulator;
        private static long timerOrder;

        internal static bool Building;

        /// <summary>Where Debug.Log, UI text changes and engine errors go; standard output by default.</summary>
        public static Action<string> OutputHandler = Console.WriteLine;

        /// <summary>Each distinct script exception, as first reported.</summary>
        public static readonly List<string> Errors = new List<string>();

        /// <summary>Called after a scene's objects are built and awake, with the scene's name.</summary>
        public static event Action<string> SceneLoaded;

        public static string CurrentScene { get; private set; }

        public static void Output(string line)
        {
            OutputHandler?.Invoke(line);
        }

        // ---- host side -------------------------------------------------------------------

        public static void RegisterScene(string name, Action builder)
        {
            scenes[name] = builder;
        }

        public static void RegisterResource(string path, Object asset)
        {
            Resources.assets[path] = asset;
        }

        /// <summary>A prefab asset: not live (no messages, not found by Find) until instantiated.</summary>
        public static GameObject Prefab(string name)
        {
            GameObject go = new GameObject(name);
            MakeAsset(go);
            return go;
        }

        /// <summary>Loads a scene now (the host's first load); scripts use SceneManager.LoadScene.</summary>
        public static void LoadScene(string name)
        {
            DoLoad(name);
        }

        public static void Press(KeyCode key)
        {
            pendingKeys.Add(new KeyValuePair<KeyCode, bool>(key, true));
        }

        public static void Release(KeyCode key)
        {
            pendingKeys.Add(new KeyValuePair<KeyCode, bool>(key, false));
        }

        /// <summary>Forgets every object, timer, key, asset and scene, and restarts the clock.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                MarkDestroyed(go);
            }
            objects.Clear();
            liveComponents.Clear();
            buildList.Clear();
            destroyQueue.Clear();
            timers.Clear();
            coroutines.Clear();
            scenes.Clear();
            errorCounts.Clear();
            Errors.Clear();
            pendingKeys.Clear();
            pendingScene = null;
            CurrentScene = null;
            Building = false;
            fixedAccumulator = 0f;
            Time.frame = 0;
            Time.scaledTime = 0;
            Time.fixedTimeNow = 0;
            Time.realtime = 0;
            Time.frameDelta = 0f;
            Time.unscaledDelta = 0f;
            Time.timeScale = 1f;
            Input.held.Clear();
            Input.downFrame.Clear();
            Input.upFrame.Clear();
            Resources.assets.Clear();
            Physics2DWorld.Reset();
        }

        /// <summary>Runs one frame of 1/60 s.</summary>
        public static void Step()
        {
            Time.frame++;
            Time.unscaledDelta = FrameSeconds;
            Time.realtime += FrameSeconds;
            Time.frameDelta = FrameSeconds * Time.timeScale;
            Time.scaledTime += Time.frameDelta;
            foreach (KeyValuePair<KeyCode, bool> key in pendingKeys)
            {
                if (key.Value)
                {
                    Input.held.Add(key.Key);
                    Input.downFrame[key.Key] = Time.frame;
                }
                else
                {
                    Input.held.Remove(key.Key);
                    Input.upFrame[key.Key] = Time.frame;
                }
            }
            pendingKeys.Clear();

            Component[] snapshot = liveComponents.ToArray();
            foreach (Component c in snapshot)
            {
                if (CanRun(c) && !c.started)
                {
                    c.started = true;
                    SendMessage(c, "Start");
                }
            }

            fixedAccumulator += Time.frameDelta;
            while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.fixedTimeNow += Time.fixedDeltaTime;
                Time.inFixedStep = true;
                try
                {
                    foreach (Component c in liveComponents.ToArray())
                    {
                        if (CanRun(c) && c.started)
                        {
                            SendMessage(c, "FixedUpdate");
                        }
                    }
                    Physics2DWorld.Step(liveComponents, Time.fixedDeltaTime);
                }
                finally
                {
                    Time.inFixedStep = false;
                }
            }

            foreach (Component c in snapshot)
            {
                if (CanRun(c) && c.started)
                {
                    SendMessage(c, "Update");
                }
            }
            RunTimers();
            RunCoroutines();
            foreach (Component c in snapshot)
            {
                if (CanRun(c) && c.started)
                {
                    SendMessage(c, "OnGUI");
                }
            }
            EndOfFrame();
        }

        // ---- scheduling ------------------------------------------------------------------

        /// <summary>Runs action after delay seconds of scaled time, unless owner is destroyed first.</summary>
        public static void Schedule(Component owner, float delay, Action action)
        {
            timers.Add(new Timer { owner = owner, action = action, due = Time.scaledTime + delay, repeat = -1f, order = timerOrder++ });
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat)
        {
            timers.Add(new Timer { owner = owner, method = method, due = Time.scaledTime + delay, repeat = repeat, order = timerOrder++ });
        }

        /// <summary>Cancels owner's pending invokes of method, or all of them when method is null.</summary>
        internal static void CancelInvokes(MonoBehaviour owner, string method)
        {
            timers.RemoveAll(t => ReferenceEquals(t.owner, owner) && t.method != null && (method == null || t.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return timers.Exists(t => ReferenceEquals(t.owner, owner) && t.method == method);
        }

        private static void RunTimers()
        {
            double now = Time.scaledTime + 1e-5;
            List<Timer> due = timers.FindAll(t => t.due <= now);
            due.Sort((a, b) => a.due != b.due ? a.due.CompareTo(b.due) : a.order.CompareTo(b.order));
            foreach (Timer t in due)
            {
                if (!timers.Contains(t))
                {
                    continue;
                }
                if (t.owner == null || t.owner.destroyed)
                {
                    timers.Remove(t);
                    continue;
                }
                if (t.repeat > 0f)
                {
                    t.due += t.repeat;
                }
                else if (t.repeat == 0f)
                {
                    t.due = Time.scaledTime + FrameSeconds / 2f;
                }
                else
                {
                    timers.Remove(t);
                }
                if (t.action != null)
                {
                    try
                    {
                        t.action();
                    }
                    catch (Exception e)
                    {
                        Report(t.owner, "scheduled action", e);
                    }
                }
                else
                {
                    MethodInfo m = FindMethod(t.owner.GetType(), t.method, 0);
                    if (m == null)
                    {
                        Report(t.owner, t.method, new MissingMethodException("Trying to Invoke method: " + t.owner.GetType().Name + "." + t.method + " couldn't be called."));
                    }
                    else
                    {
                        Call(t.owner, m, null);
                    }
                }
            }
        }

        internal static UnityEngine.Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            UnityEngine.Coroutine co = new UnityEngine.Coroutine { owner = owner, routine = routine };
            if (!owner.gameObject.activeInHierarchy)
            {
                Output("ERROR: Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                co.done = true;
                return co;
            }
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        private static void Advance(UnityEngine.Coroutine co)
        {
            try
            {
                if (!co.routine.MoveNext())
                {
                    co.done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                co.done = true;
                Report(co.owner, "coroutine", e);
                return;
            }
            float wait = co.routine.Current is WaitForSeconds w ? w.seconds : 0f;
            co.resumeAt = Time.scaledTime + Math.Max(wait, FrameSeconds / 2f);
        }

        private static void RunCoroutines()
        {
            foreach (UnityEngine.Coroutine co in coroutines.ToArray())
            {
                if (co.done || co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)
                {
                    co.done = true;
                    continue;
                }
                if (co.resumeAt <= Time.scaledTime + 1e-5)
                {
                    Advance(co);
                }
            }
            coroutines.RemoveAll(co => co.done);
        }

        // ---- objects and messages --------------------------------------------------------

        internal static void Register(GameObject go)
        {
            go.live = true;
            objects.Add(go);
            if (Building)
            {
                buildList.Add(go);
            }
        }

        internal static void Track(Component c)
        {
            if (c.owner.live)
            {
                liveComponents.Add(c);
            }
        }

        internal static void ComponentAdded(Component c)
        {
            if (!c.owner.live)
            {
                return;
            }
            liveComponents.Add(c);
            if (!Building && c.owner.activeInHierarchy)
            {
                c.awoken = true;
                SendMessage(c, "Awake");
                if (c.IsEnabledSelf && !c.destroyed && !c.enableSent && c.owner.activeInHierarchy)
                {
                    c.enabledFrame = Time.frame;
                    c.enableSent = true;
                    SendMessage(c, "OnEnable");
                }
            }
        }

        private static void MakeAsset(GameObject go)
        {
            go.isAsset = true;
            go.live = false;
            objects.Remove(go);
            buildList.Remove(go);
            liveComponents.RemoveAll(c => ReferenceEquals(c.owner, go));
            foreach (Transform child in go.transform.children)
            {
                MakeAsset(child.owner);
            }
        }

        internal static void Reparented(GameObject go, bool wasActive)
        {
            Transform parent = go.transform.parentTransform;
            if (parent != null && parent.owner.isAsset && !go.isAsset)
            {
                MakeAsset(go);
                return;
            }
            if (Building || !go.live)
            {
                return;
            }
            bool nowActive = go.activeInHierarchy;
            if (!wasActive && nowActive)
            {
                Activate(go);
            }
            else if (wasActive && !nowActive)
            {
                Deactivate(go);
            }
        }

        internal static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                if (c.destroyed)
                {
                    continue;
                }
                if (!c.awoken)
                {
                    c.awoken = true;
                    SendMessage(c, "Awake");
                }
                if (!go.activeInHierarchy)
                {
                    return;
                }
                if (c.IsEnabledSelf && !c.destroyed && !c.enableSent)
                {
                    c.enabledFrame = Time.frame;
                    c.enableSent = true;
                    SendMessage(c, "OnEnable");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.owner.activeSelf)
                {
                    Activate(child.owner);
                }
            }
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c.enableSent && !c.destroyed)
                {
                    c.enableSent = false;
                    SendMessage(c, "OnDisable");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.owner.activeSelf)
                {
                    Deactivate(child.owner);
                }
            }
        }

        internal static void EnableComponent(Behaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                SendMessage(b, "Awake");
            }
            if (!b.enableSent && !b.destroyed && b.enabledSelf && b.owner.activeInHierarchy)
            {
                b.enabledFrame = Time.frame;
                b.enableSent = true;
                SendMessage(b, "OnEnable");
            }
        }

        private static bool CanRun(Component c)
        {
            return !c.destroyed && c.awoken && c.enabledFrame < Time.frame && c.IsEnabledSelf && c.owner.activeInHierarchy;
        }

        internal static GameObject Find(string name)
        {
            foreach (GameObject go in objects)
            {
                if (!go.destroyed && go.name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

        internal static void Destroy(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed)
            {
                return;
            }
            GameObject go = obj as GameObject ?? (obj as Component)?.owner;
            if (go != null && go.isAsset)
            {
                Output("ERROR: Destroying assets is not permitted to avoid data loss (" + obj.name + ").");
                return;
            }
            if (obj is Transform)
            {
                Output("ERROR: Destroying the transform component is not permitted (" + obj.name + ").");
                return;
            }
            destroyQueue.Add(obj);
        }

        private static void ProcessDestroys()
        {
            while (destroyQueue.Count > 0)
            {
                Object[] queue = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (Object obj in queue)
                {
                    DestroyNow(obj);
                }
            }
        }

        private static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy)
                {
                    Deactivate(go);
                }
                go.transform.parentTransform?.children.Remove(go.transform);
                MarkDestroyed(go);
            }
            else if (obj is Component c)
            {
                if (c.enableSent)
                {
                    c.enableSent = false;
                    SendMessage(c, "OnDisable");
                }
                c.destroyed = true;
                c.owner.components.Remove(c);
            }
        }

        private static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components)
            {
                c.destroyed = true;
            }
            foreach (Transform child in go.transform.children)
            {
                MarkDestroyed(child.owner);
            }
        }

        internal static void RequestScene(string name)
        {
            pendingScene = name;
        }

        private static void EndOfFrame()
        {
            ProcessDestroys();
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                DoLoad(name);
            }
            objects.RemoveAll(go => go.destroyed);
            liveComponents.RemoveAll(c => c.destroyed);
            timers.RemoveAll(t => t.owner == null || t.owner.destroyed);
        }

        private static void DoLoad(string name)
        {
            if (!scenes.TryGetValue(name, out Action builder))
            {
                Output("ERROR: Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.destroyed && go.transform.parentTransform == null && !go.dontDestroyOnLoad)
                {
                    DestroyNow(go);
                }
            }
            objects.RemoveAll(go => go.destroyed);
            liveComponents.RemoveAll(c => c.destroyed);
            timers.RemoveAll(t => t.owner == null || t.owner.destroyed);
            coroutines.RemoveAll(co => co.owner.destroyed);
            CurrentScene = name;
            buildList.Clear();
            Building = true;
            try
            {
                builder();
            }
            finally
            {
                Building = false;
            }
            HashSet<GameObject> built = new HashSet<GameObject>(buildList);
            foreach (GameObject go in buildList.ToArray())
            {
                Transform parent = go.transform.parentTransform;
                if (go.live && !go.destroyed && (parent == null || !built.Contains(parent.owner)))
                {
                    Activate(go);
                }
            }
            buildList.Clear();
            ProcessDestroys();
            SceneLoaded?.Invoke(name);
        }

        /// <summary>Calls the named method, without arguments, on every component of go that has it.</summary>
        public static void Call(GameObject go, string method)
        {
            foreach (Component c in go.components.ToArray())
            {
                MethodInfo m = FindMethod(c.GetType(), method, 0);
                if (m != null && !c.destroyed)
                {
                    Call(c, m, null);
                }
            }
        }

        internal static void SendToObject(GameObject go, string message, Collider2D other)
        {
            object[] args = { other };
            foreach (Component c in go.components.ToArray())
            {
                MethodInfo m = FindMethod(c.GetType(), message, 1);
                if (m != null && !c.destroyed)
                {
                    Call(c, m, args);
                }
            }
        }

        internal static void SendMessage(Component c, string message)
        {
            MethodInfo m = FindMethod(c.GetType(), message, 0);
            if (m != null)
            {
                Call(c, m, null);
            }
        }

        private static void Call(Component c, MethodInfo m, object[] args)
        {
            try
            {
                m.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                Report(c, m.Name, e.InnerException ?? e);
            }
        }

        private static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            (Type, string, int) key = (type, name, parameters);
            if (methods.TryGetValue(key, out MethodInfo found))
            {
                return found;
            }
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length == parameters && !m.IsGenericMethod)
                    {
                        found = m;
                        break;
                    }
                }
                if (found != null)
                {
                    break;
                }
            }
            methods[key] = found;
            return found;
        }

        private static void Report(Component c, string method, Exception e)
        {
            string where = (c == null ? "?" : c.GetType().Name) + "." + method;
            string frame = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
            string text = where + ": " + e.GetType().Name + ": " + e.Message + " " + frame;
            errorCounts.TryGetValue(text, out int count);
            errorCounts[text] = count + 1;
            if (count == 0)
            {
                Errors.Add(text);
                Output("ERROR: " + text);
            }
        }
    }
}
