// Stand-in for the Unity engine (not Unity's code): yield instructions and async operations for coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal IEnumerator m_Root;
        internal string m_Method;
        internal bool m_Done;
        internal int m_WaitKind;      // 0 next frame, 1 scaled seconds, 2 end of frame, 3 fixed update, 4 condition, 5 async operation (frame start)
        internal int m_WaitFrame;
        internal float m_WaitUntil;
        internal Func<bool> m_Condition;
        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { public WaitForEndOfFrame() { } }
    public sealed class WaitForFixedUpdate : YieldInstruction { public WaitForFixedUpdate() { } }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float m_Until;
        public WaitForSecondsRealtime(float time) { m_Until = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting { get { return Time.realtimeSinceStartup < m_Until; } }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting { get { return !m_Predicate(); } }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting { get { return m_Predicate(); } }
    }

    // Finished at once unless a subclass says otherwise; a coroutine yielding it resumes at the next frame's start.
    public class AsyncOperation : YieldInstruction
    {
        Action<AsyncOperation> m_Completed;
        /// <summary>
        /// The isDone here never reads it, whereas in Unity a scene load with this set to false
        /// holds at 0.9 progress and does not finish.
        /// </summary>
        public bool allowSceneActivation { get; set; } = true;
        /// <summary>
        /// Only stored here; Unity uses it to order queued async loads.
        /// </summary>
        public int priority { get; set; }
        public virtual bool isDone { get { return true; } }
        public virtual float progress { get { return isDone ? 1f : 0f; } }
        public event Action<AsyncOperation> completed
        {
            add { if (isDone) value(this); else m_Completed += value; }
            remove { m_Completed -= value; }
        }
        internal void FireCompleted() { Action<AsyncOperation> c = m_Completed; m_Completed = null; if (c != null) c(this); }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal Object m_Asset;
        public Object asset { get { return m_Asset; } }
    }
}
