// Stand-in for the Unity engine (not Unity's code): UnityEngine.Assertions and UnityEngine.Analytics
// (imported by the scripts; assertions log like Unity's, analytics sends nothing).
namespace UnityEngine.Assertions
{
    /// <summary>
    /// These checks run in every build; Unity marks its Assert methods Conditional on
    /// UNITY_ASSERTIONS, so they vanish without that symbol.
    /// </summary>
    public static class Assert
    {
        public static bool raiseExceptions { get; set; }
        static void Fail(string message)
        {
            if (raiseExceptions) throw new AssertionException(message);
            Debug.LogAssertion(message);
        }
        public static void IsTrue(bool condition) { if (!condition) Fail("Assertion failed. Value was False"); }
        public static void IsTrue(bool condition, string message) { if (!condition) Fail(message); }
        public static void IsFalse(bool condition) { if (condition) Fail("Assertion failed. Value was True"); }
        public static void IsFalse(bool condition, string message) { if (condition) Fail(message); }
        public static void IsNull<T>(T value) where T : class { if (value != null) Fail("Assertion failed. Value was not Null"); }
        public static void IsNotNull<T>(T value) where T : class { if (value == null) Fail("Assertion failed. Value was Null"); }
        public static void IsNotNull<T>(T value, string message) where T : class { if (value == null) Fail(message); }
        public static void AreEqual<T>(T expected, T actual) { if (!Equals(expected, actual)) Fail("Assertion failed. Values are not equal."); }
        public static void AreEqual<T>(T expected, T actual, string message) { if (!Equals(expected, actual)) Fail(message); }
        public static void AreNotEqual<T>(T expected, T actual) { if (Equals(expected, actual)) Fail("Assertion failed. Values are equal."); }
    }

    public class AssertionException : System.Exception
    {
        public AssertionException(string message) : base(message) { }
    }
}

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok = 0, NotInitialized = 1, AnalyticsDisabled = 2 }

    public static class Analytics
    {
        public static bool enabled { get; set; }
        /// <summary>
        /// Returns AnalyticsDisabled even when enabled is true, where Unity's service answers Ok
        /// for an accepted event.
        /// </summary>
        public static AnalyticsResult CustomEvent(string customEventName) { return AnalyticsResult.AnalyticsDisabled; }
        public static AnalyticsResult CustomEvent(string customEventName, System.Collections.Generic.IDictionary<string, object> eventData) { return AnalyticsResult.AnalyticsDisabled; }
    }
}
