// Stand-in for the Unity engine (not Unity's code): Time is the frame clock that EngineHost.RunFrame advances.
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        static float s_Time, s_Unscaled, s_Delta, s_UnscaledDelta, s_TimeScale = 1f, s_LevelLoad, s_LastReal;
        static int s_Frame;
        static readonly Stopwatch s_Watch = Stopwatch.StartNew();
        static double s_FrameStartReal;

        public static float time { get { return s_Time; } }
        public static float deltaTime { get { return s_Delta; } }
        public static float unscaledTime { get { return s_Unscaled; } }
        public static float unscaledDeltaTime { get { return s_UnscaledDelta; } }
        /// <summary>
        /// Returns the raw deltaTime without smoothing, unlike Unity, which averages recent frames.
        /// </summary>
        public static float smoothDeltaTime { get { return s_Delta; } }
        /// <summary>
        /// Follows the frame clock, while Unity's fixedTime moves in fixedDeltaTime steps.
        /// </summary>
        public static float fixedTime { get { return s_Time; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static float timeSinceLevelLoad { get { return s_Time - s_LevelLoad; } }
        public static int frameCount { get { return s_Frame; } }
        public static int captureFramerate { get; set; }

        public static float timeScale
        {
            get { return s_TimeScale; }
            set { s_TimeScale = value < 0f ? 0f : value; }
        }

        // The frame clock plus the real time spent inside the current frame, never going back.
        public static float realtimeSinceStartup
        {
            get
            {
                float v = s_Unscaled + (float)(s_Watch.Elapsed.TotalSeconds - s_FrameStartReal);
                if (v < s_LastReal) v = s_LastReal;
                s_LastReal = v;
                return v;
            }
        }

        internal static void BeginFrame()
        {
            float dt = EngineHost.FrameDelta;
            s_Frame++;
            s_UnscaledDelta = dt;
            s_Unscaled += dt;
            s_Delta = dt * s_TimeScale;
            s_Time += s_Delta;
            s_FrameStartReal = s_Watch.Elapsed.TotalSeconds;
        }

        internal static void OnLevelLoaded() { s_LevelLoad = s_Time; }

        internal static void Reset()
        {
            s_Time = s_Unscaled = s_Delta = s_UnscaledDelta = s_LevelLoad = s_LastReal = 0f;
            s_TimeScale = 1f;
            s_Frame = 0;
            s_FrameStartReal = s_Watch.Elapsed.TotalSeconds;
        }
    }
}
