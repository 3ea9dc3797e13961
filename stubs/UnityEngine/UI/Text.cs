// Stand-in for Unity's uGUI Text. It keeps its string and font settings; nothing is drawn. The preferred size is
// a plain estimate from the font size: half an em for narrow characters, a whole em for wide (CJK) ones.
using System.Text.RegularExpressions;

namespace UnityEngine.UI
{
    public class Text : MaskableGraphic, ILayoutElement
    {
        static readonly Regex s_RichTextTag = new Regex("</?(b|i|size|color|material|quad)(=[^>]*)?>");

        [SerializeField] protected string m_Text = string.Empty;
        protected bool m_DisableFontTextureRebuiltCallback = false;
        Font m_Font;
        int m_FontSize = 14;
        float m_LineSpacing = 1f;
        bool m_RichText = true;
        HorizontalWrapMode m_HorizontalOverflow = HorizontalWrapMode.Wrap;
        TextGenerator m_LayoutGenerator;

        public virtual string text
        {
            get { return m_Text; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    if (string.IsNullOrEmpty(m_Text))
                        return;
                    m_Text = string.Empty;
                    SetVerticesDirty();
                }
                else if (m_Text != value)
                {
                    m_Text = value;
                    SetVerticesDirty();
                    SetLayoutDirty();
                }
            }
        }

        public Font font
        {
            get { return m_Font; }
            set
            {
                if (m_Font == value)
                    return;
                m_Font = value;
                SetAllDirty();
            }
        }

        public int fontSize
        {
            get { return m_FontSize; }
            set
            {
                if (m_FontSize == value)
                    return;
                m_FontSize = value;
                SetVerticesDirty();
                SetLayoutDirty();
            }
        }

        public float lineSpacing { get { return m_LineSpacing; } set { m_LineSpacing = value; SetVerticesDirty(); } }

        public bool supportRichText { get { return m_RichText; } set { m_RichText = value; SetVerticesDirty(); } }

        public HorizontalWrapMode horizontalOverflow
        {
            get { return m_HorizontalOverflow; }
            set { m_HorizontalOverflow = value; SetVerticesDirty(); SetLayoutDirty(); }
        }

        /// <summary>
        /// With a canvas, Unity's Text divides the font's own size by fontSize for a non-dynamic
        /// font; this stub takes the canvas scale factor whenever it is positive, and 1 otherwise.
        /// </summary>
        public float pixelsPerUnit
        {
            get
            {
                var c = canvas;
                return c != null && c.scaleFactor > 0f ? c.scaleFactor : 1f;
            }
        }

        public TextGenerator cachedTextGeneratorForLayout
        {
            get { return m_LayoutGenerator ?? (m_LayoutGenerator = new TextGenerator()); }
        }

        /// <summary>
        /// Unity's Text also fills alignment, pivot, vertical overflow, font style and best-fit
        /// settings; only these fields are set here.
        /// </summary>
        public TextGenerationSettings GetGenerationSettings(Vector2 extents)
        {
            var settings = new TextGenerationSettings();
            settings.generationExtents = extents;
            settings.font = m_Font;
            settings.fontSize = m_FontSize;
            settings.lineSpacing = m_LineSpacing;
            settings.richText = m_RichText;
            settings.scaleFactor = pixelsPerUnit;
            settings.color = color;
            settings.horizontalOverflow = m_HorizontalOverflow;
            return settings;
        }

        public virtual void CalculateLayoutInputHorizontal() { }

        public virtual void CalculateLayoutInputVertical() { }

        public virtual float preferredWidth
        {
            get
            {
                float width = 0f;
                foreach (var line in DisplayText().Split('\n'))
                    width = Mathf.Max(width, LineWidth(line));
                return width;
            }
        }

        public virtual float preferredHeight
        {
            get
            {
                float wrapWidth = 0f;
                var rt = rectTransform;
                if (m_HorizontalOverflow == HorizontalWrapMode.Wrap && rt != null)
                    wrapWidth = rt.rect.width;
                int lines = 0;
                foreach (var line in DisplayText().Split('\n'))
                {
                    float w = LineWidth(line);
                    // A line estimated at 250 wide in a 100-wide rect counts as ceil(2.5) = 3
                    // lines, split by width alone rather than at word breaks as Unity's generator
                    // does.
                    lines += wrapWidth > 0f && w > wrapWidth ? Mathf.CeilToInt(w / wrapWidth) : 1;
                }
                return lines * m_FontSize * m_LineSpacing;
            }
        }

        string DisplayText()
        {
            return m_RichText ? s_RichTextTag.Replace(m_Text, string.Empty) : m_Text;
        }

        float LineWidth(string line)
        {
            float em = 0f;
            foreach (char ch in line)
                em += ch < '\u2E80' ? 0.5f : 1f;
            return em * m_FontSize;
        }

        // No glyphs are made: nothing is drawn here.
        protected override void OnPopulateMesh(VertexHelper toFill)
        {
            toFill.Clear();
        }
    }
}
