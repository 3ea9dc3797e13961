using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Scripts.lib.superGraphicRaycast
{
    /// <summary>
    /// The UI input switch: the raycaster of the game's canvases. Closing and opening count
    /// (SetIsOpen(false) twice needs SetIsOpen(true) twice); SetIsOpenForce sets the count outright.
    /// While it is closed a touch finds nothing on the canvas. With filter on, only objects tagged
    /// filterTag are meant to take input (guides). The key names the caller, for tracing.
    /// </summary>
    public class SuperGraphicRaycast : GraphicRaycaster
    {
        /// <summary>
        /// Set on the canvas of 3D touch handling: its raycasts skip the count.
        /// </summary>
        public bool JumpCountFlag;

        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            if (SuperGraphicRaycastScript.Instance.isOpen > 0 || JumpCountFlag)
            {
                base.Raycast(eventData, resultAppendList);
            }
        }

        public static bool filter
        {
            set { SuperGraphicRaycastScript.Instance.filter = value; }
        }

        public static string filterTag
        {
            set { SuperGraphicRaycastScript.Instance.filterTag = value; }
        }

        public static void SetIsOpen(bool _isOpen, string _key)
        {
            SuperGraphicRaycastScript.Instance.isOpen += _isOpen ? 1 : -1;
        }

        public static void SetIsOpenForce(int _isOpen, string _key)
        {
            SuperGraphicRaycastScript.Instance.isOpen = _isOpen;
        }
    }
}
