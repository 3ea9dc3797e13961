// Stand-in for the Unity engine (not Unity's code): finds and calls script messages by name through reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Resolves message names to methods by reflection and caches the result per type, name and
    /// argument count. Only methods declared below MonoBehaviour, Behaviour or Component are
    /// searched. An exception thrown by a called message is logged and swallowed, so the remaining
    /// receivers still run.
    /// </summary>
    internal static class Messages
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<(Type, string, int), MethodInfo> s_Cache = new Dictionary<(Type, string, int), MethodInfo>();

        // The most derived method with this name and argument count (-1: any of 0 or 1), declared below MonoBehaviour.
        internal static MethodInfo Find(Type type, string name, int argCount)
        {
            var key = (type, name, argCount);
            lock (s_Cache)
            {
                MethodInfo found;
                if (s_Cache.TryGetValue(key, out found)) return found;
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(Flags))
                    {
                        if (m.Name != name || m.IsGenericMethodDefinition) continue;
                        int n = m.GetParameters().Length;
                        if (argCount >= 0 ? n == argCount : n <= 1) { found = m; break; }
                    }
                    if (found != null) break;
                }
                s_Cache[key] = found;
                return found;
            }
        }

        // Calls a message with no arguments; exceptions are logged and the caller goes on, as in Unity.
        internal static object Call(Component target, string name)
        {
            MethodInfo m = Find(target.GetType(), name, 0);
            if (m == null) return null;
            return Invoke(target, m, null);
        }

        internal static object Invoke(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
            return null;
        }

        static object[] ArgsFor(MethodInfo m, object value)
        {
            ParameterInfo[] ps = m.GetParameters();
            if (ps.Length == 0) return null;
            if (value == null && ps[0].ParameterType.IsValueType) return new object[] { Activator.CreateInstance(ps[0].ParameterType) };
            if (value != null && !ps[0].ParameterType.IsInstanceOfType(value)) return null;
            return new object[] { value };
        }

        // SendMessage to every MonoBehaviour of an active object. True when one had the method.
        internal static bool Send(GameObject go, string name, object value)
        {
            if (go == null || go.m_Destroyed || !go.activeInHierarchy) return false;
            bool received = false;
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.m_Destroyed) continue;
                MethodInfo m = Find(mb.GetType(), name, value == null ? -1 : 1) ?? Find(mb.GetType(), name, 0);
                if (m == null) continue;
                object[] args = ArgsFor(m, value);
                if (m.GetParameters().Length == 1 && args == null) continue;
                received = true;
                Invoke(mb, m, args);
            }
            return received;
        }

        // Engine notifications (OnTransformChildrenChanged...) to the enabled scripts of one object.
        internal static void SendToSelf(GameObject go, string name)
        {
            if (go == null || go.m_IsAsset || !go.activeInHierarchy) return;
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && !mb.m_Destroyed && mb.m_Enabled && mb.m_Awoken) Call(mb, name);
            }
        }

        internal static IEnumerator CallForEnumerator(MonoBehaviour target, string name, object value)
        {
            MethodInfo m = Find(target.GetType(), name, value == null ? -1 : 1);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + name + "' couldn't be started!");
                return null;
            }
            return Invoke(target, m, ArgsFor(m, value)) as IEnumerator;
        }
    }
}
