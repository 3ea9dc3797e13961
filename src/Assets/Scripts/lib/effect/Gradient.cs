using UnityEngine;

namespace Assets.Scripts.lib.effect
{
    /// <summary>
    /// Vertical colour gradient of a UI text: topColor at the top of the glyphs, bottomColor at the
    /// bottom.
    /// </summary>
    public class Gradient : MonoBehaviour
    {
        public Color32 topColor = Color.white;

        public Color32 bottomColor = Color.black;
    }
}
