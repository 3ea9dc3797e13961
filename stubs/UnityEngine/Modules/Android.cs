// Stand-in for the Unity engine (not Unity's code): AndroidJavaClass / AndroidJavaObject. There is no Java VM:
// every call goes to AndroidJavaBridge.Handler (class name, member name, arguments, wanted type or null for void),
// which the native SDK stand-in sets; without it, calls return default values.
using System;

namespace UnityEngine
{
    // Stand-in only (not Unity API): where AndroidJavaClass/AndroidJavaObject calls go.
    public static class AndroidJavaBridge
    {
        public static Func<string, string, object[], Type, object> Handler;

        internal static object Call(string className, string member, object[] args, Type returnType)
        {
            Func<string, string, object[], Type, object> h = Handler;
            if (h == null) return null;
            return h(className, member, args ?? new object[0], returnType);
        }

        // A Java object asked for stands for "<class>.<member>" unless the handler gives one, so calls on it reach the handler too.
        internal static T Result<T>(string className, string member, object[] args)
        {
            object value = Call(className, member, args, typeof(T));
            if (typeof(AndroidJavaObject).IsAssignableFrom(typeof(T)) && !(value is AndroidJavaObject))
                value = new AndroidJavaObject(value as string ?? className + "." + member);
            return Convert<T>(value);
        }

        internal static T Convert<T>(object value)
        {
            if (value == null) return default(T);
            if (value is T) return (T)value;
            try { return (T)System.Convert.ChangeType(value, typeof(T), System.Globalization.CultureInfo.InvariantCulture); }
            catch (Exception) { return default(T); }
        }
    }

    public class AndroidJavaException : Exception { public AndroidJavaException(string message) : base(message) { } }

    public class AndroidJavaProxy
    {
        public readonly string javaInterface;
        public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; }
        /// <summary>
        /// This returns null here. Unity's default Invoke looks up a C# method of that name on the
        /// proxy and calls it with the arguments.
        /// </summary>
        public virtual AndroidJavaObject Invoke(string methodName, object[] args) { return null; }
    }

    public class AndroidJavaObject : IDisposable
    {
        internal readonly string m_ClassName;
        internal readonly object[] m_CtorArgs;

        public AndroidJavaObject(string className, params object[] args)
        {
            m_ClassName = className ?? "";
            m_CtorArgs = args ?? new object[0];
        }

        public string ClassName { get { return m_ClassName; } }
        /// <summary>
        /// Both raw handles are IntPtr.Zero in this stub, unlike Unity, which returns the JNI
        /// references to the Java object and class.
        /// </summary>
        public IntPtr GetRawObject() { return IntPtr.Zero; }
        public IntPtr GetRawClass() { return IntPtr.Zero; }

        public void Call(string methodName, params object[] args) { AndroidJavaBridge.Call(m_ClassName, methodName, args, null); }
        public ReturnType Call<ReturnType>(string methodName, params object[] args) { return AndroidJavaBridge.Result<ReturnType>(m_ClassName, methodName, args); }
        public void CallStatic(string methodName, params object[] args) { AndroidJavaBridge.Call(m_ClassName, methodName, args, null); }
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return AndroidJavaBridge.Result<ReturnType>(m_ClassName, methodName, args); }
        public FieldType Get<FieldType>(string fieldName) { return AndroidJavaBridge.Result<FieldType>(m_ClassName, fieldName, new object[0]); }
        public void Set<FieldType>(string fieldName, FieldType val) { AndroidJavaBridge.Call(m_ClassName, fieldName, new object[] { val }, null); }
        public FieldType GetStatic<FieldType>(string fieldName) { return AndroidJavaBridge.Result<FieldType>(m_ClassName, fieldName, new object[0]); }
        public void SetStatic<FieldType>(string fieldName, FieldType val) { AndroidJavaBridge.Call(m_ClassName, fieldName, new object[] { val }, null); }
        /// <summary>
        /// This does nothing here. Unity releases the Java reference the object holds.
        /// </summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public static class AndroidJNI
    {
        public static int AttachCurrentThread() { return 0; }
        public static int DetachCurrentThread() { return 0; }
    }
}
