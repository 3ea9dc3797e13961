using UnityEngine;

namespace Assets.Scripts.lib.superGraphicRaycast
{
    /// <summary>
    /// The UI input switch on a canvas. Closing and opening count (SetIsOpen(false) twice needs
    /// SetIsOpen(true) twice); SetIsOpenForce sets the count outright. With filter on, only objects
    /// tagged filterTag take input (guides). The key names the caller, for tracing.
    /// </summary>
    public class SuperGraphicRaycast : MonoBehaviour
    {
        /// <summary>
        /// Set on the canvas of 3D touch handling.
        /// </summary>
        public bool JumpCountFlag;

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
