// Stand-in for the Unity engine: the frame loop, scene loading, time, input, saved preferences and
// the log. The host drives it through Engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>The engine's part that the host drives: frames, messages and the loaded scene.</summary>
    public static class Engine
    {
        /// <summary>Every object of the loaded scene, active or not, in the order they were made.</summary>
        public static readonly List<GameObject> Objects = new();
        public static bool QuitRequested { get; internal set; }

        class Pending { public MonoBehaviour target; public string method; public double due, repeat; }
        static readonly List<Pending> invokes = new();
        static readonly List<(GameObject obj, double due)> destroys = new();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new();
        static string sceneToLoad;
        static double clock;

        /// <summary>
        /// One frame of dt seconds: Awake, Start, Update and OnGUI of the scripts on active objects,
        /// due invokes, due destroys, then a pending scene load. Says whether a scene was loaded.
        /// </summary>
        public static bool Frame(float dt)
        {
            Time.deltaTime = dt * Time.timeScale;
            clock += Time.deltaTime;
            RunScripts("Awake", s => !s.awoken && (s.awoken = true));
            RunScripts("Start", s => s.awoken && !s.started && (s.started = true));
            RunScripts("Update", s => s.started);
            RunScripts("OnGUI", s => s.started);
            foreach (var p in invokes.ToArray())
                while (invokes.Contains(p) && p.due <= clock)
                {
                    if (p.repeat > 0) p.due += p.repeat;
                    else invokes.Remove(p);
                    Call(p.target, p.method);
                }
            foreach (var d in destroys.Where(d => d.due <= clock).ToList())
            {
                destroys.Remove(d);
                Objects.Remove(d.obj);
                invokes.RemoveAll(p => p.target.gameObject == d.obj);
            }
            Input.touches = new Touch[0];
            Input.keys.Clear();
            if (sceneToLoad == null) return false;
            Objects.Clear();
            invokes.Clear();
            destroys.Clear();
            Application.loadedLevel = Array.IndexOf(SceneManager.buildList, sceneToLoad);
            var scene = sceneToLoad;
            sceneToLoad = null;
            SceneManager.builder(scene);
            return true;
        }

        static void RunScripts(string method, Func<MonoBehaviour, bool> due)
        {
            foreach (var script in Objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
                if (script.gameObject.activeSelf && due(script)) Call(script, method);
        }

        /// <summary>
        /// Calls METHOD on every script of obj that has it, as SendMessage does; a text argument is
        /// turned into the parameter's type, or for a Component type into that component of the object
        /// so named. Says whether any script had the method.
        /// </summary>
        public static bool Send(GameObject obj, string method, params object[] args)
        {
            bool found = false;
            foreach (var script in obj.components.OfType<MonoBehaviour>().ToList())
                found |= Call(script, method, args);
            return found;
        }

        /// <summary>The object of the loaded scene so named, active or not.</summary>
        public static GameObject Find(string name) =>
            Objects.Find(o => o.name == name) ?? throw new ArgumentException("unknown object: " + name);

        static bool Call(MonoBehaviour script, string name, params object[] args)
        {
            var key = (script.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return false;
            var parameters = method.GetParameters();
            if (parameters.Length != 0 && parameters.Length != args.Length)
                throw new ArgumentException(name + " takes " + parameters.Length + " argument(s)");
            try
            {
                method.Invoke(script, parameters.Select((p, i) => Convert(args[i], p.ParameterType)).ToArray());
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Throw(e.InnerException);
            }
            return true;
        }

        static object Convert(object arg, Type type)
        {
            if (arg is not string text || type == typeof(string)) return arg;
            if (typeof(Component).IsAssignableFrom(type))
                return Find(text).components.FirstOrDefault(type.IsInstanceOfType) ?? throw new ArgumentException(text + " has no " + type.Name);
            return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        internal static void Schedule(MonoBehaviour target, string method, float time, float repeat) =>
            invokes.Add(new Pending { target = target, method = method, due = clock + time, repeat = repeat });

        internal static void Destroy(GameObject obj, float t) => destroys.Add((obj, clock + t));

        internal static void Load(string scene)
        {
            if (Array.IndexOf(SceneManager.buildList, scene) < 0) Debug.Log("Scene '" + scene + "' is not in the build list");
            else sceneToLoad = scene;
        }
    }

    public static class Time
    {
        /// <summary>The frame's time in seconds, scaled by timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>Loads the scene at the end of the frame.</summary>
        public static void LoadLevel(string name) => Engine.Load(name);

        public static void LoadLevel(int index) => Engine.Load(SceneManager.buildList[index]);

        public static void OpenURL(string url) => Console.WriteLine(url);

        /// <summary>Asks the host to end after the frame.</summary>
        public static void Quit() => Engine.QuitRequested = true;
    }

    /// <summary>Ints and strings under one key each, kept in PlayerPrefs.txt in the working folder.</summary>
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";
        static Dictionary<string, object> values;

        internal static Dictionary<string, object> All
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(path))
                    foreach (var parts in File.ReadAllLines(path).Select(l => l.Split('\t', 3)))
                        values[parts[0]] = parts[1] == "int" ? int.Parse(parts[2]) : parts[2];
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => All.GetValueOrDefault(key) is int v ? v : defaultValue;

        public static void SetInt(string key, int value) => All[key] = value;

        public static string GetString(string key, string defaultValue = "") => All.GetValueOrDefault(key) as string ?? defaultValue;

        public static void SetString(string key, string value) => All[key] = value;

        public static void DeleteAll() => values = new Dictionary<string, object>();

        public static void Save() =>
            File.WriteAllLines(path, All.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
    }

    public enum KeyCode { Escape = 27 }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>What the host hands in for the next frame.</summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new();
        public static Touch[] touches { get; internal set; } = new Touch[0];

        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
    }

    public static class Screen
    {
        public static int width => 1920;
        public static int height => 1080;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene names in build order.</summary>
        public static string[] buildList = new string[0];
        /// <summary>Makes the objects of the named scene.</summary>
        public static Action<string> builder;
    }
}
