// Stand-in for the Unity engine's PlayerPrefs (UnityEngine): int, float and string values by key,
// written as JSON to PlayerPrefs.FilePath on every change, so a save survives a restart.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        sealed class Store
        {
            public Dictionary<string, int> Int { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> Float { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> String { get; set; } = new Dictionary<string, string>();
        }

        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            NumberHandling = System.Text.Json.Serialization.JsonNumberHandling.AllowNamedFloatingPointLiterals,
        };

        static string filePath;
        static string loadedFrom;
        static Store store;

        // Host side: where the values live (default persistentDataPath/playerprefs.json); setting it
        // (even to the same path) reads the file afresh, as after a restart.
        public static string FilePath
        {
            get => filePath ?? Path.Combine(Application.persistentDataPath, "playerprefs.json");
            set
            {
                filePath = value;
                store = null;
            }
        }

        static Store Data
        {
            get
            {
                string path = FilePath;
                if (store != null && loadedFrom == path) return store;
                loadedFrom = path;
                store = null;
                try
                {
                    if (File.Exists(path)) store = JsonSerializer.Deserialize<Store>(File.ReadAllText(path), options);
                }
                catch (Exception e) when (e is IOException || e is JsonException)
                {
                    Debug.LogWarning("PlayerPrefs: could not read " + path + ": " + e.Message);
                }
                store ??= new Store();
                store.Int ??= new Dictionary<string, int>();
                store.Float ??= new Dictionary<string, float>();
                store.String ??= new Dictionary<string, string>();
                return store;
            }
        }

        static void Write()
        {
            string path = FilePath;
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            Directory.CreateDirectory(dir);
            string tmp = path + ".tmp";
            File.WriteAllText(tmp, JsonSerializer.Serialize(Data, options));
            File.Move(tmp, path, true);
        }

        static void Set<T>(Dictionary<string, T> target, string key, T value)
        {
            Store s = Data;
            s.Int.Remove(key);
            s.Float.Remove(key);
            s.String.Remove(key);
            target[key] = value;
            Write();
        }

        public static int GetInt(string key, int defaultValue = 0) => Data.Int.TryGetValue(key, out int v) ? v : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Data.Float.TryGetValue(key, out float v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Data.String.TryGetValue(key, out string v) ? v : defaultValue;

        public static void SetInt(string key, int value) => Set(Data.Int, key, value);
        public static void SetFloat(string key, float value) => Set(Data.Float, key, value);
        public static void SetString(string key, string value) => Set(Data.String, key, value ?? "");

        public static void DeleteAll()
        {
            Store s = Data;
            s.Int.Clear();
            s.Float.Clear();
            s.String.Clear();
            Write();
        }
    }
}
