/*
 * Detects a long press on a UI object: pointer down starts a timer, Update adds frame time while
 * it runs, and pointer up fires onLongPress only if the held time reached pressTime. Leaving the
 * object resets the timer, so dragging off cancels the press.
 */
using game.common.ui.events;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace game.common.ui.events
{
    /// <summary>
    /// 长按监听
    /// </summary>
    public class UILongPressListener : MonoBehaviour, IPointerDownHandler, IPointerExitHandler, IPointerUpHandler, IEventSystemHandler
    {
        public float pressTime = 1.0f;
        private float timer;
        private bool timerEnable;

        public Action<GameObject> onLongPress;

        /// <summary>
        /// Reuses an existing listener on the object or adds one, so repeated calls share one
        /// component and one callback field.
        /// </summary>
        public static UILongPressListener Get(GameObject go)
        {
            UILongPressListener listener = go.GetComponent<UILongPressListener>();
            if (listener == null)
            {
                listener = go.AddComponent<UILongPressListener>();
            }
            return listener;
        }

        /// <summary>
        /// Sets pressTime on that shared listener, changing it for every caller of this object.
        /// </summary>
        public static UILongPressListener Get(GameObject go,float pressTime)
        {
            UILongPressListener listener = Get(go);
            listener.pressTime = pressTime;
            return listener;
        }

        public void OnPointerDown(PointerEventData e)
        {
            this.timerEnable = true;
            this.timer = 0f;
        }

        public void OnPointerExit(PointerEventData e)
        {
            this.timerEnable = false;
            this.timer = 0f;
        }

        public void OnPointerUp(PointerEventData e)
        {
            // Fires on release, not when the threshold passes: with pressTime 1 and a 1.2 s hold
            // the callback runs on pointer up.
            if (this.timer >= this.pressTime && this.onLongPress != null)
            {
                this.onLongPress(this.gameObject);
            }
            this.timerEnable = false;
            this.timer = 0f;
        }



        /// <summary>
        /// The timer grows only between pointer down and up or exit.
        /// </summary>
        void Update()
        {
            if (this.timerEnable)
            {
                this.timer += Time.deltaTime;
            }
        }

    }
}
