// Stand-in for the game's native Android SDK (sign-in, payment, analytics) behind AndroidJavaClass /
// AndroidJavaObject. Register() routes the engine stand-in's Java calls here. The game calls one
// activity method, GetUntiyMessage(code, text); this answers the way the native side does, with
// GameObject.Find(objectName).SendMessage(method, text) on a later frame:
//   2  sign-in: the test account from GAME_TEST_ACCOUNT (key GAME_TEST_ACCOUNT_KEY) comes back to
//      SDKCallBackObj.OnLogin as "100000$account$key"; without the setting the sign-in fails ("0$$").
//   3  charge: recorded and never paid (no payment answer is sent).
//   other codes (app start, create role, guide end, pay, event log): recorded, nothing sent.
// The device's notification service (the game's NotifyService plugin) keeps the scheduled local notifications
// in Notifications: UnityAddNotify adds one by id, UnityRemoveNotify removes it, UnityClearNotification clears all;
// each added and each cleared notification is printed to the console, as the device would show and take them back.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NativeSdkStandIn
{
    public static class NativeSdk
    {
        public const string ActivityClass = "com.unity3d.player.UnityPlayerActivity";
        public const string CallbackObject = "SDKCallBackObj";
        public const int LoginOk = 100000;

        /// <summary>Every GetUntiyMessage call, as "code text" (analytics and charges included).</summary>
        public static readonly List<string> Calls = new List<string>();

        /// <summary>The scheduled local notifications, by id: their text (the last argument but one of UnityAddNotify).</summary>
        public static readonly Dictionary<int, string> Notifications = new Dictionary<int, string>();

        static readonly Queue<KeyValuePair<string, string>> pending = new Queue<KeyValuePair<string, string>>();

        public static void Register()
        {
            AndroidJavaBridge.Handler = Handle;
        }

        static object Handle(string className, string member, object[] args, Type returnType)
        {
            if (member == "currentActivity")
                return new AndroidJavaObject(ActivityClass);
            lock (Notifications)
            {
                if (member == "UnityAddNotify")
                {
                    Notifications[Convert.ToInt32(args[0])] = args[args.Length - 2] as string;
                    Console.WriteLine("NativeSdk: notification " + args[0] + " in " + Convert.ToInt64(args[1]) / 1000 + " s: " + args[args.Length - 2]);
                }
                else if (member == "UnityRemoveNotify" && Notifications.Remove(Convert.ToInt32(args[0])))
                    Console.WriteLine("NativeSdk: notification " + args[0] + " cleared");
                else if (member == "UnityClearNotification")
                {
                    foreach (int id in Notifications.Keys) Console.WriteLine("NativeSdk: notification " + id + " cleared");
                    Notifications.Clear();
                }
            }
            if (member != "GetUntiyMessage" || args == null || args.Length == 0)
                return returnType != null && returnType.IsValueType ? Activator.CreateInstance(returnType) : null;

            int code = Convert.ToInt32(args[0]);
            string text = args.Length > 1 ? args[1] as string : null;
            lock (Calls) Calls.Add(code + " " + text);
            if (code == 2) SignIn();
            return null;
        }

        static void SignIn()
        {
            string account = Environment.GetEnvironmentVariable("GAME_TEST_ACCOUNT");
            string key = Environment.GetEnvironmentVariable("GAME_TEST_ACCOUNT_KEY") ?? "";
            string answer = string.IsNullOrEmpty(account) ? "0$$" : LoginOk + "$" + account + "$" + key;
            Send("OnLogin", answer);
        }

        static void Send(string method, string text)
        {
            lock (pending) pending.Enqueue(new KeyValuePair<string, string>(method, text));
            Messenger.Ensure();
        }

        /// <summary>Delivers the queued answers on the next frame, as Unity delivers native messages.</summary>
        public class Messenger : MonoBehaviour
        {
            static Messenger instance;

            internal static void Ensure()
            {
                if (instance != null) return;
                var go = new GameObject("[NativeSdk]");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<Messenger>();
            }

            void Update()
            {
                while (true)
                {
                    KeyValuePair<string, string> message;
                    lock (pending)
                    {
                        if (pending.Count == 0) return;
                        message = pending.Dequeue();
                    }
                    GameObject target = GameObject.Find(CallbackObject);
                    if (target != null) target.SendMessage(message.Key, message.Value);
                    else Debug.LogWarning("NativeSdk: no " + CallbackObject + " for " + message.Key);
                }
            }
        }
    }
}
