using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace game.modules.ladder
{
    /// <summary>
    /// A line-up slot whose icon (DragItem) can be dragged onto another slot. A drop swaps the two
    /// slots' icons: the slot dropped on reports its new icon through OnDropFinished, the slot
    /// dragged from through OnDragEnded. An icon dropped elsewhere goes back to its slot.
    /// </summary>
    public class LadderDrag : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IDropHandler
    {
        public bool EnableDrag = true;
        public bool EnableDrop = true;
        public GameObject DragItem;

        public event Action<GameObject> OnDropFinished;
        public event Action<GameObject> OnDragEnded;

        private bool _isDragging;
        private bool _isDropped;

        /// <summary>
        /// Puts the icon back on this slot.
        /// </summary>
        public void ResetDragItem()
        {
            if (DragItem == null)
            {
                return;
            }
            DragItem.transform.SetParent(transform, false);
            DragItem.transform.localPosition = Vector3.zero;
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            _isDragging = EnableDrag && DragItem != null;
            _isDropped = false;
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (_isDragging)
            {
                DragItem.transform.position = eventData.position;
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (_isDragging && !_isDropped)
            {
                ResetDragItem();
            }
            _isDragging = false;
        }

        public void OnDrop(PointerEventData eventData)
        {
            if (!EnableDrop || eventData.pointerDrag == null)
            {
                return;
            }
            LadderDrag source = eventData.pointerDrag.GetComponent<LadderDrag>();
            if (source == null || source == this || !source._isDragging)
            {
                return;
            }
            GameObject item = DragItem;
            DragItem = source.DragItem;
            source.DragItem = item;
            ResetDragItem();
            source.ResetDragItem();
            source._isDropped = true;
            if (OnDropFinished != null)
            {
                OnDropFinished(DragItem);
            }
            if (source.OnDragEnded != null && source.DragItem != null)
            {
                source.OnDragEnded(source.DragItem);
            }
        }
    }
}
