// Stand-in for Standard Assets' UnityStandardAssets.ImageEffects.PostEffectsBase: the base of camera
// image effects. Nothing is drawn here; the checks keep their meaning (a missing shader disables the
// effect) and materials are made from the given shader.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    [RequireComponent(typeof(Camera))]
    public class PostEffectsBase : MonoBehaviour
    {
        protected bool isSupported = true;

        protected void Start()
        {
            CheckResources();
        }

        public virtual bool CheckResources()
        {
            Debug.LogWarning("CheckResources () for " + ToString() + " should be overwritten.");
            return isSupported;
        }

        protected bool CheckSupport(bool needDepth)
        {
            isSupported = true;
            return isSupported;
        }

        /// <summary>The given material when it already uses the shader, else a new one from it; null
        /// (and the effect disabled) when there is no shader.</summary>
        protected Material CheckShaderAndCreateMaterial(Shader s, Material m2Create)
        {
            if (s == null)
            {
                Debug.Log("Missing shader in " + ToString());
                enabled = false;
                return null;
            }
            if (m2Create != null && m2Create.shader == s)
                return m2Create;
            return new Material(s);
        }

        protected void ReportAutoDisable()
        {
            Debug.LogWarning("The image effect " + ToString() + " has been disabled as it's not supported on the current platform.");
        }
    }

    /// <summary>Motion blur camera effect; the scripts only find it and switch it.</summary>
    public class MotionBlur : PostEffectsBase
    {
        public override bool CheckResources()
        {
            return isSupported;
        }
    }

    /// <summary>Depth-of-field camera effect; the scripts only hold and switch it.</summary>
    public class DepthOfFieldDeprecated : PostEffectsBase
    {
        public override bool CheckResources()
        {
            return isSupported;
        }
    }
}
