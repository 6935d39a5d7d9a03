// Stand-in for the game engine's services (not the engine): Application, Debug, PlayerPrefs kept
// in a JSON file, Resources, SceneManager, Input, Camera. Settings come from environment variables:
// STANDIN_PERSISTENT_DATA_PATH, STANDIN_SCREEN_SIZE (WIDTHxHEIGHT) and STANDIN_LOG (a file, or -
// for stderr).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    /// <summary>
    /// Imitates engine services with in-process state. Quitting, opening links, permissions and
    /// scene loads are recorded or passed to Engine, and settings are kept in a JSON file.
    /// </summary>
    public static class Application
    {
        public static readonly List<string> OpenedUrls = new List<string>();
        public static bool QuitRequested { get; private set; }

        public static string persistentDataPath
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("STANDIN_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path)) path = Path.Combine(Path.GetTempPath(), "kids-stories-data");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// Only sets QuitRequested and prints a line, whereas Unity closes the player.
        /// </summary>
        public static void Quit()
        {
            QuitRequested = true;
            Console.WriteLine("[application] quit");
        }

        /// <summary>
        /// Records and prints the address rather than opening it as Unity does.
        /// </summary>
        public static void OpenURL(string url)
        {
            OpenedUrls.Add(url);
            Console.WriteLine("[application] open " + url);
        }

        internal static void Clear()
        {
            OpenedUrls.Clear();
            QuitRequested = false;
        }

        internal static void ResetSettings()
        {
            Debug.Close();
            PlayerPrefs.Forget();
        }
    }

    public static class Debug
    {
        static TextWriter log;
        static string logPath;

        public static void Log(object message) { Write(message == null ? "Null" : message.ToString()); }

        public static void LogException(Exception e) { Write("Exception: " + e); }

        static void Write(string line)
        {
            lock (Engine.Sync)
            {
                var path = Environment.GetEnvironmentVariable("STANDIN_LOG");
                if (string.IsNullOrEmpty(path)) path = Path.Combine(Application.persistentDataPath, "Player.log");
                if (log == null || logPath != path)
                {
                    log?.Dispose();
                    logPath = path;
                    log = path == "-" ? Console.Error : new StreamWriter(path, true) { AutoFlush = true };
                }
                log.WriteLine(line);
            }
        }

        internal static void Close()
        {
            lock (Engine.Sync)
            {
                if (log != Console.Error) log?.Dispose();
                log = null;
            }
        }
    }

    public static class PlayerPrefs
    {
        static JsonObject data;
        static string file;

        static JsonObject Data
        {
            get
            {
                var path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                if (data == null || file != path)
                {
                    file = path;
                    data = File.Exists(path) ? (JsonNode.Parse(File.ReadAllText(path)) as JsonObject ?? new JsonObject()) : new JsonObject();
                }
                return data;
            }
        }

        internal static void Forget() { data = null; }

        /// <summary>
        /// Each Set or DeleteKey call rewrites the file at once, whereas Unity holds changes until
        /// PlayerPrefs.Save or a normal exit.
        /// </summary>
        static void Save()
        {
            File.WriteAllText(file, Data.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
        }

        public static string GetString(string key)
        {
            lock (Engine.Sync)
            {
                return Data[key] is JsonValue v && v.TryGetValue(out string s) ? s : "";
            }
        }

        public static int GetInt(string key)
        {
            lock (Engine.Sync)
            {
                return Data[key] is JsonValue v && v.TryGetValue(out int i) ? i : 0;
            }
        }

        public static void SetString(string key, string value)
        {
            lock (Engine.Sync)
            {
                Data[key] = value ?? "";
                Save();
            }
        }

        public static void SetInt(string key, int value)
        {
            lock (Engine.Sync)
            {
                Data[key] = value;
                Save();
            }
        }

        public static void DeleteKey(string key)
        {
            lock (Engine.Sync)
            {
                Data.Remove(key);
                Save();
            }
        }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Engine.Prefab(path); }

        public static T Load<T>(string path) where T : Object { return Engine.Prefab(path) as T; }
    }

    public static class Time
    {
        /// <summary>Frames run since the process started.</summary>
        public static int frameCount { get; internal set; }
    }

    public static class Input
    {
        static bool down, up;

        public static Vector3 mousePosition { get; private set; }

        /// <summary>
        /// Only button 0 is reported here, while Unity also reports the other mouse buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }

        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }

        /// <summary>The host's input for the coming frame.</summary>
        public static void Press(Vector3 at) { down = true; mousePosition = at; }

        public static void Release(Vector3 at) { up = true; mousePosition = at; }

        internal static void Clear() { down = false; up = false; }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                var g = GameObject.FindGameObjectWithTag("MainCamera");
                return g == null ? null : g.GetComponent<Camera>();
            }
        }

        public float aspect
        {
            get
            {
                var size = Environment.GetEnvironmentVariable("STANDIN_SCREEN_SIZE");
                var parts = (string.IsNullOrEmpty(size) ? "1920x1080" : size).Split('x');
                return float.Parse(parts[0]) / float.Parse(parts[1]);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public class AsyncOperation
    {
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) { Engine.RequestScene(sceneBuildIndex); }

        public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }

        /// <summary>
        /// The request is passed on at once. The returned operation lacks Unity's progress and
        /// completion members.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            Engine.RequestScene(sceneName);
            return new AsyncOperation();
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.ActiveScene };
        }
    }
}

namespace UnityEngine.Android
{
    /// <summary>A device stand-in: remembers what was asked and what the user granted.</summary>
    public static class Permission
    {
        public const string Microphone = "android.permission.RECORD_AUDIO";
        public static readonly HashSet<string> Granted = new HashSet<string>();
        public static readonly List<string> Requested = new List<string>();

        public static bool HasUserAuthorizedPermission(string permission) { return Granted.Contains(permission); }

        public static void RequestUserPermission(string permission) { Requested.Add(permission); }
    }
}
