/*
 * A UI Text that, during vertical layout, breaks over-wide lines that begin with a whitespace
 * character by inserting one manual newline where the glyphs pass the rect width. ModifyText
 * builds m_modifiedText once per dirty cycle. preferredHeight measures that text, and
 * OnPopulateMesh renders it by briefly swapping it into m_Text, so the stored text itself is never
 * changed.
 */
using System;
using UnityEngine.UI;
using System.Text;
using UnityEngine;

[AddComponentMenu("UI/Indent Text", 10)]
public class IndentText : Text, ILayoutSelfController, ILayoutController {
    /// <summary>
    /// The text that is actually laid out and drawn; it equals m_Text unless a break was inserted.
    /// </summary>
    protected string m_modifiedText = null;
    protected bool m_hasTextModifiedForLayout = false;

    public virtual void SetLayoutHorizontal() { }

    public virtual void SetLayoutVertical() { }

    public override void CalculateLayoutInputVertical() { ModifyText(); }

    protected static readonly char[] WhiteSpaceChars = new char[] { '\t', '\n', '\v', '\f', '\r', ' ', '\u0085', '\u2028', '\u2029' };

    public override float preferredWidth { get { return rectTransform.rect.width; } }
    public override float preferredHeight {
        get {
            TextGenerationSettings settings = GetGenerationSettings(new Vector2(rectTransform.rect.size.x, 0.0f));
            return cachedTextGeneratorForLayout.GetPreferredHeight(m_modifiedText, settings) / pixelsPerUnit;
        }
    }

    /// <summary>
    /// Any vertex change forces the next layout pass to rebuild m_modifiedText.
    /// </summary>
    public override void SetVerticesDirty() {
        base.SetVerticesDirty();
        m_hasTextModifiedForLayout = false;
    }

    protected override void OnPopulateMesh(VertexHelper toFill) {
        var text = m_Text;
        // Restored after the base call so m_Text keeps the caller's original text.
        m_Text = m_modifiedText;
        base.OnPopulateMesh(toFill);
        m_Text = text;
    }

    protected void ModifyText() {
        if (m_hasTextModifiedForLayout) { return; }
        m_hasTextModifiedForLayout = true;

        m_modifiedText = m_Text;
        if (font == null || !IsActive() || string.IsNullOrEmpty(m_Text)) { return; }

        // Suppresses Text's font-texture-rebuilt callback while the measurements below generate
        // glyphs.
        m_DisableFontTextureRebuiltCallback = true;

        float maxWidth = rectTransform.rect.width * pixelsPerUnit;
        TextGenerationSettings settings = GetGenerationSettings(Vector2.zero);
        float charWidth = cachedTextGeneratorForLayout.GetPreferredWidth("宽", settings);
        // The width of one full-width character sets a length below which lines aren't measured at
        // all: 300 px divided by 20 px per character gives 15.
        int maxPerLine = Mathf.FloorToInt(maxWidth / charWidth);
        string[] lines = m_Text.Split('\n');
        bool textModified = false;
        for (int i = 0; i < lines.Length; i++) {
            if (lines[i].Length <= maxPerLine || !StartWithBlankCharacter(lines[i])) { continue; }
            float curWidth = cachedTextGeneratorForLayout.GetPreferredWidth(lines[i], settings);
            if (curWidth > maxWidth) {
                //try the left text
                int insertIndex = -1;
                UICharInfo[] verts = cachedTextGeneratorForLayout.GetCharactersArray();
                // The character data comes from the GetPreferredWidth call just above, so it
                // describes this line. The break goes before the first character whose cursor sits
                // a full width past the start.
                float startX = verts[0].cursorPos.x;
                for (int charIndex = maxPerLine; charIndex < verts.Length; charIndex++) {
                    if (verts[charIndex].cursorPos.x - startX >= maxWidth) {
                        insertIndex = charIndex - 1;
                        break;
                    }
                }
                // At most one newline is inserted per source line.
                if (insertIndex > 0) {
                    lines[i] = lines[i].Insert(insertIndex, "\n");
                    textModified = true;
                }
            }
        }

        if (textModified) {
            StringBuilder sb = new StringBuilder(m_Text.Length + lines.Length);
            for (int i = 0; i < lines.Length; i++) {
                // A newline goes between lines, not after the last.
                sb.Append(lines[i]);
                if (i < lines.Length - 1) { sb.Append('\n'); }
            }
            m_modifiedText = sb.ToString();
        }

        m_DisableFontTextureRebuiltCallback = false;
    }

    protected bool StartWithBlankCharacter(string str) {
        if (string.IsNullOrEmpty(str)) { return false; }
        char firstChar = str[0];
        for (int i = 0; i < WhiteSpaceChars.Length; i++) {
            if (firstChar == WhiteSpaceChars[i]) {
                return true;
            }
        }
        return false;
    }
}
