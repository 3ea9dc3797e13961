/*
 * Turns arrow keys and swipes on this object into move directions for the 2048 main view's Move. A
 * swipe is judged once per drag: the press position stored on pointer down is compared with the
 * pointer position when the drag begins.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace game.modules.littlegame2048
{
    public class Game2048ScrollDirection : MonoBehaviour, IBeginDragHandler, IEventSystemHandler, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        public Game2048MainView view;

        public bool canUseKeyboard = true;

        private Vector2 pressPos;
        private Vector2 releasePos;

        private void Update()
        {
            if (!canUseKeyboard)
            {
                return;
            }
            // Only one arrow is read per frame, in the order up, down, left, right; setting
            // canUseKeyboard to false disables all of them.
            if (Input.GetKeyDown(KeyCode.UpArrow))
            {
                this.Move(MoveDirection.UP);
            }
            else if (Input.GetKeyDown(KeyCode.DownArrow))
            {
                this.Move(MoveDirection.DOWN);
            }
            else if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                this.Move(MoveDirection.LEFT);
            }
            else if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                this.Move(MoveDirection.RIGHT);
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            this.pressPos = eventData.pressPosition;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            this.releasePos = eventData.position;
            this.Direction();
        }

        /// <summary>
        /// Left empty, but implementing IDragHandler is what lets the event system deliver
        /// OnBeginDrag to this object.
        /// </summary>
        public void OnDrag(PointerEventData eventData)
        {
        }

        private void Direction()
        {
            if (!base.isActiveAndEnabled)
            {
                return;
            }
            Vector2 offset = this.releasePos - this.pressPos;
            // Converts the swipe angle from radians to degrees. Right is -45 to 45, up is 45 to
            // 135, left is beyond 135 either way, and down is the rest. E.g. an offset of (10, 20)
            // gives about 63 degrees and moves up, and exactly -45 counts as down.
            float ag = Mathf.Atan2(offset.y, offset.x) * 57.29578f;
            if (ag > -45f && ag <= 45f)
            {
                this.Move(MoveDirection.RIGHT);
            }
            else if (ag > 45f && ag <= 135f)
            {
                this.Move(MoveDirection.UP);
            }
            else if (ag > 135f || ag <= -135f)
            {
                this.Move(MoveDirection.LEFT);
            }
            else
            {
                this.Move(MoveDirection.DOWN);
            }
        }

        private void Move(MoveDirection direction)
        {
            if (this.view != null)
            {
                this.view.Move(direction);
            }
        }
    }
}
