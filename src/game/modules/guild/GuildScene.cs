using UnityEngine;

namespace game.modules.guild
{
    /// <summary>
    /// The guild scene prefab: it is lit one way as the guild's main scene and another way as the
    /// training centre; each setup is the light objects set on the prefab.
    /// </summary>
    public class GuildScene : MonoBehaviour
    {
        public GameObject mainSceneLight;
        public GameObject trainCenterLight;

        public void SetMainSceneLight()
        {
            SetLight(true);
        }

        public void SetTrainCenterLight()
        {
            SetLight(false);
        }

        private void SetLight(bool isMainScene)
        {
            if (mainSceneLight != null)
            {
                mainSceneLight.SetActive(isMainScene);
            }
            if (trainCenterLight != null)
            {
                trainCenterLight.SetActive(!isMainScene);
            }
        }
    }
}
