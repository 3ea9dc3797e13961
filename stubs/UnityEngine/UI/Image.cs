// Stand-in for Unity's uGUI Image: keeps its sprite, type, fill amount and material; nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }

        static Material s_ETC1DefaultUI;

        Sprite m_Sprite;
        Type m_Type = Type.Simple;
        float m_FillAmount = 1f;

        public static Material defaultETC1GraphicMaterial
        {
            get
            {
                if (s_ETC1DefaultUI == null)
                    s_ETC1DefaultUI = new Material(Shader.Find("UI/DefaultETC1"));
                return s_ETC1DefaultUI;
            }
        }

        public Sprite sprite
        {
            get { return m_Sprite; }
            set
            {
                if (m_Sprite == value)
                    return;
                m_Sprite = value;
                SetAllDirty();
            }
        }

        public Type type { get { return m_Type; } set { m_Type = value; SetVerticesDirty(); } }

        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = Mathf.Clamp01(value); SetVerticesDirty(); }
        }

        // Sizes the rect to the sprite's pixel size, as Unity does; a blank sprite has no size and leaves it.
        public override void SetNativeSize()
        {
            var rt = rectTransform;
            if (m_Sprite == null || rt == null)
                return;
            var r = m_Sprite.rect;
            if (r.width <= 0f || r.height <= 0f)
                return;
            rt.anchorMax = rt.anchorMin;
            rt.sizeDelta = new Vector2(r.width, r.height);
        }
    }
}
