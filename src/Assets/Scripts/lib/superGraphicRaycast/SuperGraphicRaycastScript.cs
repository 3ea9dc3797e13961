using UnityEngine;

namespace Assets.Scripts.lib.superGraphicRaycast
{
    /// <summary>
    /// Holds the UI input switch of SuperGraphicRaycast on a hidden object. isOpen counts: UI input
    /// works while it is above 0. Unity's null check is also true after the object is destroyed,
    /// so a fresh GameObject is created then.
    /// </summary>
    public class SuperGraphicRaycastScript : MonoBehaviour
    {
        private static SuperGraphicRaycastScript _Instance;

        public int isOpen = 1;

        public bool filter;

        public string filterTag;

        public static SuperGraphicRaycastScript Instance
        {
            get
            {
                if (_Instance == null)
                {
                    GameObject go = new GameObject("SuperGraphicRaycastGameObject");
                    DontDestroyOnLoad(go);
                    _Instance = go.AddComponent<SuperGraphicRaycastScript>();
                }
                return _Instance;
            }
        }
    }
}
