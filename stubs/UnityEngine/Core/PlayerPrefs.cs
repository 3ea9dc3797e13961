// Stand-in for the Unity engine (not Unity's code): PlayerPrefs kept in a JSON file in Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public class PlayerPrefsException : Exception { public PlayerPrefsException(string error) : base(error) { } }

    public sealed class PlayerPrefs
    {
        sealed class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        static Store s_Store;
        static readonly object s_Lock = new object();

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Store Data
        {
            get
            {
                if (s_Store != null) return s_Store;
                try { if (File.Exists(FilePath)) s_Store = JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)); }
                catch (Exception e) { Debug.LogWarning("PlayerPrefs: " + e.Message); }
                return s_Store ?? (s_Store = new Store());
            }
        }

        internal static void Unload() { lock (s_Lock) s_Store = null; }

        static void Remove(string key) { Store d = Data; d.Ints.Remove(key); d.Floats.Remove(key); d.Strings.Remove(key); }

        public static void SetInt(string key, int value) { lock (s_Lock) { Remove(key); Data.Ints[key] = value; } }
        public static void SetFloat(string key, float value) { lock (s_Lock) { Remove(key); Data.Floats[key] = value; } }
        public static void SetString(string key, string value) { lock (s_Lock) { Remove(key); Data.Strings[key] = value ?? ""; } }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { lock (s_Lock) { int v; return Data.Ints.TryGetValue(key, out v) ? v : defaultValue; } }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { lock (s_Lock) { float v; return Data.Floats.TryGetValue(key, out v) ? v : defaultValue; } }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { lock (s_Lock) { string v; return Data.Strings.TryGetValue(key, out v) ? v : defaultValue; } }

        public static bool HasKey(string key) { lock (s_Lock) { Store d = Data; return d.Ints.ContainsKey(key) || d.Floats.ContainsKey(key) || d.Strings.ContainsKey(key); } }
        public static void DeleteKey(string key) { lock (s_Lock) Remove(key); }
        public static void DeleteAll() { lock (s_Lock) s_Store = new Store(); }

        public static void Save()
        {
            lock (s_Lock)
            {
                try
                {
                    Directory.CreateDirectory(Application.persistentDataPath);
                    File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));
                }
                catch (Exception e) { Debug.LogWarning("PlayerPrefs.Save: " + e.Message); }
            }
        }
    }
}
