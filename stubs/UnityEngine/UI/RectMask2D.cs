// Stand-in for Unity's uGUI RectMask2D: nothing is clipped here; it reports its rect in its canvas's space.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class RectMask2D : UIBehaviour
    {
        public RectTransform rectTransform { get { return transform as RectTransform; } }

        public Rect canvasRect
        {
            get
            {
                var rt = rectTransform;
                if (rt == null)
                    return new Rect(0, 0, 0, 0);
                var corners = new Vector3[4];
                rt.GetWorldCorners(corners);
                var canvas = GetComponentInParent<Canvas>();
                // Without a parent canvas this stub returns the world-space rect; Unity's returns
                // an empty Rect.
                if (canvas != null)
                {
                    for (int i = 0; i < 4; i++)
                        corners[i] = canvas.transform.InverseTransformPoint(corners[i]);
                }
                return new Rect(corners[0].x, corners[0].y, corners[2].x - corners[0].x, corners[2].y - corners[0].y);
            }
        }
    }
}
