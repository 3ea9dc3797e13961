// Stand-in for Unity's uGUI LayoutGroup: the base of layout groups that size and place their child rects.
// A group marked dirty (enabled, children changed, resized) lays its children out again in LateUpdate.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class LayoutGroup : UIBehaviour, ILayoutElement, ILayoutGroup
    {
        protected DrivenRectTransformTracker m_Tracker;
        readonly List<RectTransform> m_RectChildren = new List<RectTransform>();
        Vector2 m_TotalPreferredSize;
        bool m_Dirty;

        protected RectTransform rectTransform { get { return transform as RectTransform; } }

        // The active child rects, in sibling order; filled by CalculateLayoutInputHorizontal.
        protected List<RectTransform> rectChildren { get { return m_RectChildren; } }

        public virtual void CalculateLayoutInputHorizontal()
        {
            m_RectChildren.Clear();
            for (int i = 0; i < transform.childCount; i++)
            {
                var child = transform.GetChild(i) as RectTransform;
                // Unity also leaves out children whose layout element sets ignoreLayout; here
                // every active RectTransform child is taken.
                if (child != null && child.gameObject.activeInHierarchy)
                    m_RectChildren.Add(child);
            }
            m_Tracker.Clear();
        }

        public abstract void CalculateLayoutInputVertical();

        public virtual float preferredWidth { get { return m_TotalPreferredSize.x; } }

        public virtual float preferredHeight { get { return m_TotalPreferredSize.y; } }

        public abstract void SetLayoutHorizontal();

        public abstract void SetLayoutVertical();

        protected void SetLayoutInputForAxis(float totalPreferred, int axis)
        {
            if (axis == 0)
                m_TotalPreferredSize.x = totalPreferred;
            else
                m_TotalPreferredSize.y = totalPreferred;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            SetDirty();
        }

        protected override void OnDisable()
        {
            m_Tracker.Clear();
            base.OnDisable();
        }

        protected override void OnRectTransformDimensionsChange()
        {
            base.OnRectTransformDimensionsChange();
            SetDirty();
        }

        protected virtual void OnTransformChildrenChanged()
        {
            SetDirty();
        }

        protected void SetDirty()
        {
            m_Dirty = true;
        }

        /// <summary>
        /// Unity's SetDirty marks the outermost enclosing layout group for rebuild; this stub
        /// rebuilds only this group's own subtree here, leaving parent groups untouched.
        /// </summary>
        protected virtual void LateUpdate()
        {
            if (!m_Dirty)
                return;
            m_Dirty = false;
            if (rectTransform != null)
                LayoutRebuilder.ForceRebuildLayoutImmediate(rectTransform);
        }
    }
}
