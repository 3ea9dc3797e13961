/*
 * Keeps per-role values in PlayerPrefs under keys built from "LocalAccountServer_",
 * LocalAccountData.Account, the zone from SetServer and the caller's key, all joined by
 * underscores. The account and the zone are read again at every call. So both SetAccount and
 * SetServer must have run for the intended role before any read or write. Changing either one
 * makes later calls use another role's set of values.
 */
using UnityEngine;

namespace Assets.Scripts.lib.localData
{
    /// <summary>
    /// Values kept in PlayerPrefs for the current account (LocalAccountData.SetAccount) on the game
    /// zone set last by SetServer, so each role keeps its own values.
    /// </summary>
    public static class LocalAccountServerData
    {
        /// <summary>
        /// 0 until SetServer runs, the default of an int field.
        /// </summary>
        private static int _server;

        public static void SetServer(int _value)
        {
            _server = _value;
        }

        private static string Key(string _key)
        {
            // Example: account "abc", zone 3 and key "gold" give "LocalAccountServer_abc_3_gold".
            return "LocalAccountServer_" + LocalAccountData.Account + "_" + _server + "_" + _key;
        }

        public static bool HasKey(string _key)
        {
            return PlayerPrefs.HasKey(Key(_key));
        }

        public static void DeleteKey(string _key)
        {
            PlayerPrefs.DeleteKey(Key(_key));
        }

        public static int GetInt(string _key, int _defaultValue = 0)
        {
            return PlayerPrefs.GetInt(Key(_key), _defaultValue);
        }

        public static void SetInt(string _key, int _value)
        {
            PlayerPrefs.SetInt(Key(_key), _value);
        }

        public static float GetFloat(string _key, float _defaultValue)
        {
            return PlayerPrefs.GetFloat(Key(_key), _defaultValue);
        }

        public static void SetFloat(string _key, float _value)
        {
            PlayerPrefs.SetFloat(Key(_key), _value);
        }

        public static string GetString(string _key)
        {
            return PlayerPrefs.GetString(Key(_key));
        }

        public static void SetString(string _key, string _value)
        {
            PlayerPrefs.SetString(Key(_key), _value);
        }
    }
}
