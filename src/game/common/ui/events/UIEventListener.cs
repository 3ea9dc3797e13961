/*
 * Forwards Unity EventSystem callbacks on one GameObject to delegate fields that can be assigned.
 * Get finds the component or adds it. Each interface method calls its field when set and passes
 * the listener's own GameObject, not the object the pointer hit.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace game.common.ui.events
{
    /// <summary>
    /// Pointer, drag and select events of one UI object handed to plain delegates, so views can
    /// bind handlers in code: UIEventListener.Get(button).onClick = OnClick. A disabled listener
    /// gets no events.
    /// </summary>
    public class UIEventListener : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler,
        IPointerEnterHandler, IPointerExitHandler, IDragHandler, IEndDragHandler, ISelectHandler, IDeselectHandler, IEventSystemHandler
    {
        /// <summary>
        /// Each field holds a delegate. Assigning with = replaces the handler bound before; += adds
        /// another next to it.
        /// </summary>
        public Action<GameObject> onClick;
        public Action<GameObject> onDown;
        public Action<GameObject> onUp;
        public Action<GameObject> onEnter;
        public Action<GameObject> onExit;
        /// <summary>
        /// The only handler that gets the PointerEventData, for reading the pointer's position and
        /// movement while dragging.
        /// </summary>
        public Action<GameObject, PointerEventData> onDrag;
        public Action<GameObject> onDragEnd;
        public Action<GameObject> onSelect;
        public Action<GameObject> onDeSelect;

        /// <summary>
        /// Only one listener exists per GameObject: the existing one is reused, and a new one is
        /// only added when none is found.
        /// </summary>
        public static UIEventListener Get(GameObject go)
        {
            // Repeat calls return the same component, so handlers set by earlier callers stay
            // until they are overwritten.
            UIEventListener listener = go.GetComponent<UIEventListener>();
            if (listener == null)
            {
                listener = go.AddComponent<UIEventListener>();
            }
            return listener;
        }

        /// <summary>
        /// An unset handler is skipped, so an unbound event is ignored rather than throwing.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            if (onClick != null)
            {
                onClick(gameObject);
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (onDown != null)
            {
                onDown(gameObject);
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (onUp != null)
            {
                onUp(gameObject);
            }
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            if (onEnter != null)
            {
                onEnter(gameObject);
            }
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            if (onExit != null)
            {
                onExit(gameObject);
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (onDrag != null)
            {
                onDrag(gameObject, eventData);
            }
        }

        /// <summary>
        /// Called once when the drag is released, after the last OnDrag.
        /// </summary>
        public void OnEndDrag(PointerEventData eventData)
        {
            if (onDragEnd != null)
            {
                onDragEnd(gameObject);
            }
        }

        /// <summary>
        /// Selection is not a pointer event, so this method and OnDeselect take BaseEventData and
        /// pass none of it on.
        /// </summary>
        public void OnSelect(BaseEventData eventData)
        {
            if (onSelect != null)
            {
                onSelect(gameObject);
            }
        }

        public void OnDeselect(BaseEventData eventData)
        {
            if (onDeSelect != null)
            {
                onDeSelect(gameObject);
            }
        }
    }
}
