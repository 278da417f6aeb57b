// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): time, input, screen,
// PlayerPrefs kept in a file, Resources as blank placeholders, WWW over HttpClient and scene loads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>Fed by the host for one frame at a time.</summary>
    public static class Input
    {
        static Touch[] current = new Touch[0];
        public static Touch[] touches => current.ToArray();
        public static int touchCount => current.Length;
        public static Vector3 mousePosition;
        public static void Feed(params Touch[] frameTouches) { current = frameTouches; }
    }

    public static class Screen
    {
        public static int width = 1280;
    }

    public static class Application
    {
        public static void Quit() { Engine.quit = true; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("log: " + message);
    }

    /// <summary>Values kept in a JSON file, so a second start sees what the first saved.</summary>
    public static class PlayerPrefs
    {
        static string file = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.json";
        static Dictionary<string, JsonElement> values;

        /// <summary>The file's path; setting it reads the values anew.</summary>
        public static string path
        {
            get => file;
            set { file = value; values = null; }
        }

        static Dictionary<string, JsonElement> Values =>
            values ??= File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)) : new Dictionary<string, JsonElement>();

        static void Set(string key, object value)
        {
            Values[key] = JsonSerializer.SerializeToElement(value);
            File.WriteAllText(file, JsonSerializer.Serialize(Values));
        }

        public static int GetInt(string key, int defaultValue = 0) =>
            Values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : defaultValue;
        public static string GetString(string key, string defaultValue = "") =>
            Values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
    }

    /// <summary>Assets are blank placeholders named as the asset; a sprite sheet holds slices sheet_0, sheet_1, ...</summary>
    public static class Resources
    {
        static readonly Dictionary<string, int> sheets = new Dictionary<string, int>
        {
            ["sprites/comida"] = 42, ["sprites/comidaLocked"] = 42, ["sprites/a"] = 29, ["sprites/aLocked"] = 29, ["sprites/bricks"] = 42,
        };
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path, Type type)
        {
            if (!loaded.TryGetValue(path, out Object asset))
            {
                asset = (Object)Activator.CreateInstance(type);
                asset.name = path.Substring(path.LastIndexOf('/') + 1);
                loaded[path] = asset;
            }
            return asset;
        }

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        public static T[] LoadAll<T>(string path) where T : Object
        {
            if (!sheets.TryGetValue(path, out int count)) return new[] { Load<T>(path) };
            string sheet = path.Substring(path.LastIndexOf('/') + 1);
            return Enumerable.Range(0, count).Select(i => Load<T>(path + "/" + sheet + "_" + i)).ToArray();
        }
    }

    /// <summary>Fetches its URL at once with HttpClient, which honours the http_proxy setting.</summary>
    public class WWW
    {
        public string text = "";
        public string error;

        public WWW(string url)
        {
            try
            {
                using HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
                using HttpResponseMessage answer = client.GetAsync(url).GetAwaiter().GetResult();
                text = answer.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                if (!answer.IsSuccessStatusCode) error = (int)answer.StatusCode + " " + answer.ReasonPhrase;
            }
            catch (Exception e) { error = e.Message; }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        /// <summary>The host's part: builds the named scene's objects.</summary>
        public static Action<string> builder;

        /// <summary>The load happens at the end of the frame.</summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) { Engine.pendingScene = sceneName; }
    }
}
