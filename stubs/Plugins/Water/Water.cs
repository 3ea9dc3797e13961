// Stand-in for Standard Assets' water scripts (UnityStandardAssets.Water) that the project's WaterTile
// forwards its render event to. Nothing is drawn on this host, so a rendered tile changes nothing.
using UnityEngine;

namespace UnityStandardAssets.Water
{
    public class PlanarReflection : MonoBehaviour
    {
        public void WaterTileBeingRendered(Transform tr, Camera currentCam)
        {
        }
    }

    public class WaterBase : MonoBehaviour
    {
        public void WaterTileBeingRendered(Transform tr, Camera currentCam)
        {
        }
    }
}
