// Stand-in for the Unity engine (not Unity's code): RectTransform with anchors, pivot and size;
// localPosition stays the single source of the position, anchoredPosition is derived from it.
using System;

namespace UnityEngine
{
    [Flags]
    public enum DrivenTransformProperties
    {
        None = 0, All = -1, AnchoredPositionX = 2, AnchoredPositionY = 4, AnchoredPositionZ = 8, Rotation = 16,
        ScaleX = 32, ScaleY = 64, ScaleZ = 128, AnchorMinX = 256, AnchorMinY = 512, AnchorMaxX = 1024, AnchorMaxY = 2048,
        SizeDeltaX = 4096, SizeDeltaY = 8192, PivotX = 16384, PivotY = 32768,
        AnchoredPosition = 6, AnchoredPosition3D = 14, Scale = 224, AnchorMin = 768, AnchorMax = 3072, Anchors = 3840,
        SizeDelta = 12288, Pivot = 49152
    }

    public struct DrivenRectTransformTracker
    {
        /// <summary>
        /// Add and Clear record nothing here, while Unity marks the listed properties as driven so
        /// the editor locks them and does not save them.
        /// </summary>
        public void Add(Object driver, RectTransform rectTransform, DrivenTransformProperties drivenProperties) { }
        public void Clear() { }
    }

    public sealed class RectTransform : Transform
    {
        public enum Edge { Left = 0, Right = 1, Top = 2, Bottom = 3 }
        public enum Axis { Horizontal = 0, Vertical = 1 }

        internal Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
        internal Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
        internal Vector2 m_SizeDelta = new Vector2(100f, 100f);
        internal Vector2 m_Pivot = new Vector2(0.5f, 0.5f);

        [NonSerialized] bool m_InDimensionsChange;

        internal RectTransform() { }

        Vector2 ParentSize()
        {
            RectTransform p = m_Parent as RectTransform;
            return p != null ? p.rect.size : Vector2.zero;
        }

        // Offset of the anchor reference point from the parent's pivot, in the parent's local space.
        Vector2 AnchorOffset()
        {
            RectTransform p = m_Parent as RectTransform;
            if (p == null) return Vector2.zero;
            Rect pr = p.rect;
            Vector2 t = new Vector2(Mathf.Lerp(m_AnchorMin.x, m_AnchorMax.x, m_Pivot.x), Mathf.Lerp(m_AnchorMin.y, m_AnchorMax.y, m_Pivot.y));
            return new Vector2(pr.x + pr.width * t.x, pr.y + pr.height * t.y);
        }

        public Vector2 anchoredPosition
        {
            get { Vector2 o = AnchorOffset(); return new Vector2(m_LocalPosition.x - o.x, m_LocalPosition.y - o.y); }
            set { Vector2 o = AnchorOffset(); localPosition = new Vector3(value.x + o.x, value.y + o.y, m_LocalPosition.z); }
        }

        public Vector3 anchoredPosition3D
        {
            get { Vector2 a = anchoredPosition; return new Vector3(a.x, a.y, m_LocalPosition.z); }
            set { anchoredPosition = new Vector2(value.x, value.y); m_LocalPosition.z = value.z; }
        }

        public Vector2 anchorMin { get { return m_AnchorMin; } set { Vector2 ap = anchoredPosition; m_AnchorMin = value; anchoredPosition = ap; } }
        public Vector2 anchorMax { get { return m_AnchorMax; } set { Vector2 ap = anchoredPosition; m_AnchorMax = value; anchoredPosition = ap; } }
        // A root screen-space canvas covers the screen, as Unity drives it.
        bool ScreenCanvasSize(out Vector2 size)
        {
            size = Vector2.zero;
            Canvas canvas = m_GameObject != null ? m_GameObject.FindComponent(typeof(Canvas)) as Canvas : null;
            if (canvas == null || canvas.renderMode == RenderMode.WorldSpace || !canvas.isRootCanvas) return false;
            float sf = canvas.scaleFactor > 0f ? canvas.scaleFactor : 1f;
            size = new Vector2(Screen.width / sf, Screen.height / sf);
            return true;
        }

        public Vector2 sizeDelta
        {
            get { Vector2 cs; return ScreenCanvasSize(out cs) ? cs : m_SizeDelta; }
            set
            {
                if (m_SizeDelta == value) { m_SizeDelta = value; return; }
                m_SizeDelta = value;
                if (m_InDimensionsChange) return;
                m_InDimensionsChange = true;
                // Only a sizeDelta change sends OnRectTransformDimensionsChange here. Unity also
                // sends it when anchors, pivot or the parent's size change the rect.
                try { Messages.SendToSelf(m_GameObject, "OnRectTransformDimensionsChange"); }
                finally { m_InDimensionsChange = false; }
            }
        }
        public Vector2 pivot { get { return m_Pivot; } set { Vector2 ap = anchoredPosition; m_Pivot = value; anchoredPosition = ap; } }

        public Vector2 offsetMin
        {
            get { return anchoredPosition - Vector2.Scale(m_SizeDelta, m_Pivot); }
            set
            {
                Vector2 offset = value - (anchoredPosition - Vector2.Scale(m_SizeDelta, m_Pivot));
                sizeDelta = m_SizeDelta - offset;
                anchoredPosition += Vector2.Scale(offset, Vector2.one - m_Pivot);
            }
        }

        public Vector2 offsetMax
        {
            get { return anchoredPosition + Vector2.Scale(m_SizeDelta, Vector2.one - m_Pivot); }
            set
            {
                Vector2 offset = value - (anchoredPosition + Vector2.Scale(m_SizeDelta, Vector2.one - m_Pivot));
                sizeDelta = m_SizeDelta + offset;
                anchoredPosition += Vector2.Scale(offset, m_Pivot);
            }
        }

        public Rect rect
        {
            get
            {
                Vector2 cs;
                if (ScreenCanvasSize(out cs)) return new Rect(-m_Pivot.x * cs.x, -m_Pivot.y * cs.y, cs.x, cs.y);
                Vector2 ps = ParentSize();
                float w = m_SizeDelta.x + (m_AnchorMax.x - m_AnchorMin.x) * ps.x;
                float h = m_SizeDelta.y + (m_AnchorMax.y - m_AnchorMin.y) * ps.y;
                return new Rect(-m_Pivot.x * w, -m_Pivot.y * h, w, h);
            }
        }

        public void GetLocalCorners(Vector3[] fourCornersArray)
        {
            if (fourCornersArray == null || fourCornersArray.Length < 4) { Debug.LogError("Calling GetLocalCorners with an array that is null or has less than 4 elements."); return; }
            Rect r = rect;
            fourCornersArray[0] = new Vector3(r.xMin, r.yMin, 0f);
            fourCornersArray[1] = new Vector3(r.xMin, r.yMax, 0f);
            fourCornersArray[2] = new Vector3(r.xMax, r.yMax, 0f);
            fourCornersArray[3] = new Vector3(r.xMax, r.yMin, 0f);
        }

        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            GetLocalCorners(fourCornersArray);
            if (fourCornersArray == null || fourCornersArray.Length < 4) return;
            Matrix4x4 m = localToWorldMatrix;
            for (int i = 0; i < 4; i++) fourCornersArray[i] = m.MultiplyPoint3x4(fourCornersArray[i]);
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            Vector2 ps = ParentSize();
            Vector2 sd = m_SizeDelta;
            int i = (int)axis;
            sd[i] = size - ps[i] * (m_AnchorMax[i] - m_AnchorMin[i]);
            sizeDelta = sd;
        }

        public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size)
        {
            int axis = (edge == Edge.Top || edge == Edge.Bottom) ? 1 : 0;
            bool end = edge == Edge.Top || edge == Edge.Right;
            float a = end ? 1f : 0f;
            Vector2 min = m_AnchorMin, max = m_AnchorMax; min[axis] = a; max[axis] = a;
            m_AnchorMin = min; m_AnchorMax = max;
            Vector2 sd = m_SizeDelta; sd[axis] = size; sizeDelta = sd;
            Vector2 ap = anchoredPosition;
            ap[axis] = end ? -inset - size * (1f - m_Pivot[axis]) : inset + size * m_Pivot[axis];
            anchoredPosition = ap;
        }

        /// <summary>
        /// Empty, since rect and anchoredPosition are computed anew on each read here, while Unity
        /// needs this call to recompute cached layout.
        /// </summary>
        public void ForceUpdateRectTransforms() { }
    }
}
