// Stand-in for the Unity engine (not Unity's code): scenes are built by code registered with EngineHost.RegisterScene.
using System;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        internal string m_Name;
        public string name { get { return m_Name; } }
        public bool isLoaded { get { return m_Name != null; } }
        public bool IsValid() { return !string.IsNullOrEmpty(m_Name); }
        public int buildIndex { get { return -1; } }
        public string path { get { return m_Name; } }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            // As in Unity, the scene changes at the end of the current frame.
            Engine.PendingScene = sceneName;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            Engine.PendingScene = sceneName;
            return new AsyncOperation();
        }

        public static Scene GetActiveScene() { return new Scene { m_Name = Engine.ActiveScene }; }
    }
}
