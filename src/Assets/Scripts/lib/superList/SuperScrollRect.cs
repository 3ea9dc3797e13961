using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Scripts.lib.superList
{
    /// <summary>
    /// A ScrollRect whose dragging can be switched off for the whole game (during guides and
    /// animations). canDrag counts: every false must be matched by a true before dragging works
    /// again.
    /// </summary>
    public class SuperScrollRect : ScrollRect
    {
        public static bool canDrag
        {
            set
            {
                SuperScrollRectScript.Instance.canDrag += value ? 1 : -1;
            }
        }

        private static bool CanDrag
        {
            get { return SuperScrollRectScript.Instance.canDrag > 0; }
        }

        public override void OnBeginDrag(PointerEventData eventData)
        {
            if (CanDrag)
            {
                base.OnBeginDrag(eventData);
            }
        }

        public override void OnDrag(PointerEventData eventData)
        {
            if (CanDrag)
            {
                base.OnDrag(eventData);
            }
        }

        public override void OnEndDrag(PointerEventData eventData)
        {
            if (CanDrag)
            {
                base.OnEndDrag(eventData);
            }
        }
    }
}
