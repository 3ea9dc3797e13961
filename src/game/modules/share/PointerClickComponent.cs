using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace game.modules.share
{
    /// <summary>
    /// Click, press and release of one UI object handed to plain delegates. While Interactable is
    /// false the object takes no input at all.
    /// </summary>
    public class PointerClickComponent : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IEventSystemHandler
    {
        public Action<GameObject> OnClick;
        public Action<GameObject> OnPress;
        public Action<GameObject> OnUp;

        private bool _interactable = true;

        public bool Interactable
        {
            get { return _interactable; }
            set { _interactable = value; }
        }

        /// <summary>
        /// Only one component exists per GameObject: the existing one is reused, and a new one is
        /// only added when none is found.
        /// </summary>
        public static PointerClickComponent Get(GameObject go)
        {
            PointerClickComponent component = go.GetComponent<PointerClickComponent>();
            if (component == null)
            {
                component = go.AddComponent<PointerClickComponent>();
            }
            return component;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (_interactable && OnClick != null)
            {
                OnClick(gameObject);
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (_interactable && OnPress != null)
            {
                OnPress(gameObject);
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (_interactable && OnUp != null)
            {
                OnUp(gameObject);
            }
        }
    }
}
