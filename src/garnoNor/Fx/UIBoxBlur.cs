using UnityEngine;
using UnityEngine.UI;

namespace garnoNor.Fx
{
    /// <summary>
    /// The blurred picture of the screen behind a popup, shown by the RawImage on this object.
    /// RenderImage takes the picture anew. Nothing is drawn here, so the picture is a blank texture
    /// of a quarter of the screen size (the blur works on a reduced copy).
    /// </summary>
    public class UIBoxBlur : MonoBehaviour
    {
        public void RenderImage()
        {
            RawImage image = GetComponent<RawImage>();
            if (image != null)
            {
                image.texture = new Texture2D(Mathf.Max(1, Screen.width / 4), Mathf.Max(1, Screen.height / 4));
            }
        }
    }
}
