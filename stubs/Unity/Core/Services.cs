// Stand-in for Unity's static services (not the engine; a small replacement so the game's scripts run outside Unity):
// Debug (console), Gizmos (no-op editor drawing), Application, Input, SceneManager, PlayerPrefs (a file), JsonUtility.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message ?? "Null");
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + (message ?? "Null"));
    }

    public static class Gizmos
    {
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }

    public static class Application
    {
        public static string persistentDataPath => StandIn.PersistentDataPath;
        public static void Quit() { Debug.Log("Application.Quit"); StandIn.QuitRequested = true; }
    }

    public static class Input
    {
        // True for the one frame after StandIn.PressAnyKey().
        public static bool anyKeyDown { get; internal set; }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> data;
        static string File => Path.Combine(StandIn.PersistentDataPath, "PlayerPrefs.json");
        static Dictionary<string, string> Data => data ??= System.IO.File.Exists(File)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(System.IO.File.ReadAllText(File)) : new Dictionary<string, string>();
        internal static void Forget() => data = null;

        public static string GetString(string key, string defaultValue = "") => Data.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetString(string key, string value) { Data[key] = value; Save(); }
        public static void DeleteAll() { Data.Clear(); Save(); }
        public static void Save() => System.IO.File.WriteAllText(File, JsonSerializer.Serialize(Data));
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals,
        };
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Destroys every object not kept by DontDestroyOnLoad, then runs the scene builder registered under that name.
        public static void LoadScene(string sceneName) => StandIn.LoadScene(sceneName);
    }
}
