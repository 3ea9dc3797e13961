using UnityEngine;

namespace Assets.Scripts.lib.scene
{
    /// <summary>
    /// Sits on the root of a map prefab and keeps that map's render settings. Views change the
    /// global RenderSettings (skybox, ambient light), so the map puts its own back with
    /// ResetSceneSetting whenever it is shown again.
    /// </summary>
    public class Scene : MonoBehaviour
    {
        public Material skybox;

        public float ambientIntensity = 1;

        public Color ambientLight = Color.gray;

        public void ResetSceneSetting()
        {
            RenderSettings.skybox = skybox;
            RenderSettings.ambientIntensity = ambientIntensity;
            RenderSettings.ambientLight = ambientLight;
        }
    }
}
