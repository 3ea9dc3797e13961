using UnityEngine;

namespace Assets.Scripts.lib.localData
{
    /// <summary>
    /// Settings of this device, kept in PlayerPrefs under their own prefix so they never meet the
    /// per-account values.
    /// </summary>
    public static class LocalSettingData
    {
        private const string PREFIX = "LocalSetting_";

        public static bool HasKey(string _key)
        {
            return PlayerPrefs.HasKey(PREFIX + _key);
        }

        public static int GetInt(string _key)
        {
            return PlayerPrefs.GetInt(PREFIX + _key);
        }

        public static void SetInt(string _key, int _value)
        {
            PlayerPrefs.SetInt(PREFIX + _key, _value);
        }

        public static string GetString(string _key)
        {
            return PlayerPrefs.GetString(PREFIX + _key);
        }

        public static void SetString(string _key, string _value)
        {
            PlayerPrefs.SetString(PREFIX + _key, _value);
        }
    }
}
