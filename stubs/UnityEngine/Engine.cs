// Stand-in for the Unity engine (not rebuilt): the frame loop that runs the scripts, scene loading,
// input, and the engine services that the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // The host's side of the engine: it registers the scene builders and drives the frames.
    public static class Engine
    {
        private const int FramesPerSecond = 60;
        internal const float FixedStep = 0.02f;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        public static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
        public static string loadedScene { get; private set; }
        internal static string sceneToLoad;
        private static int frame, fixedSteps;
        private static readonly List<(IEnumerator routine, double resumeAt)> coroutines = new List<(IEnumerator, double)>();
        private static readonly List<(Action action, double at)> timers = new List<(Action, double)>();

        private static double time { get { return frame / (double)FramesPerSecond; } }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * FramesPerSecond); i++)
            {
                Frame();
            }
        }

        // Start before a script's first update, FixedUpdate every 0.02 s of game time, Update, coroutines,
        // then the scene load asked for during the frame. Disabled scripts are skipped.
        public static void Frame()
        {
            frame++;
            foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            while (fixedSteps < frame * 5 / 6)
            {
                fixedSteps++;
                foreach (MonoBehaviour script in Scripts().Where(s => s.started))
                {
                    Call(script, "FixedUpdate");
                }
            }
            foreach (MonoBehaviour script in Scripts().Where(s => s.started))
            {
                Call(script, "Update");
            }
            foreach (var coroutine in coroutines.Where(c => c.resumeAt <= time).ToList())
            {
                coroutines.Remove(coroutine);
                Resume(coroutine.routine);
            }
            foreach (var timer in timers.Where(t => t.at <= time).ToList())
            {
                timers.Remove(timer);
                timer.action();
            }
            if (sceneToLoad != null)
            {
                scene.Clear();
                coroutines.Clear();
                loadedScene = sceneToLoad;
                sceneToLoad = null;
                sceneBuilders[loadedScene]();
            }
            Input.mouseDown = false;
            Input.key = null;
        }

        // A mouse press and release on the object reach it only while its collider is enabled.
        public static void Click(GameObject target)
        {
            Collider2D collider = target.GetComponent<Collider2D>();
            if (collider != null && collider.enabled)
            {
                target.SendMessage("OnMouseDown");
                target.SendMessage("OnMouseUp");
            }
            Frame();
        }

        public static void Tap(Vector3 position)
        {
            Input.mousePosition = position;
            Input.mouseDown = true;
            Frame();
        }

        public static void Press(KeyCode key)
        {
            Input.key = key;
            Frame();
        }

        // Runs an action after some game time, whatever scene is loaded then.
        public static void Later(float seconds, Action action)
        {
            timers.Add((action, time + seconds));
        }

        private static MonoBehaviour[] Scripts()
        {
            return Object.FindObjectsOfType<MonoBehaviour>().Where(s => s.enabled).ToArray();
        }

        // Runs a coroutine up to its next yield; a WaitForSeconds delays the rest, anything else waits a frame.
        internal static void Resume(IEnumerator routine)
        {
            try
            {
                if (routine.MoveNext())
                {
                    WaitForSeconds wait = routine.Current as WaitForSeconds;
                    coroutines.Add((routine, time + (wait == null ? 0 : wait.seconds)));
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        // Calls a script's method by name, private ones too; an exception is printed and the frame goes on.
        internal static void Call(MonoBehaviour script, string method, object value = null)
        {
            MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                info?.Invoke(script, info.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        internal static bool mouseDown;
        internal static KeyCode? key;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseDown;
        }

        public static bool GetKeyDown(KeyCode code)
        {
            return key == code;
        }
    }

    public enum SystemLanguage
    {
        English,
        Italian
    }

    public static class Application
    {
        // From the setting LANG: it... is Italian, anything else English.
        public static SystemLanguage systemLanguage
        {
            get { return (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("it") ? SystemLanguage.Italian : SystemLanguage.English; }
        }

        // The scene is changed at the end of the frame.
        public static void LoadLevel(string name)
        {
            Engine.sceneToLoad = name;
        }
    }

    // Kept in the file named by the setting PLAYER_PREFS, read at first use and written by Save.
    public static class PlayerPrefs
    {
        private static Dictionary<string, int> values;

        private static string path { get { return Environment.GetEnvironmentVariable("PLAYER_PREFS") ?? "PlayerPrefs.txt"; } }

        private static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('='))
                        .ToDictionary(p => p[0], p => int.Parse(p[1], CultureInfo.InvariantCulture)) : new Dictionary<string, int>();
                }
                return values;
            }
        }

        public static int GetInt(string key)
        {
            return Values.GetValueOrDefault(key);
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void Save()
        {
            File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Random
    {
        private static readonly System.Random generator = new System.Random();

        public static float value { get { return (float)generator.NextDouble(); } }
    }
}
