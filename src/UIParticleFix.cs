/*
 * Applies the same material setup as UIParticleContainerFix, but once in Start and only for the
 * renderer on this object. The camera comes from the nearest parent Canvas and is used only in
 * billboard mode.
 */
using UnityEngine;

public class UIParticleFix : MonoBehaviour
{
    public UIParticleFix()
    {
    }

    void Start()
    {
        ParticleSystemRenderer renderer = this.GetComponent<ParticleSystemRenderer>();
        float factor = this.transform.lossyScale.x / 0.015625f;
        if (factor > 1.0f)
        {
            factor = 1.0f;
        }
        renderer.material.SetFloat("_Scaling", factor);
        Camera cam;
        if (renderer.renderMode == ParticleSystemRenderMode.Billboard)
        {
            cam = gameObject.GetComponentInParent<Canvas>().worldCamera;
            renderer.material.SetVector("_Center", renderer.gameObject.transform.position);
            renderer.material.SetMatrix("_Camera", cam.worldToCameraMatrix);
            renderer.material.SetMatrix("_CameraInv", cam.worldToCameraMatrix.inverse);
        }
    }
}
