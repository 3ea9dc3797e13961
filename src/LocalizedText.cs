/*
 * Fills the sibling Text component once, in Awake, with TextCsv's string for m_TextID.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 国际化文字显示
/// </summary>
public class LocalizedText : MonoBehaviour {
    [SerializeField]
    public string m_TextID = string.Empty;
    private Text m_TextObj;

    void Awake()
    {
        m_TextObj = gameObject.GetComponent<Text>();

        if (string.IsNullOrEmpty(m_TextID))
        {
            return;
        }

        if (m_TextObj != null)
        {
            // Literal /n sequences become real line breaks.
            m_TextObj.text = TextCsv.Load(m_TextID).Replace("/n", "\n");
        }
    }
}
