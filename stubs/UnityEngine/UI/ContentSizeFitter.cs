// Stand-in for Unity's uGUI ContentSizeFitter: sets its own rect's width and/or height to the preferred size
// its layout elements report, when LayoutRebuilder lays it out.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class ContentSizeFitter : UIBehaviour, ILayoutSelfController
    {
        public enum FitMode { Unconstrained, MinSize, PreferredSize }

        [SerializeField] protected FitMode m_HorizontalFit = FitMode.Unconstrained;
        [SerializeField] protected FitMode m_VerticalFit = FitMode.Unconstrained;

        public FitMode horizontalFit { get { return m_HorizontalFit; } set { m_HorizontalFit = value; } }

        public FitMode verticalFit { get { return m_VerticalFit; } set { m_VerticalFit = value; } }

        public virtual void SetLayoutHorizontal() { Fit(0, m_HorizontalFit); }

        public virtual void SetLayoutVertical() { Fit(1, m_VerticalFit); }

        // The size is set through sizeDelta, which is the size itself when the rect's anchors meet on that axis.
        void Fit(int axis, FitMode mode)
        {
            var rt = transform as RectTransform;
            if (mode != FitMode.PreferredSize || rt == null)
                return;
            float size = LayoutRebuilder.GetPreferredSize(rt, axis);
            var sd = rt.sizeDelta;
            rt.sizeDelta = axis == 0 ? new Vector2(size, sd.y) : new Vector2(sd.x, size);
        }
    }
}
