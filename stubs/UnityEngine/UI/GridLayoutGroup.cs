// Stand-in for Unity's uGUI GridLayoutGroup: places its active children in cells of cellSize, spacing apart,
// row by row from the top left. The column count is constraintCount (FixedColumnCount), follows from the row
// count (FixedRowCount), or is as many as fit the group's width (Flexible).
namespace UnityEngine.UI
{
    public class GridLayoutGroup : LayoutGroup
    {
        public enum Constraint { Flexible, FixedColumnCount, FixedRowCount }

        [SerializeField] protected Vector2 m_CellSize = new Vector2(100, 100);
        [SerializeField] protected Vector2 m_Spacing = Vector2.zero;
        [SerializeField] protected Constraint m_Constraint = Constraint.Flexible;
        [SerializeField] protected int m_ConstraintCount = 2;

        public Vector2 cellSize { get { return m_CellSize; } set { m_CellSize = value; SetDirty(); } }

        public Vector2 spacing { get { return m_Spacing; } set { m_Spacing = value; SetDirty(); } }

        public Constraint constraint { get { return m_Constraint; } set { m_Constraint = value; SetDirty(); } }

        public int constraintCount { get { return m_ConstraintCount; } set { m_ConstraintCount = Mathf.Max(1, value); SetDirty(); } }

        int ColumnCount()
        {
            int count = rectChildren.Count;
            if (m_Constraint == Constraint.FixedColumnCount)
                return m_ConstraintCount;
            if (m_Constraint == Constraint.FixedRowCount)
                return Mathf.Max(1, Mathf.CeilToInt(count / (float)m_ConstraintCount));
            float width = rectTransform != null ? rectTransform.rect.width : 0f;
            return Mathf.Max(1, Mathf.FloorToInt((width + m_Spacing.x) / (m_CellSize.x + m_Spacing.x)));
        }

        public override void CalculateLayoutInputHorizontal()
        {
            base.CalculateLayoutInputHorizontal();
            // Unity gives a Flexible grid a preferred width of ceil(sqrt(n)) columns and does not
            // cap a fixed column count at the child count; here the width-fitting or fixed count,
            // capped at the children, is used, so 9 cells of 100 in a 1000-wide group prefer 900
            // here but 300 in Unity.
            int columns = Mathf.Min(ColumnCount(), Mathf.Max(1, rectChildren.Count));
            SetLayoutInputForAxis(columns * m_CellSize.x + (columns - 1) * m_Spacing.x, 0);
        }

        public override void CalculateLayoutInputVertical()
        {
            int rows = Mathf.CeilToInt(rectChildren.Count / (float)ColumnCount());
            SetLayoutInputForAxis(rows * m_CellSize.y + Mathf.Max(0, rows - 1) * m_Spacing.y, 1);
        }

        public override void SetLayoutHorizontal() { }

        // Both axes are placed here, once the column count is known.
        public override void SetLayoutVertical()
        {
            int columns = ColumnCount();
            for (int i = 0; i < rectChildren.Count; i++)
            {
                var child = rectChildren[i];
                int column = i % columns;
                int row = i / columns;
                m_Tracker.Add(this, child, DrivenTransformProperties.AnchoredPosition | DrivenTransformProperties.AnchorMin | DrivenTransformProperties.AnchorMax | DrivenTransformProperties.SizeDelta);
                child.anchorMin = Vector2.up;
                child.anchorMax = Vector2.up;
                child.sizeDelta = m_CellSize;
                float x = column * (m_CellSize.x + m_Spacing.x) + m_CellSize.x * child.pivot.x;
                float y = -row * (m_CellSize.y + m_Spacing.y) - m_CellSize.y * (1 - child.pivot.y);
                child.anchoredPosition = new Vector2(x, y);
            }
        }
    }
}
