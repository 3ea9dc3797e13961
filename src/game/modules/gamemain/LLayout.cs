/*
 * Lays out a LayoutGroup's children in an L shape. The first m_VerticalCount active children stack
 * downward in one column from the top-left corner, and each further active child starts a new
 * column to the right on the bottom row. OnEnable and child changes rebuild the child list and
 * take control of each child's anchors, size and position. The layout passes then compute the
 * preferred size from the active count and place every child in SetLayoutVertical.
 */
namespace game.modules.gamemain
{
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    public class LLayout : LayoutGroup
    {
        private float   m_preferredHeight;
        private float   m_preferredWidth;
        private List<RectTransform> m_rectChildren;
        //单元格的大小
        [SerializeField]
        protected Vector2 m_CellSize;
        //竖行数
        [SerializeField]
        protected int m_VerticalCount;
        //间隔
        [SerializeField]
        protected Vector2 m_Spacing;

        public override float preferredHeight { get { return m_preferredHeight; } }
        public override float preferredWidth { get { return m_preferredWidth; } }

        public override void CalculateLayoutInputHorizontal()
        {
            int activeCount = GetActiveCount();
            // When there are no more active children than one column holds, only the first column
            // is used, so the width is a single cell.
            if (activeCount <= m_VerticalCount)
            {
                m_preferredWidth = m_CellSize.x;
                return;
            }
            // Counts only active children, so hidden children do not widen the preferred
            // size.
            int horizontalCount = activeCount - m_VerticalCount + 1;
            // Example: m_VerticalCount 3 with 5 active children gives 3 columns, so the width is 3
            // * cell.x + 2 * spacing.x.
            float spacingWidth = (horizontalCount - 1) * m_Spacing.x;
            m_preferredWidth = horizontalCount * m_CellSize.x + spacingWidth;
        }

        public override void CalculateLayoutInputVertical()
        {
            // Height stops growing once the first column is full; zero active children gives zero
            // height.
            int use_count = Mathf.Min(m_VerticalCount, GetActiveCount());
            // Spacing goes only between cells, hence use_count - 1 gaps; the guard stops zero
            // children from producing a negative gap.
            float spacingHeight = use_count <= 0 ? 0 : (use_count - 1) * m_Spacing.y;
            m_preferredHeight = use_count * m_CellSize.y + spacingHeight;
        }

        private int GetActiveCount()
        {
            int activeCount = 0;
            for (int i = 0; i < m_rectChildren.Count; ++i)
            {
                if (m_rectChildren[i].gameObject.activeSelf)
                {
                    ++activeCount;
                }
            }
            return activeCount;
        }

        public override void SetLayoutHorizontal()
        {
        }

        /// <summary>
        /// All positioning happens here, since SetLayoutHorizontal is empty. The running index
        /// starts at -1 so the first active child gets index 0, and inactive children do not
        /// advance it.
        /// </summary>
        public override void SetLayoutVertical()
        {
            int activeChildCount = -1;

            for (int i = 0; i < m_rectChildren.Count; ++i)
            {
                RectTransform rect = m_rectChildren[i];

                if (rect.gameObject.activeSelf)
                {
                    ++activeChildCount;
                }

                // Indices below m_VerticalCount fill the first column from top to bottom; later
                // ones stay on the bottom row and step one column right each. Example: with
                // m_VerticalCount 3, index 4 gives column 2, row 2.
                int horizontalIndex = activeChildCount >= m_VerticalCount ? activeChildCount - m_VerticalCount + 1 : 0;
                int verticalIndex = activeChildCount >= m_VerticalCount ? m_VerticalCount - 1 : activeChildCount;

                float _x = horizontalIndex * m_CellSize.x + horizontalIndex * m_Spacing.x;
                float _y = verticalIndex * -1 * m_CellSize.y - verticalIndex * m_Spacing.y;
                // Anchors sit at the parent's top-left, so y grows negative downward, and the
                // pivot offset makes the rect cover exactly its cell. Example: cell (100, 50),
                // spacing (10, 5), pivot (0.5, 0.5), column 1, row 2 give _x 110, _y -110 and a
                // position of (160, -135).
                float x = _x + m_CellSize.x * rect.pivot.x;
                float y = _y - m_CellSize.y * (1 - rect.pivot.y);
                rect.anchoredPosition = new Vector3(x, y, 0);
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            GetAllChildren();
        }

        protected override void OnDisable()
        {
            m_Tracker.Clear();
            base.OnDisable();
        }

        protected override void OnTransformChildrenChanged()
        {
            base.OnTransformChildrenChanged();
            GetAllChildren();
        }

        /// <summary>
        /// Rebuilds the list of direct children and registers their anchored position, anchors and
        /// size as driven by this layout. Size is set to m_CellSize only here, so a new cell size
        /// reaches the children on the next enable or child change.
        /// </summary>
        private void GetAllChildren()
        {
            if (m_rectChildren == null)
            {
                m_rectChildren = new List<RectTransform>();
            }
            else
            {
                m_Tracker.Clear();
                m_rectChildren.Clear();
            }

            for (int i = 0; i < transform.childCount; i++)
            {
                m_rectChildren.Add(transform.GetChild(i) as RectTransform);
            }

            DrivenTransformProperties drivenTransformProperties = DrivenTransformProperties.AnchoredPosition | DrivenTransformProperties.AnchorMin | DrivenTransformProperties.AnchorMax | DrivenTransformProperties.SizeDelta;

            for (int i = 0; i < m_rectChildren.Count; i++)
            {
                m_Tracker.Add(this, m_rectChildren[i], drivenTransformProperties);
                m_rectChildren[i].anchorMin = Vector2.up;
                m_rectChildren[i].anchorMax = Vector2.up;
                m_rectChildren[i].sizeDelta = m_CellSize;
            }
        }
    }
}
