// Stand-in for the SRF helpers (from SRDebugger) the scripts call: GameObject.SetLayerRecursive and
// Transform.ResetLocal.
using UnityEngine;

namespace SRF
{
    public static class SRFGameObjectExtensions
    {
        /// <summary>Sets the layer of the object and of every object below it.</summary>
        public static void SetLayerRecursive(this GameObject o, int layer)
        {
            o.layer = layer;
            Transform t = o.transform;
            for (int i = 0; i < t.childCount; i++)
                t.GetChild(i).gameObject.SetLayerRecursive(layer);
        }
    }

    public static class SRFTransformExtensions
    {
        /// <summary>Puts the transform back at its parent's origin, unrotated, at scale one.</summary>
        public static void ResetLocal(this Transform t)
        {
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
        }
    }
}
