// Stand-in for Unity's uGUI EventSystem. Nothing is drawn, so there is nothing to hit: RaycastAll gives what the
// active raycasters find (a GraphicRaycaster, the object the host's finger is on) and the pointer is over the object a
// raycaster gave the host's last press (SetPointerOver, stand-in only). Scenes are not written here, so `current`
// makes an EventSystem object the first time one is asked for and none exists, as every Unity UI scene has one.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        static readonly List<EventSystem> m_EventSystems = new List<EventSystem>();

        GameObject m_CurrentSelected;
        GameObject m_PointerOver;
        bool m_SelectionGuard;

        public static EventSystem current
        {
            get
            {
                m_EventSystems.RemoveAll(e => e == null);
                if (m_EventSystems.Count == 0)
                {
                    var es = new GameObject("EventSystem").AddComponent<EventSystem>();
                    if (!m_EventSystems.Contains(es))
                        m_EventSystems.Insert(0, es);
                }
                return m_EventSystems[0];
            }
            set
            {
                int index = m_EventSystems.IndexOf(value);
                if (index >= 0)
                {
                    m_EventSystems.RemoveAt(index);
                    m_EventSystems.Insert(0, value);
                }
            }
        }

        public GameObject currentSelectedGameObject { get { return m_CurrentSelected; } }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (!m_EventSystems.Contains(this))
                m_EventSystems.Add(this);
        }

        protected override void OnDisable()
        {
            m_EventSystems.Remove(this);
            base.OnDisable();
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            SetSelectedGameObject(selected, new BaseEventData(this));
        }

        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            if (m_SelectionGuard || selected == m_CurrentSelected)
                return;
            m_SelectionGuard = true;
            ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.deselectHandler);
            m_CurrentSelected = selected;
            ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.selectHandler);
            m_SelectionGuard = false;
        }

        // Stand-in only: the host, as the input module, gives the object a raycaster found under its last press (null: none).
        public void SetPointerOver(GameObject go) { m_PointerOver = go; }

        public bool IsPointerOverGameObject() { return m_PointerOver != null; }

        public bool IsPointerOverGameObject(int pointerId) { return m_PointerOver != null; }

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            foreach (var raycaster in BaseRaycaster.s_Raycasters.ToArray())
            {
                if (raycaster != null && raycaster.IsActive())
                    raycaster.Raycast(eventData, raycastResults);
            }
        }
    }
}
