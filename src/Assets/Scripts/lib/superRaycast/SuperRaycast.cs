using Assets.Scripts.lib.superFunction;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Scripts.lib.superRaycast
{
    /// <summary>
    /// Touches on the 3D scene: while open, a press on a collider sends it the SuperFunction event
    /// "GetMouseButtonDown" and the release "GetMouseClick". Presses over the UI are left to the UI
    /// unless NoneCheckUi is set. With filter on, only objects tagged filterTag are reached. The
    /// switch counts like SuperGraphicRaycast's (IsOpen above 0 means open); it starts shut and
    /// GameRoot opens it.
    /// </summary>
    public class SuperRaycast : MonoBehaviour
    {
        private static SuperRaycast _Instance;

        public int IsOpen = 0;

        public static bool filter;

        public static string filterTag;

        public static bool NoneCheckUi;

        public static SuperRaycast Instance
        {
            get
            {
                if (_Instance == null)
                {
                    GameObject go = new GameObject("SuperRaycastGameObject");
                    DontDestroyOnLoad(go);
                    _Instance = go.AddComponent<SuperRaycast>();
                }
                return _Instance;
            }
        }

        /// <summary>
        /// Makes the hidden object that watches the touches.
        /// </summary>
        public static void Init()
        {
            SuperRaycast instance = Instance;
        }

        public static void SetIsOpen(bool _isOpen, string _key)
        {
            Instance.IsOpen += _isOpen ? 1 : -1;
        }

        public static void SetIsOpenForce(int _isOpen, string _key)
        {
            Instance.IsOpen = _isOpen;
        }

        private void Update()
        {
            if (IsOpen <= 0)
            {
                return;
            }
            if (Input.GetMouseButtonDown(0))
            {
                Send("GetMouseButtonDown");
            }
            if (Input.GetMouseButtonUp(0))
            {
                Send("GetMouseClick");
            }
        }

        private void Send(string _eventName)
        {
            if (!NoneCheckUi && EventSystem.current != null && EventSystem.current.IsPointerOverGameObject())
            {
                return;
            }
            Camera camera = Camera.main;
            if (camera == null)
            {
                return;
            }
            RaycastHit hit;
            if (!Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out hit))
            {
                return;
            }
            GameObject target = hit.collider.gameObject;
            if (filter && target.tag != filterTag)
            {
                return;
            }
            // The listeners read the mouse button (0) at data[1], after the hit.
            SuperEvent e = new SuperEvent(_eventName);
            e.data = new object[] { hit, 0 };
            SuperFunction.Instance.DispatchEvent(target, e);
        }
    }
}
