// Stand-in for the AppsFlyer Unity plugin: the four static calls the scripts make. Each call is
// recorded in Sent; nothing leaves this machine.
using System.Collections.Generic;

public static class AppsFlyer
{
    /// <summary>One line a call: the call's name and its arguments.</summary>
    public static readonly List<string> Sent = new List<string>();

    public static void setAppsFlyerKey(string key)
    {
        Record("setAppsFlyerKey", key);
    }

    public static void setAppID(string appleAppId)
    {
        Record("setAppID", appleAppId);
    }

    public static void init(string devKey, string callbackObject)
    {
        Record("init", devKey + " " + callbackObject);
    }

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        var values = new List<string>();
        if (eventValues != null)
            foreach (var pair in eventValues) values.Add(pair.Key + "=" + pair.Value);
        Record("trackRichEvent", eventName + " {" + string.Join(",", values) + "}");
    }

    static void Record(string call, string args)
    {
        lock (Sent) Sent.Add(call + " " + args);
    }
}
