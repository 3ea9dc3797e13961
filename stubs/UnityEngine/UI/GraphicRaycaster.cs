// Stand-in for Unity's uGUI GraphicRaycaster: nothing is drawn to hit-test, so the object the finger is on (the
// pointer's pointerEnter, which the host names before it asks) is the hit when it lies under this raycaster's canvas.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : BaseRaycaster
    {
        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            GameObject go = eventData.pointerEnter;
            if (go != null && go.transform.IsChildOf(transform))
                resultAppendList.Add(new RaycastResult { gameObject = go, module = this, screenPosition = eventData.position });
        }
    }
}
