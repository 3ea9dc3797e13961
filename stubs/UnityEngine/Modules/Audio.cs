// Stand-in for the Unity engine (not Unity's code): audio and particle components keep the values set
// on them; nothing sounds or is emitted. A clip plays for its length on the frame clock.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Audio, particle and legacy emitter components reduced to stored settings and flags.
    /// AudioSource derives its time and playing state from the start time that Play and Stop set on
    /// the frame clock. ParticleSystem keeps playing, paused and time flags on itself, or on every
    /// ParticleSystem beneath it. Main and emission module settings are held per system in weak
    /// tables, so copies of a module struct share them.
    /// </summary>
    public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }
    public enum ParticleSystemRenderMode { Billboard = 0, Stretch = 1, HorizontalBillboard = 2, VerticalBillboard = 3, Mesh = 4, None = 5 }
    public enum ParticleSystemSimulationSpace { Local = 0, World = 1, Custom = 2 }
    public enum ParticleSystemStopBehavior { StopEmittingAndClear = 0, StopEmitting = 1 }
    public enum ParticleSystemScalingMode { Hierarchy = 0, Local = 1, Shape = 2 }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }

    public sealed class AudioSource : Behaviour
    {
        float m_Start = -1f;
        bool m_Paused;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float spatialBlend { get; set; }
        public int priority { get; set; } = 128;
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public AudioRolloffMode rolloffMode { get; set; }
        public bool ignoreListenerPause { get; set; }
        public bool ignoreListenerVolume { get; set; }
        public bool bypassEffects { get; set; }
        public float time
        {
            // Elapsed frame time since Play, with no wrap at the clip length, unlike Unity, where
            // it is the position in the clip. A 2 s looping clip started at 3 s reads 4 here at
            // Time.time 7, and 0 in Unity.
            get { return m_Start < 0f ? 0f : Time.time - m_Start; }
            set { m_Start = Time.time - value; }
        }
        public bool isPlaying
        {
            get
            {
                if (m_Start < 0f || m_Paused) return false;
                float len = clip != null ? clip.length : 0f;
                return loop || Time.time - m_Start < len;
            }
        }
        public void Play() { m_Start = Time.time; m_Paused = false; }
        /// <summary>
        /// The delay is ignored and playback starts at once, whereas Unity waits that many samples.
        /// </summary>
        public void Play(ulong delay) { Play(); }
        public void PlayDelayed(float delay) { m_Start = Time.time + delay; m_Paused = false; }
        /// <summary>
        /// Does nothing here, while Unity plays the clip once on top of the current sound.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public void Stop() { m_Start = -1f; m_Paused = false; }
        public void Pause() { m_Paused = true; }
        public void UnPause() { m_Paused = false; }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }

    public sealed class ParticleSystem : Component
    {
        bool m_Playing, m_Paused;
        float m_Time;
        [NonSerialized] MainModule m_Main;
        [NonSerialized] EmissionModule m_Emission;

        public ParticleSystem() { m_Main = new MainModule(this); m_Emission = new EmissionModule(this); }

        public bool isPlaying { get { return m_Playing && !m_Paused; } }
        public bool isPaused { get { return m_Paused; } }
        public bool isStopped { get { return !m_Playing; } }
        public bool isEmitting { get { return isPlaying; } }
        /// <summary>
        /// Always 0 here, where Unity reports the live particle count.
        /// </summary>
        public int particleCount { get { return 0; } }
        public float time { get { return m_Time; } set { m_Time = value; } }
        public float duration { get { return m_Main.duration; } }
        public bool loop { get { return m_Main.loop; } set { m_Main.loop = value; } }
        public float playbackSpeed { get { return m_Main.simulationSpeed; } set { m_Main.simulationSpeed = value; } }
        public Color startColor { get { return m_Main.startColorValue; } set { m_Main.startColorValue = value; } }
        /// <summary>
        /// Not linked to main.startSize as in Unity. This and the legacy settings below,
        /// emissionRate and playOnAwake included, are separate values.
        /// </summary>
        public float startSize { get; set; } = 1f;
        public float startSpeed { get; set; } = 5f;
        public float startLifetime { get; set; } = 5f;
        public float startDelay { get; set; }
        public float emissionRate { get; set; } = 10f;
        public bool enableEmission { get { return m_Emission.enabled; } set { m_Emission.enabled = value; } }
        public bool playOnAwake { get; set; } = true;
        public int maxParticles { get; set; } = 1000;
        public ParticleSystemSimulationSpace simulationSpace { get; set; }
        public MainModule main { get { return m_Main; } }
        public EmissionModule emission { get { return m_Emission; } }

        ParticleSystem[] Tree(bool withChildren)
        {
            return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
        }

        public void Play() { Play(true); }
        public void Play(bool withChildren) { foreach (ParticleSystem p in Tree(withChildren)) { p.m_Playing = true; p.m_Paused = false; } }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { foreach (ParticleSystem p in Tree(withChildren)) p.m_Playing = false; }
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior) { Stop(withChildren); }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren) { foreach (ParticleSystem p in Tree(withChildren)) p.m_Paused = true; }
        public void Clear() { Clear(true); }
        public void Clear(bool withChildren) { }
        public bool IsAlive() { return IsAlive(true); }
        /// <summary>
        /// True only while some system in the tree is flagged playing. Unity also counts particles
        /// still alive after Stop.
        /// </summary>
        public bool IsAlive(bool withChildren) { foreach (ParticleSystem p in Tree(withChildren)) if (p.m_Playing) return true; return false; }
        public void Emit(int count) { }
        public void Simulate(float t) { Simulate(t, true, true); }
        public void Simulate(float t, bool withChildren) { Simulate(t, withChildren, true); }
        public void Simulate(float t, bool withChildren, bool restart) { Simulate(t, withChildren, restart, true); }
        public void Simulate(float t, bool withChildren, bool restart, bool fixedTimeStep)
        {
            foreach (ParticleSystem p in Tree(withChildren)) { p.m_Time = restart ? t : p.m_Time + t; p.m_Paused = true; p.m_Playing = true; }
        }

        public struct MinMaxCurve
        {
            public MinMaxCurve(float constant) { this.constant = constant; constantMin = constant; constantMax = constant; }
            public MinMaxCurve(float min, float max) { constant = max; constantMin = min; constantMax = max; }
            public float constant { get; set; }
            public float constantMin { get; set; }
            public float constantMax { get; set; }
            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }

        public struct MinMaxGradient
        {
            public MinMaxGradient(Color color) { this.color = color; colorMin = color; colorMax = color; }
            public Color color { get; set; }
            public Color colorMin { get; set; }
            public Color colorMax { get; set; }
            public static implicit operator MinMaxGradient(Color color) { return new MinMaxGradient(color); }
        }

        public struct MainModule
        {
            readonly ParticleSystem m_Owner;
            internal MainModule(ParticleSystem owner) { m_Owner = owner; }
            sealed class Values
            {
                public float duration = 5f, simulationSpeed = 1f; public bool loop = true, playOnAwake = true; public Color startColor = Color.white;
                public MinMaxCurve startSize = 1f, startSpeed = 5f, startLifetime = 5f, startDelay = 0f, startRotation = 0f;
                public int maxParticles = 1000; public ParticleSystemSimulationSpace space; public ParticleSystemScalingMode scaling;
            }
            static readonly System.Runtime.CompilerServices.ConditionalWeakTable<ParticleSystem, Values> s_Values = new System.Runtime.CompilerServices.ConditionalWeakTable<ParticleSystem, Values>();
            Values V { get { return s_Values.GetValue(m_Owner, _ => new Values()); } }
            public float duration { get { return V.duration; } set { V.duration = value; } }
            public bool loop { get { return V.loop; } set { V.loop = value; } }
            public bool playOnAwake { get { return V.playOnAwake; } set { V.playOnAwake = value; } }
            public float simulationSpeed { get { return V.simulationSpeed; } set { V.simulationSpeed = value; } }
            internal Color startColorValue { get { return V.startColor; } set { V.startColor = value; } }
            public MinMaxGradient startColor { get { return new MinMaxGradient(V.startColor); } set { V.startColor = value.color; } }
            public MinMaxCurve startSize { get { return V.startSize; } set { V.startSize = value; } }
            public MinMaxCurve startSpeed { get { return V.startSpeed; } set { V.startSpeed = value; } }
            public MinMaxCurve startLifetime { get { return V.startLifetime; } set { V.startLifetime = value; } }
            public MinMaxCurve startDelay { get { return V.startDelay; } set { V.startDelay = value; } }
            public MinMaxCurve startRotation { get { return V.startRotation; } set { V.startRotation = value; } }
            public int maxParticles { get { return V.maxParticles; } set { V.maxParticles = value; } }
            public ParticleSystemSimulationSpace simulationSpace { get { return V.space; } set { V.space = value; } }
            public ParticleSystemScalingMode scalingMode { get { return V.scaling; } set { V.scaling = value; } }
        }

        public struct EmissionModule
        {
            readonly ParticleSystem m_Owner;
            internal EmissionModule(ParticleSystem owner) { m_Owner = owner; }
            sealed class Values { public bool enabled = true; public MinMaxCurve rate = 10f; }
            static readonly System.Runtime.CompilerServices.ConditionalWeakTable<ParticleSystem, Values> s_Values = new System.Runtime.CompilerServices.ConditionalWeakTable<ParticleSystem, Values>();
            Values V { get { return s_Values.GetValue(m_Owner, _ => new Values()); } }
            public bool enabled { get { return V.enabled; } set { V.enabled = value; } }
            public MinMaxCurve rateOverTime { get { return V.rate; } set { V.rate = value; } }
            public MinMaxCurve rate { get { return V.rate; } set { V.rate = value; } }
        }
    }

    public sealed class ParticleSystemRenderer : Renderer
    {
        public ParticleSystemRenderMode renderMode { get; set; }
        public Mesh mesh { get; set; }
        public float lengthScale { get; set; } = 2f;
        public float maxParticleSize { get; set; } = 0.5f;
    }

    public class ParticleEmitter : Component
    {
        public bool emit { get; set; } = true;
        public bool enabled { get; set; } = true;
        public float minSize { get; set; }
        public float maxSize { get; set; }
        public int particleCount { get { return 0; } }
        public void Emit() { }
        public void Emit(int count) { }
        public void Simulate(float deltaTime) { }
        public void ClearParticles() { }
    }
}
