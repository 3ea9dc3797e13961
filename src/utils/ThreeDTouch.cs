/*
 * Detects a deep-press gesture and sends OnThreeDTouch to the UI object under the pointer. A press
 * starts on primary button down and is dropped on release or when the pointer drifts MoveDistance
 * away. On pressure-capable devices it fires when touch pressure passes Presure; otherwise it
 * fires after HoldPressTime seconds of holding. It fires at most once per press, because
 * TouchTriggered stays set until release.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.superGraphicRaycast;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace utils
{
    public class ThreeDTouch : MonoBehaviour
    {
        /// <summary>
        /// Compared directly with Touch.pressure; MoveDistance is in screen pixels and
        /// HoldPressTime in seconds.
        /// </summary>
        public float Presure = 5;
        public float MoveDistance = 2;
        public float HoldPressTime = 1.2f;

        private SuperGraphicRaycast raycaster;
        private bool EnableTouch = false;
        private bool TouchTriggered = false;
        private Vector2 PressPosition = Vector2.zero;

        private float HoldPress = 0;

        private readonly List<RaycastResult> resultCache = new List<RaycastResult>();

        public void Start()
        {
            // When a SuperGraphicRaycast sits on the same object, its JumpCountFlag is set at
            // Start.
            raycaster = GetComponent<SuperGraphicRaycast>();
            if(raycaster != null)
                raycaster.JumpCountFlag = true;
        }

        private void OnEnable()
        {
            // Resetting here stops a press that was in progress while disabled from carrying over.
            EnableTouch = false;
            TouchTriggered = false;
            HoldPress = 0;
        }

        void Update()
        {

            if (Input.GetMouseButtonDown(0))
            {
                PressPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                EnableTouch = true;
            }
            if (Input.GetMouseButtonUp(0))
            {
                EnableTouch = false;
                TouchTriggered = false;
                HoldPress = 0;
            }
            // After a trigger, nothing more is checked until the button is released.
            if (!EnableTouch || TouchTriggered)
                return;

            var pos = Input.mousePosition;
            Vector2 CurrentPressPosition = new Vector2(pos.x, Input.mousePosition.y);

            Vector2 v2 = PressPosition - CurrentPressPosition;
            // With MoveDistance 2, a drift of 3 pixels from the press point cancels the gesture
            // until the next press.
            if (v2.magnitude >= MoveDistance)
            {
                EnableTouch = false;
                TouchTriggered = false;
                HoldPress = 0;
                return;
            }

            if (Input.touchPressureSupported)
            {
                // Reads only the first touch, and only on devices that report pressure.
                Touch touch = Input.GetTouch(0);
                if (touch.pressure > Presure)
                {
                    PointerEventData pointerData = new PointerEventData(null)
                    {
                        position = touch.position
                    };

                    Trigger(pointerData);
                }
            }
            else
            {
                // At 30 fps each frame adds about 0.033, so 1.2 seconds is reached after about 36
                // frames.
                HoldPress += Time.deltaTime;
                if (HoldPress >= HoldPressTime)
                {
                    PointerEventData pointerData = new PointerEventData(null)
                    {
                        position = Input.mousePosition
                    };

                    Trigger(pointerData);

                    HoldPress = 0;
                }
            }
        }

        void Trigger(PointerEventData eventData)
        {
            // Set before the null check, so even a null event uses up the current press.
            TouchTriggered = true;
            if (eventData == null)
                return;
            // The event system returns hits in its sorted order, so the loop acts on the first hit
            // that has a GameObject and ignores the rest.
            EventSystem.current.RaycastAll(eventData, resultCache);

            for (int i = 0; i < resultCache.Count; ++i)
            {
                RaycastResult raycastResult = resultCache[i];

                if (raycastResult.gameObject == null)
                    continue;

                // ExecuteHierarchy walks up from the hit object to the first ancestor that
                // implements I3DTouchEventHandler; no event data is passed to it.
                ExecuteEvents.ExecuteHierarchy<I3DTouchEventHandler>(raycastResult.gameObject, null, (o, d) => o.OnThreeDTouch());
                break;
            }
            // The list is reused between triggers, so it is cleared to keep old hits from mixing
            // with the next raycast.
            resultCache.Clear();
        }



        void Vibrate()
        {
            Handheld.Vibrate();
        }

        void OnGUI()
        {
        }

    }
}
