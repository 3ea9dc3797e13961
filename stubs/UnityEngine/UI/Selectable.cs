// Stand-in for Unity's uGUI Selectable: the base of Button, Toggle, Slider, InputField and Dropdown. It keeps the
// interactable flag and the target graphic; a pointer down on an interactable one selects it. No colour transitions.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IMoveHandler
    {
        [SerializeField] Graphic m_TargetGraphic;
        [SerializeField] bool m_Interactable = true;

        public Graphic targetGraphic { get { return m_TargetGraphic; } set { m_TargetGraphic = value; } }

        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }

        // Unity's editor makes the Image beside the selectable its target graphic; objects made here have no editor.
        public Image image
        {
            get { return m_TargetGraphic != null ? m_TargetGraphic as Image : GetComponent<Image>(); }
            set { m_TargetGraphic = value; }
        }

        public virtual bool IsInteractable() { return m_Interactable; }

        public virtual void Select()
        {
            var es = EventSystem.current;
            if (es != null)
                es.SetSelectedGameObject(gameObject);
        }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
                return;
            if (IsInteractable())
                Select();
        }

        public virtual void OnPointerUp(PointerEventData eventData) { }

        public virtual void OnMove(AxisEventData eventData) { }
    }
}
