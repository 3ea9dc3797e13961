/*
 * Every frame, pushes a scaling factor to the material of each particle renderer under this Canvas
 * object. For billboard renderers it also pushes their position and the Canvas camera's view
 * matrix and inverse. The camera is cached once in Start.
 */
using UnityEngine;

public class UIParticleContainerFix : MonoBehaviour
{
  private Camera uiCamera;

  // Use this for initialization
  void Start()
  {
    uiCamera = gameObject.GetComponent<Canvas>().worldCamera;
  }

  // Update is called once per frame
  void Update()
  {
    ParticleSystemRenderer[] particles = gameObject.GetComponentsInChildren<ParticleSystemRenderer>();
    if (particles.Length > 0)
    {
      // For example, lossyScale.x of 0.0078125 gives 0.5; the factor is then capped at 1.
      float factor = transform.lossyScale.x / 0.015625f;
      if (factor > 1.0f)
      {
        factor = 1.0f;
      }
      foreach (ParticleSystemRenderer particle in particles)
      {
        particle.material.SetFloat("_Scaling", factor);
        if (particle.renderMode == ParticleSystemRenderMode.Billboard)
        {
          particle.material.SetVector("_Center", particle.gameObject.transform.position);
          particle.material.SetMatrix("_Camera", uiCamera.worldToCameraMatrix);
          particle.material.SetMatrix("_CameraInv", uiCamera.worldToCameraMatrix.inverse);
        }
      }
    }
  }
}
