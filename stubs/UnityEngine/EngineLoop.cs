// The engine stand-in's frame loop and life cycle: what Unity's player does between the scripts. The host (the
// player, stubs/Player) drives it: it sets SceneBuilder, calls Application.LoadLevel for the first scene and
// RunFrame/RunFrames. Time advances by FrameTime per frame, so runs repeat exactly.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class EngineLoop
    {
        // Builds the root objects of the named scene (with the game's components and inspector values). Their Awake
        // and OnEnable run after it returns, as when Unity loads a scene.
        public static Action<string> SceneBuilder;
        // Gives a blank prefab that Resources.Load makes (path, prefab) the scripts and inspector values that the
        // prefab asset would hold, where the game depends on them; what it leaves null follows blank rule 3.
        public static Action<string, GameObject> PrefabBuilder;
        // Unity's Script Execution Order (a project setting): a script class's place, by which a loaded scene's scripts
        // get their Awake and OnEnable; those placed before the default time (negative) wake before the rest.
        public static Func<Type, int> ExecutionOrder = script => 0;
        // The scenes in build order: the index that Application.loadedLevel and OnLevelWasLoaded give (unknown names are added).
        public static readonly List<string> SceneNames = new List<string>();
        // Seconds of game time per frame.
        public static float FrameTime = 1f / 32f;
        // The folders Application names: null finds src/Assets beside Game.sln (or $UNITY_DATA_PATH) and a fresh
        // folder of the run under the temp folder (or $UNITY_PERSISTENT_DATA_PATH).
        public static string DataPath, PersistentDataPath;
        // The game is built for phones: an Android player (its StreamingAssets packed in the apk, read with WWW).
        public static RuntimePlatform Platform = RuntimePlatform.Android;
        // What the game asked of the host: Application.Quit, Application.OpenURL.
        public static bool QuitRequested;
        public static string OpenedURL;

        internal enum Phase { None, Fixed, Update, EndOfFrame }
        internal static Phase phase;
        internal static int frameCount;
        internal static double time, realtime;
        internal static float timeScale = 1f;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
        static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static int suspended;

        // The root objects of the scene (DontDestroyOnLoad ones too), in creation order: for the host's dump.
        public static GameObject[] RootObjects() { return roots.FindAll(r => !r.destroyed).ToArray(); }

        // A blank scene object (Blank.cs): what the scene file would hold below it is made when the game asks for it.
        public static GameObject NewBlank(string name) { return new GameObject(name) { blank = true }; }

        // A blank prefab's object whose parts the host has all written out: Find and GetComponent on it (not below it)
        // answer as on a made object.
        public static void Complete(GameObject go) { go.blank = false; }

        public static void RunFrames(int count) { for (int i = 0; i < count; i++) RunFrame(); }

        public static void RunFrame()
        {
            frameCount++;
            time += FrameTime * timeScale;
            realtime += FrameTime;
            Flush();
            RunLoads();
            RunStarts();
            phase = Phase.Fixed;
            Each("FixedUpdate");
            Physics.Step();
            Coroutine.Resume(Phase.Fixed);
            Flush();
            phase = Phase.Update;
            Each("Update");
            Flush();
            Invocation.Run();
            Coroutine.Resume(Phase.Update);
            Flush();
            Each("LateUpdate");
            Flush();
            phase = Phase.EndOfFrame;
            Coroutine.Resume(Phase.EndOfFrame);
            Flush();
            phase = Phase.None;
            behaviours.RemoveAll(b => b.destroyed);
        }

        // Sends a message (OnApplicationPause, OnApplicationFocus, OnApplicationQuit, ...) to every running script.
        public static void SendToAll(string message, object value = null)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (!b.destroyed && b.go.Live) Messages.Call(b, message, value, value != null);
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.started && b.onEnabled && !b.destroyed && Messages.Has(b.GetType(), message)) Messages.Call(b, message);
        }

        static void RunStarts()
        {
            for (int round = 0; round < 100; round++)
            {
                bool any = false;
                foreach (MonoBehaviour b in behaviours.ToArray())
                {
                    if (b.started || !b.onEnabled || b.destroyed) continue;
                    b.started = true;
                    any = true;
                    Messages.Call(b, "Start");
                }
                if (!any) return;
            }
        }

        internal static void Register(MonoBehaviour b) { behaviours.Add(b); }

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (go.destroyed) return null;
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type == typeof(Transform) || type.ContainsGenericParameters)
            {
                Debug.LogError("AddComponent: can't add " + type + " to " + go.name);
                return null;
            }
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type need in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
                    if (need != null && !need.IsAbstract && go.FindComponent(need) == null) AddComponent(go, need);
            Component c;
            try
            {
                c = (Component)Activator.CreateInstance(type, true);
            }
            catch (Exception e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
            c.go = go;
            go.components.Add(c);
            if (go.blank || suspended > 0) Serialization.InitDefaults(c);
            if (go.blank && suspended == 0) Blank.FillReferences(c);
            if (c is MonoBehaviour mb)
            {
                behaviours.Add(mb);
                if (go.Live && suspended == 0) AwakeEnable(mb);
            }
            return c;
        }

        static void AwakeEnable(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Messages.Call(mb, "Awake");
            }
            if (mb.enabled && !mb.onEnabled && !mb.destroyed && mb.go.Live)
            {
                mb.onEnabled = true;
                Messages.Call(mb, "OnEnable");
            }
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if ((object)mb.go == null || mb.destroyed) return;
            if (mb.enabled) { if (mb.go.Live && suspended == 0) AwakeEnable(mb); }
            else if (mb.onEnabled)
            {
                mb.onEnabled = false;
                Messages.Call(mb, "OnDisable");
            }
        }

        // An object's Live state may have changed (SetActive, a new parent): run Awake/OnEnable or OnDisable below it.
        internal static void LiveChanged(GameObject go, bool was)
        {
            bool now = go.Live;
            if (!was && now) Activate(go);
            else if (was && !now) Deactivate(go);
        }

        internal static void Activate(GameObject go)
        {
            if (suspended > 0) return;
            foreach (Component c in go.components.ToArray())
            {
                if (!go.Live) return;
                if (c is MonoBehaviour mb && !mb.destroyed) AwakeEnable(mb);
            }
            foreach (Transform child in go.tr.children.ToArray())
                if (child.go.Live) Activate(child.go);
        }

        static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                Coroutine.Stop(mb, x => true);
                if (mb.onEnabled)
                {
                    mb.onEnabled = false;
                    Messages.Call(mb, "OnDisable");
                }
            }
            foreach (Transform child in go.tr.children.ToArray())
                if (child.go.selfActive && !child.destroyed) Deactivate(child.go);
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj) doomed.Add(new KeyValuePair<Object, double>(obj, t > 0f ? time + t : double.MinValue));
        }

        static void Flush()
        {
            while (true)
            {
                int i = doomed.FindIndex(d => d.Value <= time);
                if (i < 0) return;
                Object obj = doomed[i].Key;
                doomed.RemoveAt(i);
                DestroyNow(obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go) DestroyObject(go);
            else if (obj is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (obj is Component c) DestroyComponent(c);
            else obj.destroyed = true;
        }

        static void DestroyObject(GameObject go)
        {
            if (go.tr.root.go.asset)
            {
                Debug.LogError("Destroying assets is not permitted to avoid data loss.");
                return;
            }
            List<GameObject> all = new List<GameObject>();
            Collect(go, all);
            if (go.Live) Deactivate(go);
            foreach (GameObject g in all)
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Messages.Call(mb, "OnDestroy");
            foreach (GameObject g in all)
            {
                foreach (Component c in g.components)
                {
                    c.destroyed = true;
                    if (c is MonoBehaviour mb) { Coroutine.Stop(mb, x => true); Invocation.Cancel(mb, null); }
                }
                g.destroyed = true;
            }
            // By reference: a destroyed object equals null.
            if (go.tr.parentT != null) go.tr.parentT.children.RemoveAll(t => ReferenceEquals(t, go.tr));
            else roots.RemoveAll(r => ReferenceEquals(r, go));
        }

        static void Collect(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.tr.children) Collect(child.go, all);
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                if (mb.onEnabled)
                {
                    mb.onEnabled = false;
                    Messages.Call(mb, "OnDisable");
                }
                if (mb.awoken) Messages.Call(mb, "OnDestroy");
                Coroutine.Stop(mb, x => true);
                Invocation.Cancel(mb, null);
            }
            c.destroyed = true;
            c.go.components.RemoveAll(x => ReferenceEquals(x, c));
        }

        // Scene loading: Application.LoadLevel(Async) queue a load; the next frame runs it.
        internal static AsyncOperation QueueLoad(string name, bool async)
        {
            AsyncOperation op = new AsyncOperation { sceneName = name, progress = async ? 0f : 0.9f };
            loads.Add(op);
            return op;
        }

        internal static int SceneIndex(string name)
        {
            if (!SceneNames.Contains(name)) SceneNames.Add(name);
            return SceneNames.IndexOf(name);
        }

        static void RunLoads()
        {
            while (loads.Count > 0)
            {
                AsyncOperation op = loads[0];
                if (op.progress < 0.9f) { op.progress = Mathf.Min(0.9f, op.progress + 0.3f); return; }
                if (!op.allowSceneActivation) return;
                loads.RemoveAt(0);
                LoadScene(op.sceneName);
                op.progress = 1f;
                op.isDone = true;
            }
        }

        static void LoadScene(string name)
        {
            foreach (GameObject root in roots.ToArray())
                if (!root.keepOnLoad) DestroyNow(root);
            Flush();
            Application.loadedLevelName = name;
            Application.loadedLevel = SceneIndex(name);
            HashSet<GameObject> kept = new HashSet<GameObject>(roots);
            suspended++;
            try { SceneBuilder?.Invoke(name); }
            catch (Exception e) { Debug.LogException(e); }
            finally { suspended--; }
            foreach (GameObject root in roots.ToArray())
                if (!kept.Contains(root)) Blank.FillTree(root);
            List<MonoBehaviour> early = new List<MonoBehaviour>();
            foreach (GameObject root in roots.ToArray())
                if (!kept.Contains(root))
                    foreach (GameObject go in Below(root, false))
                        early.AddRange(go.components.FindAll(c => c is MonoBehaviour && ExecutionOrder(c.GetType()) < 0).ConvertAll(c => (MonoBehaviour)c));
            early.Sort((a, b) => ExecutionOrder(a.GetType()).CompareTo(ExecutionOrder(b.GetType())));
            foreach (MonoBehaviour mb in early)
                if (mb.go.Live && !mb.destroyed) AwakeEnable(mb);
            foreach (GameObject root in roots.ToArray())
                if (root.Live) Activate(root);
            SendToAll("OnLevelWasLoaded", Application.loadedLevel);
        }

        // The objects of the scene, depth first from the roots; inactive ones only when asked.
        internal static IEnumerable<GameObject> SceneObjects(bool includeInactive)
        {
            foreach (GameObject root in roots.ToArray())
                foreach (GameObject go in Below(root, includeInactive)) yield return go;
        }

        static IEnumerable<GameObject> Below(GameObject go, bool includeInactive)
        {
            if (go.destroyed || (!includeInactive && !go.selfActive)) yield break;
            yield return go;
            foreach (Transform child in go.tr.children.ToArray())
                foreach (GameObject g in Below(child.go, includeInactive)) yield return g;
        }

        internal static IEnumerable<Object> FindInScene(Type type, bool includeInactive)
        {
            foreach (GameObject go in SceneObjects(includeInactive))
            {
                if (type.IsInstanceOfType(go)) yield return go;
                foreach (Component c in go.components.ToArray())
                    if (!c.destroyed && type.IsInstanceOfType(c)) yield return c;
            }
        }
    }
}
