// Stand-in for Unity's runtime services: Time, Input, Screen, Camera, PlayerPrefs, Application,
// Resources, SceneManager and Debug. The host sets the input and the screen; nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance(float step)
        {
            deltaTime = step * timeScale;
            time += deltaTime;
            unscaledTime += step;
            frameCount++;
        }

        internal static void Reset()
        {
            timeScale = 1;
            deltaTime = time = unscaledTime = 0;
            frameCount = 0;
        }
    }

    public enum KeyCode { B, Q, S, W, Escape }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>The host presses keys and moves the mouse; a key or button is down for one frame.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static bool held, wasHeld;

        public static Vector3 mousePosition { get; set; }
        public static int touchCount => 0;
        public static Touch GetTouch(int index) => throw new IndexOutOfRangeException("No touch here");
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        /// <summary>
        /// Only button 0 is tracked and any other button gives false, whereas Unity also reports
        /// the right and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonDown(int button) => button == 0 && held && !wasHeld;

        /// <summary>The key goes down in the next frame.</summary>
        public static void PressKey(KeyCode key) => pressed.Add(key);
        /// <summary>Holds the left button from the next frame on, or lets it go.</summary>
        public static void SetMouseButton(bool isHeld) => held = isHeld;

        internal static void BeginFrame()
        {
            down.Clear();
            down.UnionWith(pressed);
            pressed.Clear();
        }

        internal static void EndFrame() => wasHeld = held;

        internal static void Reset()
        {
            pressed.Clear();
            down.Clear();
            held = wasHeld = false;
            mousePosition = Vector3.zero;
        }
    }

    public static class Screen
    {
        public static int width = 540, height = 960;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5, aspect = 9f / 16f;

        /// <summary>The first active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                // The Camera component's enabled flag is not checked here, unlike Unity, which
                // returns only an enabled camera.
                foreach (GameObject go in Engine.objects)
                    if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() is Camera camera) return camera;
                return null;
            }
        }

        /// <summary>
        /// The camera's rotation is ignored here, and aspect is a field preset to 9:16 rather than
        /// taken from the screen as Unity does.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + new Vector3(
            (position.x / Screen.width * 2 - 1) * orthographicSize * aspect,
            (position.y / Screen.height * 2 - 1) * orthographicSize, position.z);
    }

    /// <summary>Kept in a file in Application.persistentDataPath, so a later run sees them.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;
        static string loadedFrom;

        static string file => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, int> Values
        {
            get
            {
                if (values != null && loadedFrom == file) return values;
                loadedFrom = file;
                values = new Dictionary<string, int>();
                if (File.Exists(file))
                    foreach (string line in File.ReadAllLines(file))
                    {
                        int split = line.LastIndexOf('=');
                        values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
                    }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            var lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in values) lines.Add(pair.Key + "=" + pair.Value);
            // Each SetInt rewrites the whole file at once, whereas Unity keeps changes in memory
            // until PlayerPrefs.Save is called or the application quits.
            File.WriteAllLines(file, lines);
        }

        internal static void Reset() => values = null;
    }

    public static class Application
    {
        /// <summary>The environment variable SHOOTER_DATA names the folder; else "save" beside the build.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("SHOOTER_DATA");
                if (string.IsNullOrEmpty(path)) path = Path.Combine(AppContext.BaseDirectory, "save");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string identifier = "com.example.spaceshooter";

        /// <summary>There is no browser here: prints the address.</summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
        public static void Quit() => Engine.QuitRequested = true;
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) => this.text = text;
        public string text { get; }
    }

    public static class Resources
    {
        /// <summary>A TextAsset read from Resources/name.txt beside the build; null where there is none.</summary>
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) { name = path } : null;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message)
        {
            Engine.Errors++;
            Console.Error.WriteLine(message);
        }

        public static void LogException(Exception exception)
        {
            // Only the exception type, its message and the first stack-trace line are printed, and
            // the entry is counted like LogError; Unity logs the full exception.
            string[] trace = (exception.StackTrace ?? "").Split('\n');
            LogError(exception.GetType().Name + ": " + exception.Message + "\n" + trace[0]);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene is built at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
    }
}
