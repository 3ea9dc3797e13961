/*
 * Clips particle and other renderer materials under a UI scroll view to its RectMask2D's visible
 * area. Start finds the ScrollRect, RectMask2D and Canvas in the parents and removes itself if any
 * is missing. Otherwise it writes the mask's viewport-space rectangle into every child material's
 * _Clip and _ClipRect. The updateClipWhenScrollPositionChanged property can add or remove a scroll
 * listener that recomputes the rectangle whenever the view scrolls.
 */
using UnityEngine;
using UnityEngine.UI;

public class DOAParticles : MonoBehaviour {

    public RectMask2D mask;
    public Canvas cvs;
    public ScrollRect srect = null;
    /// <summary>
    /// Off by default, so the clip is computed once in Start unless the property is set to true.
    /// </summary>
    private bool mUpdateClipWhenScrollPositionChanged = false;
    void Start()
    {
        srect = this.GetComponentInParent<ScrollRect>();
        mask = this.GetComponentInParent<RectMask2D>();
        cvs = this.GetComponentInParent<Canvas>();
        if (mask == null || cvs == null || srect == null)
        {
            // Destroys only this component; the GameObject and its particles stay.
            Destroy(this);
            return;
        }
        updateClip();
        if (mUpdateClipWhenScrollPositionChanged)
        {
            srect.onValueChanged.AddListener(scrollValueChangedListener);
        }
    }

    private void OnDestroy()
    {
        if (srect != null)
        {
            // Unregisters the scroll listener that Start or the property may have added.
            srect.onValueChanged.RemoveListener(scrollValueChangedListener);
        }
    }

    public bool updateClipWhenScrollPositionChanged
    {
        get { return mUpdateClipWhenScrollPositionChanged; }
        set 
        {
            if (value)
            {
                mUpdateClipWhenScrollPositionChanged = true;

                // If srect isn't found yet, nothing is added here. Start adds the listener later
                // when the flag is true.
                if (srect != null)
                {
                    srect.onValueChanged.AddListener(scrollValueChangedListener);
                }
            }
            else
            {
                mUpdateClipWhenScrollPositionChanged = false;
                if (srect != null)
                {
                    srect.onValueChanged.RemoveListener(scrollValueChangedListener);
                }
            }
        }
    }

    private void scrollValueChangedListener(Vector2 pos)
    {
        updateClip();
    }

    private void updateClip()
    {
        var clipRect = getClipRect();
        Renderer[] renderers = GetComponentsInChildren<Renderer>();
        for (int i = 0; i < renderers.Length; i++)
        {
            for (int j = 0; j < renderers[i].materials.Length; j++)
            {
                // Renderer.materials returns this renderer's own material instances, so shared
                // materials used elsewhere are not modified.
                Material mtl = renderers[i].materials[j];
                mtl.SetFloat("_Clip", 1);
                // The vector holds lower-left x, y followed by upper-right x, y, in the canvas
                // camera's viewport space (0–1 across the view).
                mtl.SetVector("_ClipRect", clipRect);
            }
        }
    }

    private Vector4 getClipRect()
    {
        // The mask's canvas-space corners go to world space through the canvas transform, then to
        // viewport through the canvas camera. A null worldCamera makes this throw.
        Rect rect = mask.canvasRect;
        var lb = new Vector3(mask.canvasRect.x, mask.canvasRect.y);
        var rt = new Vector3(mask.canvasRect.x + rect.width, mask.canvasRect.y + rect.height);
        lb = cvs.transform.TransformPoint(lb);
        rt = cvs.transform.TransformPoint(rt);
       
        Vector3 lbPoint = cvs.worldCamera.WorldToViewportPoint(lb);
        Vector3 rtPoint = cvs.worldCamera.WorldToViewportPoint(rt);
        
        var cilpRect = new Vector4(lbPoint.x, lbPoint.y, rtPoint.x, rtPoint.y);
        return cilpRect;
    }
}
