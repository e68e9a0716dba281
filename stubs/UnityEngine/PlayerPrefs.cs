// Stand-in for the Unity engine's PlayerPrefs: kept in memory, written by Save to PlayerPrefs.json
// beside the program, and read back from there by the next run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private sealed class Stored
        {
            public Dictionary<string, string> strings { get; set; }
            public Dictionary<string, float> floats { get; set; }
        }

        private static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
        private static readonly Stored prefs = File.Exists(file)
            ? JsonSerializer.Deserialize<Stored>(File.ReadAllText(file))
            : new Stored { strings = new Dictionary<string, string>(), floats = new Dictionary<string, float>() };

        public static bool HasKey(string key)
        {
            return prefs.strings.ContainsKey(key) || prefs.floats.ContainsKey(key);
        }

        public static string GetString(string key)
        {
            return GetString(key, string.Empty);
        }

        public static string GetString(string key, string defaultValue)
        {
            string value;
            return prefs.strings.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            prefs.floats.Remove(key);
            prefs.strings[key] = value;
        }

        public static float GetFloat(string key)
        {
            float value;
            return prefs.floats.TryGetValue(key, out value) ? value : 0f;
        }

        public static void SetFloat(string key, float value)
        {
            prefs.strings.Remove(key);
            prefs.floats[key] = value;
        }

        public static void DeleteAll()
        {
            prefs.strings.Clear();
            prefs.floats.Clear();
        }

        /// <summary>
        /// Only this call writes the file; Unity also writes its preferences to disk when the
        /// application quits.
        /// </summary>
        public static void Save()
        {
            File.WriteAllText(file, JsonSerializer.Serialize(prefs));
        }
    }
}
