// Stand-in for the Unity Player's runtime (UnityEngine, UnityEngine.SceneManagement): one static world of
// objects, the frame loop, messages, coroutines, Invoke, Instantiate, Destroy and scene switching, with Time,
// Input, PlayerPrefs, Screen, Application and Debug. The rules are those of ../shared/DESIGN.md. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>The player loop; the host drives it.</summary>
    public static class Engine
    {
        public const float Step = 1f / 30f;
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
        public static bool QuitRequested;
        public static readonly HashSet<KeyCode> HeldKeys = new HashSet<KeyCode>();
        public static bool MouseHeld;
        public static Vector3 MousePosition;
        public static Vector2? TouchPosition;

        internal static readonly HashSet<KeyCode> keysBefore = new HashSet<KeyCode>();
        internal static bool mouseBefore;
        internal static Vector2? touchBefore;
        internal static int frame, scene = -1, pendingScene = -1, building;
        internal static double now, dt;
        internal static AsyncOperation pendingOp;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Rigidbody> bodies = new List<Rigidbody>();
        internal static readonly List<Collider> colliders = new List<Collider>();

        class Routine { public MonoBehaviour owner; public IEnumerator it; public string invoke; public object wait; public double at; public int frame; public bool done; }
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly HashSet<(int, int)> touching = new HashSet<(int, int)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static GameObject dragged;

        /// <summary>A new start of the player: no objects, time at 0, nothing held.</summary>
        public static void Reset()
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            foreach (GameObject go in Roots()) Kill(go);
            objects.Clear(); behaviours.Clear(); bodies.Clear(); colliders.Clear();
            routines.Clear(); doomed.Clear(); touching.Clear();
            frame = 0; now = dt = 0; scene = pendingScene = -1; pendingOp = null; dragged = null;
            QuitRequested = false; MouseHeld = false; TouchPosition = touchBefore = null; mouseBefore = false;
            HeldKeys.Clear(); keysBefore.Clear();
            Time.timeScale = 1f; AudioListener.volume = 1f;
            PlayerPrefs.Forget();
            Advertisements.Advertisement.initialized = false;
            Purchasing.UnityPurchasing.Paid = false;
        }

        internal static GameObject[] Roots() { return objects.Where(g => g.transform._parent is null).ToArray(); }

        /// <summary>Switches to scene n at once: what is not kept goes, the builder runs, then Awake and OnEnable.</summary>
        public static void Load(int n)
        {
            pendingScene = -1;
            if (pendingOp != null) { pendingOp.isDone = true; pendingOp = null; }
            foreach (GameObject go in Roots()) if (!go._kept) Kill(go);
            scene = n;
            int first = objects.Count;
            building++;
            try { if (Scenes.TryGetValue(n, out Action build)) build(); }
            finally { building--; }
            Console.WriteLine("scene " + n);
            foreach (GameObject go in objects.Skip(first).ToArray()) if (go.activeInHierarchy) Wake(go);
        }

        /// <summary>One frame at the fixed step, in the order DESIGN.md gives.</summary>
        public static void Frame()
        {
            frame++;
            // Each frame advances exactly Step (1/30 s) times timeScale, unlike Unity, where
            // deltaTime follows real elapsed time.
            dt = Step * Time.timeScale;
            now += dt;
            for (int i = 0; i < behaviours.Count; i++)
            {
                MonoBehaviour b = behaviours[i];
                if (!b._started && b.isActiveAndEnabled) { b._started = true; Send(b, "Start"); }
            }
            if (dt > 0)
            {
                // FixedUpdate and physics run once per frame on that same scaled step; Unity runs
                // them on their own fixed interval, zero or several times per frame.
                Each("FixedUpdate");
                PhysicsStep((float)dt);
            }
            Each("Update");
            RunRoutines();
            MouseMessages();
            Each("OnGUI");
            foreach (Object o in doomed.ToArray()) Kill(o);
            doomed.Clear();
            if (pendingScene >= 0) Load(pendingScene);
            else if (pendingOp != null && pendingOp.allowSceneActivation) Load(pendingOp.scene);
            keysBefore.Clear(); keysBefore.UnionWith(HeldKeys);
            mouseBefore = MouseHeld; touchBefore = TouchPosition;
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b._started && b.isActiveAndEnabled) Send(b, message);
        }

        internal static void Send(MonoBehaviour b, string message, object arg = null)
        {
            Type t = b.GetType();
            if (!methods.TryGetValue((t, message), out MethodInfo m))
                methods[(t, message)] = m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        static void Tell(GameObject go, string message, object arg = null)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray()) Send(b, message, arg);
        }

        /// <summary>Prints an exception the game threw, as Unity's log would, and goes on.</summary>
        public static void Report(Exception e)
        {
            string where = (e.StackTrace ?? "").Split('\n')[0].Trim();
            Console.WriteLine("exception: " + e.GetType().Name + ": " + e.Message + " " + where);
        }

        // ---- activation

        internal static void Wake(MonoBehaviour b)
        {
            if (!b._awoken) { b._awoken = true; Send(b, "Awake"); }
            if (b._enabled && !b._destroyed && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
        }

        internal static void Wake(GameObject go)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray()) Wake(b);
        }

        internal static void WakeTree(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            Wake(go);
            foreach (Transform child in go.transform) WakeTree(child.gameObject);
        }

        internal static void SleepTree(GameObject go)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (b._enabled && b._awoken) Send(b, "OnDisable");
                StopRoutines(b, true);
            }
            foreach (Transform child in go.transform) if (child.gameObject._active) SleepTree(child.gameObject);
        }

        // ---- Destroy and Instantiate

        internal static void Destroy(Object o)
        {
            if (o && !doomed.Contains(o)) doomed.Add(o);
        }

        static void Kill(Object o)
        {
            if (!o) return;
            if (o is Transform t) o = t.gameObject;
            if (o is GameObject go)
            {
                bool active = go.activeInHierarchy;
                foreach (Transform child in go.transform) Kill(child.gameObject);
                foreach (Component c in go.components.ToArray()) KillComponent(c, active);
                go._destroyed = true;
                objects.Remove(go);
                go.transform._parent?.children.Remove(go.transform);
                if (dragged == go) dragged = null;
            }
            else if (o is Component c)
            {
                KillComponent(c, c.gameObject.activeInHierarchy);
                c.gameObject.components.Remove(c);
            }
        }

        static void KillComponent(Component c, bool active)
        {
            if (c is MonoBehaviour b)
            {
                if (active && b._enabled && b._awoken) Send(b, "OnDisable");
                behaviours.Remove(b);
                StopRoutines(b, true);
            }
            if (c is Rigidbody r) bodies.Remove(r);
            if (c is Collider k) colliders.Remove(k);
            c._destroyed = true;
        }

        internal static T Instantiate<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy;
            building++;
            try
            {
                copy = Clone(source, null, map);
                foreach (KeyValuePair<object, object> pair in map.ToArray())
                    if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            }
            finally { building--; }
            copy._active = true;
            copy.transform.lp = position ?? source.transform.position;
            copy.transform.lr = rotation ?? source.transform.rotation;
            WakeTree(copy);
            return (T)map[original];
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, _active = source._active };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.lp = source.transform.lp;
            go.transform.lr = source.transform.lr;
            go.transform.ls = source.transform.ls;
            if (parent != null) { go.transform._parent = parent; parent.children.Add(go.transform); }
            foreach (Component c in source.components)
                if (!(c is Transform)) map[c] = go.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            foreach (Transform child in source.transform) Clone(child.gameObject, go.transform, map);
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
            if (to is MonoBehaviour b) b._awoken = b._started = false;
        }

        static object CopyValue(object value, Dictionary<object, object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out object n) ? n : o;
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            return value;
        }

        // ---- coroutines and Invoke

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator it, string invoke, float delay)
        {
            var r = new Routine { owner = owner, it = it, invoke = invoke, at = now + delay, frame = frame };
            routines.Add(r);
            if (it != null) Advance(r);
        }

        static void Advance(Routine r)
        {
            r.frame = frame;
            r.at = now;
            try
            {
                if (r.it.MoveNext()) r.wait = r.it.Current;
                else r.done = true;
            }
            catch (Exception e) { r.done = true; Report(e); }
        }

        internal static void StopRoutines(MonoBehaviour owner, bool invokesToo, IEnumerator only = null)
        {
            foreach (Routine r in routines)
                if (r.owner == owner && (invokesToo || r.invoke == null) && (only == null || r.it == only)) r.done = true;
        }

        static bool Due(Routine r)
        {
            if (r.invoke != null) return now + 1e-6 >= r.at;
            if (r.frame == frame) return false;
            if (r.wait is WaitForSeconds w) return now + 1e-6 >= r.at + w.seconds;
            if (r.wait is AsyncOperation op) return op.isDone;
            return true;
        }

        static void RunRoutines()
        {
            foreach (Routine r in routines.ToArray())
            {
                if (r.done || !Due(r)) continue;
                if (r.invoke == null) { Advance(r); continue; }
                r.done = true;
                Send(r.owner, r.invoke);
            }
            routines.RemoveAll(r => r.done);
        }

        // ---- physics and the mouse

        static void PhysicsStep(float d)
        {
            foreach (Rigidbody b in bodies.ToArray())
            {
                // Kinematic bodies are skipped, so they never report contacts, while Unity still
                // sends trigger messages for a kinematic body.
                if (b._destroyed || b.isKinematic || !b.gameObject.activeInHierarchy) continue;
                b.velocity = (b.velocity + Physics.gravity * d) * Math.Max(0f, 1f - b.drag * d);
                b.transform.position = b.transform.position + b.velocity * d;
                foreach (Collider mine in b.gameObject.components.OfType<Collider>().ToArray())
                    foreach (Collider other in colliders.ToArray())
                    {
                        if (other.gameObject == b.gameObject || !other.gameObject.activeInHierarchy || mine._destroyed) continue;
                        var key = mine._id < other._id ? (mine._id, other._id) : (other._id, mine._id);
                        if (!mine.Overlaps(other)) { touching.Remove(key); continue; }
                        if (!touching.Add(key)) continue;
                        // Only entry messages are ever sent; Unity also sends stay and exit
                        // messages.
                        if (mine.isTrigger || other.isTrigger)
                        {
                            Tell(mine.gameObject, "OnTriggerEnter", other);
                            Tell(other.gameObject, "OnTriggerEnter", mine);
                        }
                        else
                        {
                            // The Collision carries only the other object's transform, far less
                            // than Unity's.
                            Tell(mine.gameObject, "OnCollisionEnter", new Collision { transform = other.transform });
                            Tell(other.gameObject, "OnCollisionEnter", new Collision { transform = mine.transform });
                        }
                    }
            }
        }

        static void MouseMessages()
        {
            var point = new Vector2(MousePosition.x, MousePosition.y);
            if (Input.GetMouseButtonDown(0))
                dragged = objects.LastOrDefault(g => g.activeInHierarchy && g.GetComponent<GUITexture>() is GUITexture t && t.GetScreenRect().Contains(point));
            if (!dragged) return;
            if (MouseHeld) Tell(dragged, "OnMouseDrag");
            else { Tell(dragged, "OnMouseUp"); dragged = null; }
        }
    }

    public static class Time
    {
        public static float deltaTime { get { return (float)Engine.dt; } }
        public static float time { get { return (float)Engine.now; } }
        public static float timeScale { get; set; } = 1f;
    }

    /// <summary>
    /// Only Space and Escape exist, unlike Unity's full KeyCode.
    /// </summary>
    public enum KeyCode { Space, Escape }
    public enum TouchPhase { Began, Moved, Stationary, Ended }
    public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, OSXPlayer }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        public static bool multiTouchEnabled { get; set; }
        public static Vector3 mousePosition { get { return Engine.MousePosition; } }
        public static bool GetKey(KeyCode key) { return Engine.HeldKeys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return Engine.HeldKeys.Contains(key) && !Engine.keysBefore.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return !Engine.HeldKeys.Contains(key) && Engine.keysBefore.Contains(key); }
        /// <summary>
        /// Only button 0 is ever down here; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && Engine.MouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.MouseHeld && !Engine.mouseBefore; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !Engine.MouseHeld && Engine.mouseBefore; }
        public static int touchCount { get { return Engine.TouchPosition.HasValue || Engine.touchBefore.HasValue ? 1 : 0; } }

        public static Touch GetTouch(int index)
        {
            // The index is ignored and the one touch is returned, where Unity returns the touch at
            // that index.
            if (!Engine.TouchPosition.HasValue) return new Touch { phase = TouchPhase.Ended, position = Engine.touchBefore.Value };
            return new Touch { phase = Engine.touchBefore.HasValue ? TouchPhase.Stationary : TouchPhase.Began, position = Engine.TouchPosition.Value };
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        internal int scene;
        public bool allowSceneActivation = true;
        public bool isDone { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1200, where Unity reports the real screen or window size.
        /// </summary>
        public static int width { get { return 1920; } }
        public static int height { get { return 1200; } }
    }

    public static class Application
    {
        /// <summary>
        /// Always LinuxPlayer, whatever the machine, unlike Unity, which reports the running
        /// platform.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static int loadedLevel { get { return Engine.scene; } }
        public static void LoadLevel(int index) { SceneManager.LoadScene(index); }
        /// <summary>
        /// Only prints and sets QuitRequested, which the host's loop checks; Unity closes the
        /// player.
        /// </summary>
        public static void Quit() { Console.WriteLine("quit"); Engine.QuitRequested = true; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(Convert.ToString(message, CultureInfo.InvariantCulture)); }
    }

    /// <summary>Kept in a file in the working directory, so that they outlast a restart.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "playerprefs.txt";
        /// <summary>
        /// Only ints are held, one key=value line per entry in the file.
        /// </summary>
        static Dictionary<string, int> data;

        static Dictionary<string, int> Data
        {
            get
            {
                if (data == null)
                    data = File.Exists(FileName)
                        ? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                        : new Dictionary<string, int>();
                return data;
            }
        }

        public static int GetInt(string key) { return Data.TryGetValue(key, out int v) ? v : 0; }
        /// <summary>
        /// Every SetInt and DeleteAll rewrites the whole file at once, where Unity writes on
        /// PlayerPrefs.Save or on quit.
        /// </summary>
        public static void SetInt(string key, int value) { Data[key] = value; Save(); }
        public static void DeleteAll() { data = new Dictionary<string, int>(); Save(); }
        internal static void Forget() { data = null; }
        static void Save() { File.WriteAllLines(FileName, data.Select(p => p.Key + "=" + p.Value)); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get { return Engine.scene; } }
        /// <summary>Every root object, those kept through switches included.</summary>
        public GameObject[] GetRootGameObjects() { return Engine.Roots(); }
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) { Engine.pendingScene = sceneBuildIndex; }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            Engine.pendingOp = new AsyncOperation { scene = sceneBuildIndex };
            return Engine.pendingOp;
        }

        public static Scene GetActiveScene() { return new Scene(); }
    }
}
