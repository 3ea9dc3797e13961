// Stand-in for Unity's UnityEngine.Events (UnityEvent and UnityAction): no Unity runtime here.
// Listeners added in code are kept in a list and really called by Invoke, in the order they were added, after the
// listeners the prefab sets (Unity's persistent calls: a method, public or not, of an object, by name; fields.txt names them).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    internal class PersistentCall
    {
        public Object m_Target;
        public string m_MethodName;
    }

    public abstract class UnityEventBase
    {
        // Copied with the prefab by Instantiate, its targets pointing at their copies.
        [SerializeField] List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();

        internal void AddPersistentListener(Object target, string methodName)
        {
            m_PersistentCalls.Add(new PersistentCall { m_Target = target, m_MethodName = methodName });
        }

        // Each prefab-set listener whose target still exists, with the event's argument when its method takes one.
        protected void InvokePersistent(object[] args)
        {
            foreach (PersistentCall call in m_PersistentCalls.ToArray())
            {
                if (!call.m_Target) continue;
                MethodInfo method = null;
                for (Type t = call.m_Target.GetType(); method == null && t != null; t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == call.m_MethodName && m.GetParameters().Length <= args.Length) { method = m; break; }
                method.Invoke(call.m_Target, method.GetParameters().Length == 0 ? null : args);
            }
        }

        public abstract void RemoveAllListeners();
    }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> m_Calls = new List<UnityAction>();

        public void AddListener(UnityAction call) { m_Calls.Add(call); }

        public void RemoveListener(UnityAction call) { m_Calls.RemoveAll(c => c.Equals(call)); }

        public override void RemoveAllListeners() { m_Calls.Clear(); }

        public void Invoke()
        {
            InvokePersistent(new object[0]);
            // A listener may add or remove listeners while it runs: call the ones present at the start.
            foreach (var call in m_Calls.ToArray())
                call();
        }
    }

    public abstract class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> m_Calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { m_Calls.Add(call); }

        public void RemoveListener(UnityAction<T0> call) { m_Calls.RemoveAll(c => c.Equals(call)); }

        public override void RemoveAllListeners() { m_Calls.Clear(); }

        public void Invoke(T0 arg0)
        {
            InvokePersistent(new object[] { arg0 });
            foreach (var call in m_Calls.ToArray())
                call(arg0);
        }
    }
}
