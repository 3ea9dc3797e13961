// Stand-in for the Unity engine (not Unity's code): EngineHost is the stand-in's own entry point
// (not Unity API). The player and the tests drive the engine through it: paths, scenes, frames.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class EngineHost
    {
        static float s_FrameDelta = 1f / 30f;

        // Seconds one RunFrame advances the clock (before Time.timeScale).
        public static float FrameDelta { get { return s_FrameDelta; } set { s_FrameDelta = value; } }

        public static void SetPaths(string dataPath, string streamingAssetsPath, string persistentDataPath, string temporaryCachePath)
        {
            Application.s_DataPath = dataPath;
            Application.s_StreamingAssetsPath = streamingAssetsPath;
            Application.s_PersistentDataPath = persistentDataPath;
            Application.s_TemporaryCachePath = temporaryCachePath;
            PlayerPrefs.Unload();
            Assets.ClearCaches();
        }

        // A scene is built by code: the builder makes the scene's root objects and their scripts.
        public static void RegisterScene(string name, Action build) { Engine.Scenes[name] = build; }

        public static void LoadFirstScene(string name) { Engine.LoadSceneNow(name); }

        public static void RunFrame()
        {
            try { Engine.RunFrame(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        public static void RunFrames(int count) { for (int i = 0; i < count; i++) RunFrame(); }

        public static IEnumerable<GameObject> AllObjects()
        {
            foreach (GameObject go in Engine.Objects.ToArray())
                if (!go.m_Destroyed) yield return go;
        }

        // True after a script called Application.Quit().
        public static bool QuitRequested { get { return Application.s_QuitRequested; } }

        // URLs the scripts asked Application.OpenURL to open.
        public static IList<string> OpenedUrls { get { return Application.s_OpenedUrls; } }

        // Sends OnApplicationPause(paused) and OnApplicationFocus(!paused) to the running scripts.
        public static void SetPaused(bool paused)
        {
            Engine.SendToAll("OnApplicationPause", paused);
            Engine.SendToAll("OnApplicationFocus", !paused);
        }

        public static void Reset()
        {
            Engine.Reset();
            Time.Reset();
            Application.s_QuitRequested = false;
            Application.s_OpenedUrls.Clear();
            PlayerPrefs.Unload();
            Assets.ClearCaches();
            Input.Reset();
            Screen.Reset();
            AssetBundle.UnloadAllAssetBundles(false);
        }
    }
}
