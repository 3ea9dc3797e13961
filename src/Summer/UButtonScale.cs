/*
 * Shrinks this button's Image to `scale` while it is pressed and puts back the Awake-time scale on
 * release. The pointer enter, exit and click handlers do nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
namespace Summer
{
	public class UButtonScale : MonoBehaviour, IPointerClickHandler, IEventSystemHandler, IPointerDownHandler, IPointerUpHandler
	{
		public float scale = .8f;
		private Image image;
        Vector3 currentScale;

        protected void Awake ()
        {
            image = GetComponent<Image>();
            // Captured once, so scale changes made later by other code are overwritten on the next
            // release.
            currentScale = transform.localScale;
        }

		public void OnPointerDown (PointerEventData event_data)
		{
            // A negative x means the button is mirrored, so the sign is kept: an original (-1,1,1)
            // becomes (-0.8,0.8,1) while pressed; z is always set to 1.
            if (currentScale.x < 0)
            {
                image.transform.localScale = new Vector3(-scale, scale, 1);
            }
            else
            {
                image.transform.localScale = new Vector3(scale, scale, 1);
            }
		}

		public void OnPointerUp (PointerEventData event_data)
		{
            image.transform.localScale = currentScale;
		}

		public void OnPointerEnter (PointerEventData event_data)
		{
		}

		public void OnPointerExit (PointerEventData event_data)
		{
		}


		public virtual void OnPointerClick (PointerEventData event_data)
		{
		}
	}

}
