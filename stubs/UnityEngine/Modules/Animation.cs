// Stand-in for the Unity engine (not Unity's code): Animator and legacy Animation keep their parameters and
// the state last played; a played state runs for its clip's length (1 s for a placeholder clip) on the frame clock.
// As in Unity, a legacy Animation fires its clip's AnimationEvents at their times (each frame after Update) by calling
// the named function on the scripts of its GameObject, and a clip that does not loop stops at its end.
// An Animator's state plays the clip of the state's name once and fires its events the same way; an Animator enabled
// in an active object enters its entry state (m_EntryState, set in prefabs.txt, else its controller's default state,
// controllers.txt '::<state>'), and again each time it is enabled after being disabled or given a controller. A trigger
// moves it along a transition of its controller on that trigger (from its state, or from Any State; controllers.txt gives
// them) and is consumed, as in Unity; a transition without a trigger is taken when its state's clip has played to its end
// (Unity's exit time).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
    public enum AnimationBlendMode { Blend = 0, Additive = 1 }
    public enum AnimationCullingType { AlwaysAnimate = 0, BasedOnRenderers = 1 }
    public enum AnimatorUpdateMode { Normal = 0, AnimatePhysics = 1, UnscaledTime = 2 }
    public enum AnimatorCullingMode { AlwaysAnimate = 0, CullUpdateTransforms = 1, CullCompletely = 2 }
    public enum AnimatorControllerParameterType { Float = 1, Int = 3, Bool = 4, Trigger = 9 }
    public enum AnimatorRecorderMode { Offline = 0, Playback = 1, Record = 2 }

    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(string className)
        {
            Type t = Type.GetType(className);
            return t != null ? CreateInstance(t) : null;
        }
        public static ScriptableObject CreateInstance(Type type) { return (ScriptableObject)Activator.CreateInstance(type, true); }
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
        public void SetDirty() { }
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash) { }
        public virtual void OnStateMachineExit(Animator animator, int stateMachinePathHash) { }
    }

    public struct AnimatorStateInfo
    {
        internal int m_Name;
        internal float m_NormalizedTime, m_Length, m_Speed;
        internal bool m_Loop;
        public bool IsName(string name) { return Animator.StringToHash(name) == m_Name; }
        /// <summary>
        /// All three hashes are the state name's hash here. In Unity, fullPathHash hashes the
        /// layer-qualified path, so it differs from shortNameHash.
        /// </summary>
        public int fullPathHash { get { return m_Name; } }
        public int nameHash { get { return m_Name; } }
        public int shortNameHash { get { return m_Name; } }
        public float normalizedTime { get { return m_NormalizedTime; } }
        public float length { get { return m_Length; } }
        public float speed { get { return m_Speed; } }
        public float speedMultiplier { get { return 1f; } }
        /// <summary>
        /// No state tags exist in this stub: tagHash is 0 and IsTag is always false, where Unity
        /// matches the tag set on the state.
        /// </summary>
        public int tagHash { get { return 0; } }
        public bool loop { get { return m_Loop; } }
        public bool IsTag(string tag) { return false; }
    }

    public struct AnimatorClipInfo
    {
        internal AnimationClip m_Clip;
        public AnimationClip clip { get { return m_Clip; } }
        public float weight { get { return 1f; } }
    }

    public sealed class AnimatorControllerParameter
    {
        internal string m_Name = "";
        public string name { get { return m_Name; } }
        public int nameHash { get { return Animator.StringToHash(m_Name); } }
        public AnimatorControllerParameterType type { get; set; }
        public float defaultFloat { get; set; }
        public int defaultInt { get; set; }
        public bool defaultBool { get; set; }
    }

    public sealed class Animator : Behaviour
    {
        readonly Dictionary<string, AnimatorControllerParameter> m_Params = new Dictionary<string, AnimatorControllerParameter>();
        readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();
        string m_State = "";
        float m_StateStart;
        [SerializeField] string m_EntryState;
        [SerializeField] RuntimeAnimatorController m_Controller;
        [NonSerialized] AnimationClip m_Clip;
        [NonSerialized] float m_EventTime;
        [NonSerialized] int m_Plays;
        [NonSerialized] bool m_Entered;

        static readonly List<Animator> s_Animators = new List<Animator>();

        public Animator() { s_Animators.Add(this); }

        // Called by the frame loop after Update: enters the entry state, fires the events of the state's clip passed
        // since the last frame. An Animator out of the active hierarchy starts again from its entry state.
        internal static void Tick()
        {
            foreach (Animator a in s_Animators.ToArray())
            {
                GameObject go = a.m_GameObject;
                if (!a || go == null || (a.m_Clip == null && string.IsNullOrEmpty(a.EntryState) && !a.HasTransitions)) { s_Animators.Remove(a); continue; }
                if (go.m_IsAsset) continue;
                if (!a.m_Enabled || !go.activeInHierarchy) { a.Disabled(); continue; }
                if (!a.m_Entered && !string.IsNullOrEmpty(a.EntryState)) a.Play(a.EntryState);
                a.Transit();
                AnimationClip clip = a.m_Clip;
                if (clip == null) continue;
                int plays = a.m_Plays;
                float now = (Time.time - a.m_StateStart) * a.speed, from = a.m_EventTime, upTo = Math.Min(now, clip.length);
                a.m_EventTime = upTo;
                Animation.FireEvents(go, clip, from, upTo, () => a.m_Plays == plays);
                if (now >= clip.length && a.m_Plays == plays) a.m_Clip = null;
            }
        }

        bool HasTransitions { get { return m_Controller != null && m_Controller.m_Transitions.Count > 0; } }

        // The state it enters: the one set on it in prefabs.txt, else its controller's default state (Unity's Entry).
        string EntryState { get { return !string.IsNullOrEmpty(m_EntryState) || m_Controller == null ? m_EntryState : m_Controller.m_DefaultState; } }

        // The first transition from the current state (or from Any State, "*") whose trigger is set takes the trigger
        // and plays its state; one without a trigger is taken once its state's clip has played to its end (exit time).
        void Transit()
        {
            if (!HasTransitions) return;
            foreach (string[] t in m_Controller.m_Transitions)
            {
                if (t[1].Length == 0 ? t[0] == m_State && m_Clip == null : (t[0] == "*" || t[0] == m_State) && Get(t[1], false))
                {
                    if (t[1].Length > 0) m_Values[t[1]] = false;
                    Play(t[2]);
                    return;
                }
            }
        }

        // Disabled (its object deactivated or itself switched off): as in Unity it starts again from its entry state when
        // enabled, even within the same frame.
        internal void Disabled() { m_Entered = false; m_Clip = null; }

        public static int StringToHash(string name)
        {
            unchecked
            {
                int h = (int)2166136261;
                foreach (char c in name ?? "") h = (h ^ c) * 16777619;
                return h;
            }
        }

        // A controller given to it starts it again from its entry state, as in Unity.
        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return m_Controller; }
            set { m_Controller = value; m_Entered = false; if (value != null && !s_Animators.Contains(this)) s_Animators.Add(this); }
        }
        public Avatar avatar { get; set; }
        public float speed { get; set; } = 1f;
        public AnimatorUpdateMode updateMode { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }
        public bool applyRootMotion { get; set; }
        public bool isInitialized { get { return true; } }
        public bool hasBoundPlayables { get { return false; } }
        public int layerCount { get { return 1; } }
        /// <summary>
        /// This is stored but ignored, since Disabled always restarts from the entry state. In
        /// Unity, setting it true keeps the current state and parameters across a disable.
        /// </summary>
        public bool keepAnimatorControllerStateOnDisable { get; set; }
        public AnimatorRecorderMode recorderMode { get { return AnimatorRecorderMode.Offline; } }
        public float playbackTime { get; set; }

        public AnimatorControllerParameter[] parameters { get { return new List<AnimatorControllerParameter>(m_Params.Values).ToArray(); } }
        public int parameterCount { get { return m_Params.Count; } }
        public AnimatorControllerParameter GetParameter(int index) { return parameters[index]; }

        void Set(string name, AnimatorControllerParameterType type, object value)
        {
            if (name == null) return;
            if (!m_Params.ContainsKey(name)) m_Params[name] = new AnimatorControllerParameter { m_Name = name, type = type };
            m_Values[name] = value;
        }
        T Get<T>(string name, T dflt) { object v; return name != null && m_Values.TryGetValue(name, out v) && v is T ? (T)v : dflt; }
        string NameOf(int id) { foreach (string n in m_Params.Keys) if (StringToHash(n) == id) return n; return "#" + id; }

        public void SetTrigger(string name)
        {
            Set(name, AnimatorControllerParameterType.Trigger, true);
            if (HasTransitions && !s_Animators.Contains(this)) s_Animators.Add(this);
        }
        public void SetTrigger(int id) { SetTrigger(NameOf(id)); }
        public void ResetTrigger(string name) { Set(name, AnimatorControllerParameterType.Trigger, false); }
        public void ResetTrigger(int id) { ResetTrigger(NameOf(id)); }
        public void SetBool(string name, bool value) { Set(name, AnimatorControllerParameterType.Bool, value); }
        public void SetBool(int id, bool value) { SetBool(NameOf(id), value); }
        public bool GetBool(string name) { return Get(name, false); }
        public bool GetBool(int id) { return GetBool(NameOf(id)); }
        public void SetFloat(string name, float value) { Set(name, AnimatorControllerParameterType.Float, value); }
        public void SetFloat(int id, float value) { SetFloat(NameOf(id), value); }
        /// <summary>
        /// dampTime and deltaTime are ignored and the value is set at once. Unity moves the
        /// parameter toward the value over dampTime.
        /// </summary>
        public void SetFloat(string name, float value, float dampTime, float deltaTime) { SetFloat(name, value); }
        public float GetFloat(string name) { return Get(name, 0f); }
        public float GetFloat(int id) { return GetFloat(NameOf(id)); }
        public void SetInteger(string name, int value) { Set(name, AnimatorControllerParameterType.Int, value); }
        public void SetInteger(int id, int value) { SetInteger(NameOf(id), value); }
        public int GetInteger(string name) { return Get(name, 0); }
        public int GetInteger(int id) { return GetInteger(NameOf(id)); }

        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
        public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }
        public void Play(string stateName, int layer, float normalizedTime)
        {
            m_State = stateName ?? "";
            m_StateStart = Time.time - (float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime);
            m_Clip = Assets.Load(m_State, typeof(AnimationClip), null) as AnimationClip;
            m_EventTime = Time.time - m_StateStart - 1e-4f;
            m_Plays++;
            m_Entered = true;
            if (!s_Animators.Contains(this)) s_Animators.Add(this);
        }
        public void Play(int stateNameHash) { Play(stateNameHash, -1, float.NegativeInfinity); }
        public void Play(int stateNameHash, int layer) { Play(stateNameHash, layer, float.NegativeInfinity); }
        public void Play(int stateNameHash, int layer, float normalizedTime) { Play("#" + stateNameHash, layer, normalizedTime); m_StateHash = stateNameHash; }
        int? m_StateHash;
        public void PlayInFixedTime(string stateName, int layer, float fixedTime) { Play(stateName, layer, fixedTime); }
        /// <summary>
        /// Cross-fades here switch to the state at once and ignore transitionDuration, so
        /// IsInTransition stays false. Unity blends the two states over the duration.
        /// </summary>
        public void CrossFade(string stateName, float transitionDuration) { Play(stateName); }
        public void CrossFade(string stateName, float transitionDuration, int layer) { Play(stateName, layer); }
        public void CrossFade(int stateNameHash, float transitionDuration) { Play(stateNameHash); }
        public void CrossFadeInFixedTime(string stateName, float transitionDuration) { Play(stateName); }
        public void Rebind() { m_Values.Clear(); m_State = ""; }
        /// <summary>
        /// This does nothing here. In Unity it advances the Animator by deltaTime, whereas state
        /// time here follows Time.time alone.
        /// </summary>
        public void Update(float deltaTime) { }
        public void StartRecording(int frameCount) { }
        public void StopRecording() { }
        public void StartPlayback() { }
        public void StopPlayback() { }
        public void Stop() { }
        /// <summary>
        /// This is always true here. Unity returns false for a hash that names no state in the
        /// layer.
        /// </summary>
        public bool HasState(int layerIndex, int stateID) { return true; }
        public bool IsInTransition(int layerIndex) { return false; }
        public string GetLayerName(int layerIndex) { return "Base Layer"; }
        /// <summary>
        /// Only one layer exists, so any name gives 0. Unity gives -1 for a layer name it does not
        /// have.
        /// </summary>
        public int GetLayerIndex(string layerName) { return 0; }
        public float GetLayerWeight(int layerIndex) { return 1f; }
        public void SetLayerWeight(int layerIndex, float weight) { }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            float t = (Time.time - m_StateStart) * speed;
            int hash = m_StateHash.HasValue && m_State.StartsWith("#") ? m_StateHash.Value : StringToHash(m_State);
            // Length is fixed at 1, and normalizedTime is elapsed seconds times speed, not divided
            // by the clip's length. For example, 2.5 s into a 4 s clip at speed 1 gives 2.5 here,
            // where Unity's time over length gives 0.625.
            return new AnimatorStateInfo { m_Name = hash, m_NormalizedTime = t < 0f ? 0f : t, m_Length = 1f, m_Speed = speed };
        }
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) { return new[] { new AnimatorClipInfo { m_Clip = new AnimationClip { name = m_State } } }; }
        public AnimatorClipInfo[] GetNextAnimatorClipInfo(int layerIndex) { return new AnimatorClipInfo[0]; }
        /// <summary>
        /// No StateMachineBehaviours exist in this stub, so these give null and an empty array.
        /// Unity returns the behaviours placed on the controller's states.
        /// </summary>
        public T GetBehaviour<T>() where T : StateMachineBehaviour { return null; }
        public T[] GetBehaviours<T>() where T : StateMachineBehaviour { return new T[0]; }
        public Transform GetBoneTransform(HumanBodyBones humanBoneId) { return null; }
    }

    public enum HumanBodyBones { Hips = 0, Spine = 7, Chest = 8, Neck = 9, Head = 10, LeftHand = 17, RightHand = 18, LastBone = 55 }

    public class Avatar : Object { public bool isValid { get { return true; } } public bool isHuman { get { return false; } } }

    public class TrackedReference
    {
        public static bool operator ==(TrackedReference x, TrackedReference y) { return ReferenceEquals(x, y); }
        public static bool operator !=(TrackedReference x, TrackedReference y) { return !ReferenceEquals(x, y); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public static implicit operator bool(TrackedReference exists) { return !ReferenceEquals(exists, null); }
    }

    public sealed class AnimationState : TrackedReference
    {
        internal Animation m_Owner;
        internal float m_Start;
        internal bool m_Playing;
        internal float m_Time;
        internal bool m_TimeSet;
        internal float m_EventTime;
        internal int m_Plays;

        public AnimationClip clip { get; internal set; }
        public string name { get; set; }
        public bool enabled { get { return m_Playing; } set { m_Playing = value; } }
        public float weight { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
        public float speed { get; set; } = 1f;
        public int layer { get; set; }
        public AnimationBlendMode blendMode { get; set; }
        public float length { get { return clip != null ? clip.length : 1f; } }
        public float time
        {
            get { return m_Playing ? (Time.time - m_Start) * speed : m_Time; }
            set { m_Time = value; m_Start = Time.time - (speed != 0f ? value / speed : 0f); }
        }
        public float normalizedTime { get { return length > 0f ? time / length : 0f; } set { time = value * length; } }
        public float normalizedSpeed { get { return length > 0f ? speed / length : 0f; } set { speed = value * length; } }
        internal bool Running
        {
            get
            {
                if (!m_Playing) return false;
                WrapMode w = wrapMode != WrapMode.Default ? wrapMode : (m_Owner != null ? m_Owner.wrapMode : WrapMode.Default);
                if (w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever) return true;
                return time < length;
            }
        }
        public void AddMixingTransform(Transform mix) { }
        public void AddMixingTransform(Transform mix, bool recursive) { }
        public void RemoveMixingTransform(Transform mix) { }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> m_States = new List<AnimationState>();
        AnimationClip m_Clip;

        public AnimationClip clip { get { return m_Clip; } set { m_Clip = value; if (value != null && GetState(value.name) == null) AddClip(value, value.name); } }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public bool animatePhysics { get; set; }
        public AnimationCullingType cullingType { get; set; }
        public Bounds localBounds { get; set; }
        public int GetClipCount() { return m_States.Count; }

        // The default clip (clip, set in the prefab) is one of its states, as in Unity; on a prefab placeholder a clip the
        // scripts name exists as a blank 1 s clip with the events clips.txt gives it (in Unity the clips set on the
        // component carry their AnimationEvents).
        AnimationState GetState(string name)
        {
            foreach (AnimationState s in m_States) if (s.name == name) return s;
            if (name == null) return null;
            AnimationClip clip;
            if (m_Clip != null && m_Clip.name == name) clip = m_Clip;
            else if (m_GameObject != null && m_GameObject.m_IsPlaceholder) clip = (AnimationClip)Assets.Load(name, typeof(AnimationClip), null);
            else return null;
            AnimationState made = new AnimationState { m_Owner = this, name = name, clip = clip };
            m_States.Add(made);
            return made;
        }

        public AnimationState this[string name] { get { return GetState(name); } }

        public void AddClip(AnimationClip clip, string newName)
        {
            if (clip == null) return;
            AnimationState s = GetState(newName);
            if (s == null) { s = new AnimationState { m_Owner = this, name = newName }; m_States.Add(s); }
            s.clip = clip;
            if (m_Clip == null) m_Clip = clip;
        }
        public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame) { AddClip(clip, newName); }
        public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame, bool addLoopFrame) { AddClip(clip, newName); }
        public void RemoveClip(string clipName) { m_States.RemoveAll(s => s.name == clipName); }
        public void RemoveClip(AnimationClip clip) { m_States.RemoveAll(s => s.clip == clip); }
        public AnimationClip GetClip(string name) { AnimationState s = GetState(name); return s != null ? s.clip : null; }

        public bool isPlaying { get { foreach (AnimationState s in m_States) if (s.Running) return true; return false; } }
        public bool IsPlaying(string name) { AnimationState s = GetState(name); return s != null && s.Running; }

        public bool Play() { return m_Clip != null ? Play(m_Clip.name) : false; }
        public bool Play(PlayMode mode) { return Play(); }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
        public bool Play(string animation, PlayMode mode)
        {
            AnimationState s = GetState(animation);
            if (s == null) return false;
            // Every other state stops, whatever its layer and whatever mode says. Unity's
            // StopSameLayer stops only the states on the same layer.
            foreach (AnimationState o in m_States) if (o != s) o.m_Playing = false;
            s.m_Playing = true;
            s.m_Start = Time.time;
            s.m_EventTime = -1f;
            s.m_Plays++;
            if (!s_Playing.Contains(this)) s_Playing.Add(this);
            return true;
        }

        static readonly List<Animation> s_Playing = new List<Animation>();

        // Called by the frame loop after Update: fires the events passed since the last frame.
        internal static void Tick()
        {
            foreach (Animation a in s_Playing.ToArray())
            {
                if (a && a.enabled && a.gameObject.activeInHierarchy) a.FireEvents();
                if (!a || !a.m_States.Exists(s => s.m_Playing)) s_Playing.Remove(a);
            }
        }

        void FireEvents()
        {
            foreach (AnimationState s in m_States.ToArray())
            {
                if (!s.m_Playing || s.clip == null) continue;
                bool running = s.Running;
                float upTo = running ? s.time : s.length, from = s.m_EventTime;
                s.m_EventTime = upTo;
                int plays = s.m_Plays;
                FireEvents(gameObject, s.clip, from, upTo, () => s.m_Playing && s.m_Plays == plays);
                // An event that played the state again (another clip under its name) leaves it playing.
                if (!running && s.m_Plays == plays) s.m_Playing = false;
            }
        }

        // Fires the clip's events whose times (each loop of the clip) fall in (from, upTo], while playing() holds
        // (an event may stop or replay its clip). Shared by Animation and Animator.
        internal static void FireEvents(GameObject go, AnimationClip clip, float from, float upTo, Func<bool> playing)
        {
            float len = clip.length;
            int first = len > 0f && from > 0f ? (int)(from / len) : 0, last = len > 0f ? (int)(upTo / len) : 0;
            for (int k = first; k <= last; k++)
                foreach (AnimationEvent e in clip.events)
                {
                    float at = k * len + e.time;
                    if (at > from && at <= upTo && playing()) SendEvent(go, e);
                }
        }

        // The function gets the parameter its signature asks for, as Unity passes it.
        static void SendEvent(GameObject go, AnimationEvent e)
        {
            foreach (Component c in go.GetComponents<MonoBehaviour>())
            {
                System.Reflection.MethodInfo m = c ? Messages.Find(c.GetType(), e.functionName, -1) : null;
                if (m == null) continue;
                var ps = m.GetParameters();
                object arg = null;
                if (ps.Length == 1)
                {
                    Type t = ps[0].ParameterType;
                    if (t == typeof(string)) arg = e.stringParameter;
                    else if (t == typeof(float)) arg = e.floatParameter;
                    else if (t == typeof(int) || t.IsEnum) arg = t.IsEnum ? Enum.ToObject(t, e.intParameter) : (object)e.intParameter;
                    else if (t == typeof(AnimationEvent)) arg = e;
                    else if (typeof(Object).IsAssignableFrom(t)) arg = e.objectReferenceParameter;
                    else continue;
                }
                Messages.Invoke(c, m, ps.Length == 1 ? new[] { arg } : null);
            }
        }
        /// <summary>
        /// There is no fade here: the state plays at once and all others stop, where Unity fades
        /// the weights over fadeLength.
        /// </summary>
        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation); }
        /// <summary>
        /// This plays at once rather than after the current states finish, and the queue mode is
        /// ignored. Unity queues the clip to start once the others complete.
        /// </summary>
        public AnimationState PlayQueued(string animation) { Play(animation); return GetState(animation); }
        public AnimationState PlayQueued(string animation, QueueMode queue) { return PlayQueued(animation); }
        public AnimationState CrossFadeQueued(string animation) { return PlayQueued(animation); }
        public AnimationState CrossFadeQueued(string animation, float fadeLength) { return PlayQueued(animation); }
        /// <summary>
        /// Blending does nothing in this stub. Unity fades the state's weight toward targetWeight.
        /// </summary>
        public void Blend(string animation) { }
        public void Blend(string animation, float targetWeight) { }
        public void Blend(string animation, float targetWeight, float fadeLength) { }
        public void Stop() { foreach (AnimationState s in m_States) { s.m_Time = 0f; s.m_Playing = false; } }
        public void Stop(string name) { AnimationState s = GetState(name); if (s != null) { s.m_Time = 0f; s.m_Playing = false; } }
        public void Rewind() { foreach (AnimationState s in m_States) s.time = 0f; }
        public void Rewind(string name) { AnimationState s = GetState(name); if (s != null) s.time = 0f; }
        /// <summary>
        /// This does nothing here. Unity samples the current animation state and applies it to the
        /// object.
        /// </summary>
        public void Sample() { }
        public void SyncLayer(int layer) { }
        public IEnumerator GetEnumerator() { return m_States.ToArray().GetEnumerator(); }
    }
}
