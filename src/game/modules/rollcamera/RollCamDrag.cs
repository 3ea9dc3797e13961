/*
 * Forwards UI drag deltas to a RollCam, first adding one to the main camera on Init if none is
 * assigned. When a drag ends it saves the camera angles so RecoverLastState can return to them.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace game.modules.rollcamera {
    public class RollCamDrag : MonoBehaviour, IDragHandler, IEndDragHandler {
        public RollCam _rc;

        public void Init() {
            if(_rc == null) {
                _rc = Camera.main.gameObject.AddComponent<game.modules.rollcamera.RollCam>();
            }
        }

        public void OnDrag(UnityEngine.EventSystems.PointerEventData eventData) {
            if(_rc != null) {
                // The pointer delta since the last drag event, which RollCam scales by its Speed.
                _rc.Move(eventData.delta);
            }
        }

        public void OnEndDrag(UnityEngine.EventSystems.PointerEventData eventData) {
            if (_rc != null) {
                _rc.SaveLastState();
            }
        }

        public void Destroy() {
            // Removes only the RollCam component; the camera object stays.
            GameObject.Destroy(_rc);
            _rc = null;
        }
    }
}
