/*
 * On Awake, has ScreenFit fit this object as the main-scene background.
 */
using lib.fit;
using UnityEngine;

namespace utils
{
    public class MainSceneBgFit : MonoBehaviour
    {
        void Awake()
        {
            ScreenFit.Instance.FitMainSceneBg(gameObject);
        }
    }
}
