/*
 * Keeps the current Camera.main rendering a depth texture, following camera swaps each frame, in
 * the editor too, and puts back its original mode on disable. The camera and its saved mode are
 * static, so every instance shares them, and disabling any one instance restores the camera for
 * all.
 */
using UnityEngine;
using UnityEngine.Rendering;

[ExecuteInEditMode]
public class EnableCameraDepth : MonoBehaviour
{
    static Camera _currentCamera;
    static DepthTextureMode _currentOriginDepthMode ;
    void OnEnable()
    {
        Set();
    }

    void OnDisable()
    {
        Restore();
    }

    void Update()
    {
        Set();
    }

    void Set()
    {
        var cam = Camera.main;

        // Returning when the camera is unchanged makes the per-frame call cheap and keeps the
        // saved original from being overwritten by Depth.
        if (cam == _currentCamera)
        {
            return;
        }

        // The previous camera gets its own mode back before a new one is taken over.
        Restore();
        if (cam == null)
        {
            return;
        }
        _currentCamera = cam;
        _currentOriginDepthMode = _currentCamera.depthTextureMode;

        // This assigns Depth alone, so other depth flags the camera had are cleared until Restore.
        _currentCamera.depthTextureMode = DepthTextureMode.Depth;
    }

    void Restore()
    {
        if (_currentCamera == null)
        {
            return;
        }

        _currentCamera.depthTextureMode = _currentOriginDepthMode;
        _currentCamera = null;
        _currentOriginDepthMode = DepthTextureMode.None;
    }
}
