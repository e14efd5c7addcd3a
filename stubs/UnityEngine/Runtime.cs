// Stand-in for Unity's engine: time, input, saved settings, the application, and the host's part
// (Engine) that runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // The host's part: runs frames, as Unity's player loop would.
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int frame;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public double due;
        }

        // The live objects of the scene.
        public static IReadOnlyList<GameObject> Objects => objects;

        // An empty scene, default settings, no input.
        public static void Reset()
        {
            objects.Clear();
            destroyQueue.Clear();
            invokes.Clear();
            routines.Clear();
            frame = 0;
            Time.timeScale = 1;
            Time.now = 0;
            Input.Reset();
            PlayerPrefs.DeleteAll();
            Application.requestedURL = Application.requestedLevel = null;
        }

        // Frames of 0.02 s for that long.
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / 0.02f); i > 0; i--) Frame();
        }

        // One frame of 0.02 s: Start once, then FixedUpdate, Update, coroutines, invokes,
        // LateUpdate, and the destroys.
        public static void Frame()
        {
            frame++;
            Time.deltaTime = 0.02f * Time.timeScale;
            Time.now += Time.deltaTime;
            List<MonoBehaviour> scripts = objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started).ToList())
                if (Runs(script))
                {
                    script.started = true;
                    Call(script, "Start");
                }
            // FixedUpdate runs once in each frame here, even when timeScale is 0. Unity runs it
            // per fixed step, and not at all while time is stopped.
            foreach (string message in new[] { "FixedUpdate", "Update" })
                foreach (MonoBehaviour script in scripts)
                    if (script.started && Runs(script)) Call(script, message);
            foreach (Routine routine in routines.ToList())
                if (!routine.owner || !routine.owner.gameObject.activeInHierarchy) routines.Remove(routine);
                else if (routine.frame < frame && Time.now >= routine.due && !Step(routine)) routines.Remove(routine);
            foreach (var invoke in invokes.ToList())
                if (Time.now >= invoke.due)
                {
                    invokes.Remove(invoke);
                    if (invoke.owner) Call(invoke.owner, invoke.method);
                }
            foreach (MonoBehaviour script in scripts)
                if (script.started && Runs(script)) Call(script, "LateUpdate");
            foreach (Object dead in destroyQueue.ToList())
                if (dead is GameObject go)
                {
                    go.transform.parent = null;
                    go.MarkDestroyed();
                }
                else if (dead is Component component)
                {
                    component.destroyed = true;
                    component.gameObject.components.Remove(component);
                }
            destroyQueue.Clear();
            Input.EndFrame();
        }

        static bool Runs(MonoBehaviour script) => script && script.enabled && script.gameObject.activeInHierarchy;

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            if (Step(routine)) routines.Add(routine);
            return new Coroutine();
        }

        // Runs to the next yield: null waits a frame, WaitForSeconds that much scaled time.
        static bool Step(Routine routine)
        {
            try
            {
                if (!routine.body.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return false;
            }
            routine.frame = frame;
            // Any other yielded value waits one frame here. A yielded Coroutine therefore does not
            // wait for that coroutine to end, as it would in Unity.
            routine.due = Time.now + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
            return true;
        }

        // As Unity, an exception in a script is printed and the frame goes on.
        internal static void Call(MonoBehaviour script, string name, object value = null)
        {
            Type type = script.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
                methods[(type, name)] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try
            {
                method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        internal static double now;
    }

    public enum KeyCode { Escape = 27, L = 108 }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
        static readonly HashSet<string> buttons = new HashSet<string>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        /// <summary>
        /// A button name that was never set up gives false here, whereas Unity throws an
        /// ArgumentException for it.
        /// </summary>
        public static bool GetButton(string buttonName) => buttons.Contains(buttonName);

        // The host's part: a key held from now on, or let go; GetKeyDown holds for the next frame.
        public static void SetKey(KeyCode key, bool down)
        {
            if (!down) held.Remove(key);
            else if (held.Add(key)) pressed.Add(key);
        }

        public static void SetButton(string buttonName, bool down)
        {
            if (down) buttons.Add(buttonName);
            else buttons.Remove(buttonName);
        }

        internal static void EndFrame() => pressed.Clear();

        internal static void Reset()
        {
            held.Clear();
            pressed.Clear();
            buttons.Clear();
        }
    }

    // Kept in memory.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public enum ScreenOrientation { LandscapeLeft = 3 }

    public static class Screen
    {
        public static ScreenOrientation orientation;
        /// <summary>
        /// This field only holds a value here. Unlike Unity, setting it does nothing to the cursor.
        /// </summary>
        public static bool lockCursor;
    }

    public enum RuntimePlatform { Android = 11 }

    public static class Application
    {
        /// <summary>
        /// This is always Android here, whatever the host. The loadedLevel below is always 0, even
        /// after LoadLevel, unlike Unity.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static int loadedLevel => 0;

        // What was asked last, for the host to act on.
        public static string requestedURL, requestedLevel;

        public static void OpenURL(string url) => requestedURL = url;
        public static void LoadLevel(string name) => requestedLevel = name;
        public static void LoadLevel(int index) => requestedLevel = index.ToString();
    }
}
