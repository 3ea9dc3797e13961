// Stand-in for the Unity engine (not Unity's code): text layout types used by uGUI. Nothing is rendered;
// a glyph is counted as half the font size wide (a full size for non-ASCII), a line as the font size high.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// TextGenerator.Populate places characters left to right and starts a new line at each newline
    /// or when the next glyph would pass the wrap width. It records one character entry per input
    /// char, plus a trailing cursor entry. GetPreferredWidth and GetPreferredHeight reuse Populate
    /// and divide its extents by scaleFactor.
    /// </summary>
    public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }
    public enum HorizontalWrapMode { Wrap = 0, Overflow = 1 }
    public enum VerticalWrapMode { Truncate = 0, Overflow = 1 }
    public enum TextAlignment { Left = 0, Center = 1, Right = 2 }

    public struct TextGenerationSettings
    {
        public Font font;
        public Color color;
        public int fontSize;
        public float lineSpacing;
        public bool richText;
        public float scaleFactor;
        public FontStyle fontStyle;
        public TextAnchor textAnchor;
        public bool alignByGeometry;
        public bool resizeTextForBestFit;
        public int resizeTextMinSize;
        public int resizeTextMaxSize;
        public bool updateBounds;
        public VerticalWrapMode verticalOverflow;
        public HorizontalWrapMode horizontalOverflow;
        public Vector2 generationExtents;
        public Vector2 pivot;
        public bool generateOutOfBounds;
    }

    public struct UICharInfo
    {
        public Vector2 cursorPos;
        public float charWidth;
    }

    public struct UILineInfo
    {
        public int startCharIdx;
        public int height;
        public float topY;
        public float leading;
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Vector3 normal;
        public Color32 color;
        public Vector2 uv0, uv1, uv2, uv3;
        public Vector4 tangent;
        public static UIVertex simpleVert = new UIVertex { position = Vector3.zero, normal = Vector3.back, tangent = new Vector4(1f, 0f, 0f, -1f), color = new Color32(255, 255, 255, 255) };
    }

    public sealed class TextGenerator : IDisposable
    {
        readonly List<UICharInfo> m_Chars = new List<UICharInfo>();
        readonly List<UILineInfo> m_Lines = new List<UILineInfo>();
        readonly List<UIVertex> m_Verts = new List<UIVertex>();
        Rect m_Extents;

        public TextGenerator() { }
        public TextGenerator(int initialCapacity) { }

        static float Scale(TextGenerationSettings s) { return s.scaleFactor > 0f ? s.scaleFactor : 1f; }
        static int Size(TextGenerationSettings s) { return s.fontSize > 0 ? s.fontSize : 14; }
        static float Advance(char c, int size) { return c < 128 ? size * 0.5f : size; }

        public bool Populate(string str, TextGenerationSettings settings)
        {
            // No vertices are ever generated, so verts stays empty, unlike Unity, which emits a
            // quad per visible glyph.
            m_Chars.Clear(); m_Lines.Clear(); m_Verts.Clear();
            str = str ?? "";
            int size = Size(settings);
            float lineH = size * (settings.lineSpacing > 0f ? settings.lineSpacing : 1f);
            float maxW = settings.horizontalOverflow == HorizontalWrapMode.Wrap && settings.generationExtents.x > 0f ? settings.generationExtents.x : float.MaxValue;
            float x = 0f, y = 0f, widest = 0f;
            m_Lines.Add(new UILineInfo { startCharIdx = 0, height = size, topY = 0f });
            for (int i = 0; i < str.Length; i++)
            {
                char c = str[i];
                float w = c == '\n' ? 0f : Advance(c, size);
                if (c == '\n' || x + w > maxW && x > 0f)
                {
                    widest = Math.Max(widest, x);
                    x = 0f; y -= lineH;
                    m_Lines.Add(new UILineInfo { startCharIdx = c == '\n' ? i + 1 : i, height = size, topY = y });
                }
                m_Chars.Add(new UICharInfo { cursorPos = new Vector2(x, y), charWidth = w });
                x += w;
            }
            widest = Math.Max(widest, x);
            m_Chars.Add(new UICharInfo { cursorPos = new Vector2(x, y), charWidth = 0f });
            m_Extents = new Rect(0f, y - lineH, widest, -y + lineH);
            return true;
        }

        public bool PopulateWithErrors(string str, TextGenerationSettings settings, GameObject context) { return Populate(str, settings); }

        public float GetPreferredWidth(string str, TextGenerationSettings settings)
        {
            settings.horizontalOverflow = HorizontalWrapMode.Overflow;
            Populate(str, settings);
            return m_Extents.width / Scale(settings);
        }

        public float GetPreferredHeight(string str, TextGenerationSettings settings)
        {
            Populate(str, settings);
            return m_Extents.height / Scale(settings);
        }

        public void Invalidate() { m_Chars.Clear(); m_Lines.Clear(); m_Verts.Clear(); }
        public Rect rectExtents { get { return m_Extents; } }
        public int vertexCount { get { return m_Verts.Count; } }
        public int characterCount { get { return m_Chars.Count; } }
        public int characterCountVisible { get { return Math.Max(0, m_Chars.Count - 1); } }
        public int lineCount { get { return m_Lines.Count; } }
        /// <summary>
        /// Unity reports the size chosen when best fit is on; this stub returns zero.
        /// </summary>
        public int fontSizeUsedForBestFit { get { return 0; } }
        public IList<UIVertex> verts { get { return m_Verts; } }
        public IList<UICharInfo> characters { get { return m_Chars; } }
        public IList<UILineInfo> lines { get { return m_Lines; } }
        public UIVertex[] GetVerticesArray() { return m_Verts.ToArray(); }
        public UICharInfo[] GetCharactersArray() { return m_Chars.ToArray(); }
        public UILineInfo[] GetLinesArray() { return m_Lines.ToArray(); }
        public void GetVertices(List<UIVertex> vertices) { vertices.Clear(); vertices.AddRange(m_Verts); }
        public void GetCharacters(List<UICharInfo> characters) { characters.Clear(); characters.AddRange(m_Chars); }
        public void GetLines(List<UILineInfo> lines) { lines.Clear(); lines.AddRange(m_Lines); }
        public void Dispose() { }
    }

    [Flags] public enum EventModifiers { None = 0, Shift = 1, Control = 2, Alt = 4, Command = 8, Numeric = 16, CapsLock = 32, FunctionKey = 64 }
}
