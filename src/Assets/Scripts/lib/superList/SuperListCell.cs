using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Scripts.lib.superList
{
    /// <summary>
    /// One cell of a SuperList. The list hands it its position (index) and its data (dch, read back
    /// by GetContainedObject) and marks it selected; a click on the cell is sent upward (CellClick) to the list
    /// and every other CellClick above it, such as its view's.
    /// Subclasses show the data in SetData and the highlight in SetSelected.
    /// </summary>
    public class SuperListCell : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IEventSystemHandler
    {
        public int index;

        /// <summary>
        /// The data this cell shows.
        /// </summary>
        public object dch;

        public bool selected;

        /// <summary>
        /// The list that made this cell; null for a cell used on its own.
        /// </summary>
        public SuperList superList;

        /// <summary>
        /// Called once, right after the list has made the cell.
        /// </summary>
        public virtual void InitCreate()
        {
        }

        /// <summary>
        /// Keeps the data; the return value tells whether the cell took it.
        /// </summary>
        public virtual bool SetData(object _data)
        {
            dch = _data;
            return true;
        }

        public virtual void SetSelected(bool _value)
        {
            selected = _value;
        }

        public virtual void RefreshRedDot()
        {
        }

        public object GetContainedObject()
        {
            return dch;
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            SendMessageUpwards("CellClick", this, SendMessageOptions.DontRequireReceiver);
        }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
        }

        public virtual void OnPointerUp(PointerEventData eventData)
        {
        }
    }
}
