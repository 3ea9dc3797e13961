// Stand-in for Unity's uGUI ScrollRect. The scroll position is the content's place inside the viewport: reading
// the normalized position measures it, setting it moves the content, a drag moves the content by the pointer's
// delta, and onValueChanged fires in LateUpdate when the position has changed. When the content fits inside the
// viewport there is nothing to scroll and the last value set is kept. No inertia or elastic motion.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Unity's ScrollRect also handles the scroll wheel and scrollbars; this one moves only by
    /// drags and set positions.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public enum MovementType { Unrestricted, Elastic, Clamped }

        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        [SerializeField] RectTransform m_Content;
        [SerializeField] RectTransform m_Viewport;
        [SerializeField] bool m_Horizontal = true;
        [SerializeField] bool m_Vertical = true;
        [SerializeField] MovementType m_MovementType = MovementType.Elastic;
        [SerializeField] ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        Vector2 m_Velocity;
        bool m_Dragging;
        Vector2 m_Stored = new Vector2(0f, 1f);
        Vector2 m_PrevPosition;

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }

        public RectTransform viewport { get { return m_Viewport; } set { m_Viewport = value; } }

        public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }

        public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }

        public MovementType movementType { get { return m_MovementType; } set { m_MovementType = value; } }

        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        public Vector2 velocity { get { return m_Velocity; } set { m_Velocity = value; } }

        protected RectTransform viewRect { get { return m_Viewport != null ? m_Viewport : (RectTransform)transform; } }

        public Vector2 normalizedPosition
        {
            get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
            set { SetNormalizedPosition(value.x, 0); SetNormalizedPosition(value.y, 1); }
        }

        public float horizontalNormalizedPosition
        {
            get { return GetNormalizedPosition(0); }
            set { SetNormalizedPosition(value, 0); }
        }

        public float verticalNormalizedPosition
        {
            get { return GetNormalizedPosition(1); }
            set { SetNormalizedPosition(value, 1); }
        }

        public virtual void StopMovement() { m_Velocity = Vector2.zero; }

        // How far the content reaches past the viewport on an axis (0 when it fits).
        float HiddenLength(int axis)
        {
            if (m_Content == null)
                return 0f;
            float contentSize = axis == 0 ? m_Content.rect.width : m_Content.rect.height;
            float viewSize = axis == 0 ? viewRect.rect.width : viewRect.rect.height;
            return contentSize - viewSize;
        }

        // The content's lower edge on an axis, in the viewport's space (the content is a child of the viewport).
        float ContentMin(int axis)
        {
            var local = m_Content.localPosition;
            var r = m_Content.rect;
            return axis == 0 ? local.x + r.x : local.y + r.y;
        }

        float ViewMin(int axis)
        {
            var r = viewRect.rect;
            return axis == 0 ? r.x : r.y;
        }

        float GetNormalizedPosition(int axis)
        {
            float hidden = HiddenLength(axis);
            if (hidden <= 0f)
                return axis == 0 ? m_Stored.x : m_Stored.y;
            return (ViewMin(axis) - ContentMin(axis)) / hidden;
        }

        void SetNormalizedPosition(float value, int axis)
        {
            if (axis == 0)
                m_Stored.x = value;
            else
                m_Stored.y = value;
            float hidden = HiddenLength(axis);
            if (hidden <= 0f)
                return;
            float offset = ViewMin(axis) - value * hidden - ContentMin(axis);
            MoveContent(axis == 0 ? new Vector2(offset, 0f) : new Vector2(0f, offset));
        }

        void MoveContent(Vector2 delta)
        {
            var pos = m_Content.anchoredPosition;
            m_Content.anchoredPosition = new Vector2(pos.x + delta.x, pos.y + delta.y);
        }

        // A Clamped scroll rect keeps the content inside the viewport.
        void Clamp()
        {
            // Only OnDrag calls this; Unity also pulls Clamped content back in its LateUpdate, so
            // here a normalized position set outside 0..1 stays until the next drag.
            if (m_MovementType != MovementType.Clamped)
                return;
            for (int axis = 0; axis < 2; axis++)
            {
                float hidden = HiddenLength(axis);
                if (hidden <= 0f)
                    continue;
                float pos = GetNormalizedPosition(axis);
                if (pos < 0f || pos > 1f)
                    SetNormalizedPosition(Mathf.Clamp(pos, 0f, 1f), axis);
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            m_PrevPosition = normalizedPosition;
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive())
                return;
            m_Dragging = true;
            m_Velocity = Vector2.zero;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging || eventData.button != PointerEventData.InputButton.Left || !IsActive() || m_Content == null)
                return;
            // Unity maps the pointer into the viewport's local space and rubber-bands Elastic
            // drags; here the raw screen delta moves the content, so on a scaled canvas it drifts
            // from the finger.
            var d = eventData.delta;
            MoveContent(new Vector2(m_Horizontal ? d.x : 0f, m_Vertical ? d.y : 0f));
            Clamp();
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
                return;
            m_Dragging = false;
        }

        protected virtual void LateUpdate()
        {
            if (m_Content == null)
                return;
            var pos = normalizedPosition;
            if (pos != m_PrevPosition)
            {
                m_PrevPosition = pos;
                m_OnValueChanged.Invoke(pos);
            }
        }
    }
}
