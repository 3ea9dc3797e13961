using UnityEngine;

namespace Assets.Scripts.lib.superTween
{
    /// <summary>
    /// The hidden object that drives SuperTween once a frame. It survives scene loads; Unity's null
    /// check is also true after the object is destroyed, so a fresh one is created then.
    /// </summary>
    public class SuperTweenScript : MonoBehaviour
    {
        private static SuperTweenScript _Instance;

        public static void Check()
        {
            if (_Instance == null)
            {
                GameObject go = new GameObject("SuperTweenGameObject");
                DontDestroyOnLoad(go);
                _Instance = go.AddComponent<SuperTweenScript>();
            }
        }

        private void Update()
        {
            SuperTween.Instance.Update();
        }
    }
}
