// Stand-in for Unity's UnityEngine.Events (UnityEvent and UnityAction): no Unity runtime here.
// Listeners added in code are kept in a list and really called by Invoke, in the order they were added.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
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
            foreach (var call in m_Calls.ToArray())
                call(arg0);
        }
    }
}
