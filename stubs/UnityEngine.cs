// Stand-in for the Unity engine: only what the ad scripts, the example and the tests use, with a
// plain frame loop (Engine) in place of the host. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode { Escape }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
    }

    public static class Application
    {
        /// <summary>Set by Quit; the host ends on it.</summary>
        public static bool hasQuit;
        public static void Quit() { hasQuit = true; }
    }

    public static class Input
    {
        internal static KeyCode? down;
        public static bool GetKeyDown(KeyCode key) { return down == key; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Kept in memory for the life of the process.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out var v) ? (int)v : defaultValue; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return prefs.TryGetValue(key, out var v) ? (string)v : defaultValue; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static void DeleteAll() { prefs.Clear(); }
    }

    public class Object
    {
        public static void DontDestroyOnLoad(Object target) { }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<MonoBehaviour> components = new List<MonoBehaviour>();
        public string name;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name) { this.name = name; scene.Add(this); }

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            component.Message("Awake");
            component.Message("OnEnable");
            return component;
        }

        public void SetActive(bool value) { activeSelf = value; }

        /// <summary>Calls the method of that name, public or private, on each script of the object.</summary>
        public void SendMessage(string methodName)
        {
            foreach (var c in components.ToArray()) c.Message(methodName);
        }
    }

    public class MonoBehaviour : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool started;

        public void StartCoroutine(IEnumerator routine) { Engine.Step(routine); }

        internal void Message(string name, object[] args = null)
        {
            GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    /// <summary>
    /// The host's part: one frame at a time on game time (a fixed step a frame), Start before a
    /// script's first Update, coroutines resumed when their wait is over, a key seen for one frame.
    /// </summary>
    public static class Engine
    {
        const double frameTime = 1.0 / 32;
        static double time;
        static readonly List<(IEnumerator routine, double due)> routines = new List<(IEnumerator, double)>();
        static List<Action> later = new List<Action>();

        static MonoBehaviour[] Behaviours() { return GameObject.scene.SelectMany(o => o.components).ToArray(); }

        /// <summary>What a plugin delivers in a later frame, as its callbacks reach Unity.</summary>
        internal static void Later(Action callback) { later.Add(callback); }

        internal static void Step(IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((routine, time + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
        }

        public static void PressKey(KeyCode key) { Input.down = key; }

        public static void Pause(bool paused)
        {
            foreach (var b in Behaviours()) b.Message("OnApplicationPause", new object[] { paused });
        }

        public static void Frame()
        {
            time += frameTime;
            var now = later;
            later = new List<Action>();
            foreach (var callback in now) callback();
            foreach (var b in Behaviours()) if (!b.started) { b.started = true; b.Message("Start"); }
            foreach (var b in Behaviours()) b.Message("Update");
            var due = routines.FindAll(r => r.due <= time);
            routines.RemoveAll(r => r.due <= time);
            foreach (var r in due) Step(r.routine);
            Input.down = null;
        }

        /// <summary>Lets that much game time pass, or less when the program quits.</summary>
        public static void Run(double seconds)
        {
            for (double end = time + seconds; time < end && !Application.hasQuit;) Frame();
        }

        /// <summary>Unloads the scene: each script gets OnDisable, and time starts again.</summary>
        public static void Unload()
        {
            foreach (var b in Behaviours()) b.Message("OnDisable");
            GameObject.scene.Clear();
            routines.Clear();
            later.Clear();
            time = 0;
            Input.down = null;
            Application.hasQuit = false;
        }
    }
}
