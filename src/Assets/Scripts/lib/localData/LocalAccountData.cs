/*
 * Keeps per-account values in PlayerPrefs by putting "LocalAccount_", the account given to
 * SetAccount and "_" before each key. Key reads _account at every call, so SetAccount must run
 * before an account's values are read or written. Values written before a switch stay under the
 * account that was set then.
 */
using UnityEngine;

namespace Assets.Scripts.lib.localData
{
    /// <summary>
    /// Values kept in PlayerPrefs for the account set last by SetAccount, so two accounts on one
    /// device keep their own values.
    /// </summary>
    public static class LocalAccountData
    {
        private static string _account = string.Empty;

        /// <summary>
        /// Internal so LocalAccountServerData can build its keys from the same account.
        /// </summary>
        internal static string Account
        {
            get { return _account; }
        }

        public static void SetAccount(string _value)
        {
            _account = _value;
        }

        private static string Key(string _key)
        {
            // Example: account "abc" and key "gold" give "LocalAccount_abc_gold".
            return "LocalAccount_" + _account + "_" + _key;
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
