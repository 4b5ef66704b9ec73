// Stand-in for Anti-Cheat Toolkit (CodeStage.AntiCheat.Storage): ObscuredPrefs, encrypted player
// prefs. Here the values are kept, unencrypted, through UnityEngine.PlayerPrefs.
using UnityEngine;

namespace CodeStage.AntiCheat.Storage
{
    public static class ObscuredPrefs
    {
        /// <summary>
        /// Keys are stored unchanged, so these values share plain PlayerPrefs entries; the real
        /// ObscuredPrefs encrypts keys too.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) => PlayerPrefs.GetInt(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0f) => PlayerPrefs.GetFloat(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => PlayerPrefs.GetString(key, defaultValue);
        public static void SetInt(string key, int value) => PlayerPrefs.SetInt(key, value);
        public static void SetFloat(string key, float value) => PlayerPrefs.SetFloat(key, value);
        public static void SetString(string key, string value) => PlayerPrefs.SetString(key, value);
        public static void DeleteAll() => PlayerPrefs.DeleteAll();
    }
}
