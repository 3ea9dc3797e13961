// Stand-in for Unity's uGUI Dropdown: keeps its options and the chosen index, fires onValueChanged when the index
// changes and shows the chosen option's text in its caption. No list is opened: nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Dropdown : Selectable
    {
        [Serializable]
        public class OptionData
        {
            [SerializeField] string m_Text;
            [SerializeField] Sprite m_Image;

            public OptionData() { }

            public OptionData(string text) { m_Text = text; }

            public string text { get { return m_Text; } set { m_Text = value; } }

            public Sprite image { get { return m_Image; } set { m_Image = value; } }
        }

        [Serializable]
        public class DropdownEvent : UnityEvent<int> { }

        [SerializeField] Text m_CaptionText;
        [SerializeField] List<OptionData> m_Options = new List<OptionData>();
        [SerializeField] int m_Value;
        [SerializeField] DropdownEvent m_OnValueChanged = new DropdownEvent();

        public Text captionText { get { return m_CaptionText; } set { m_CaptionText = value; RefreshShownValue(); } }

        public List<OptionData> options { get { return m_Options; } set { m_Options = value; RefreshShownValue(); } }

        public DropdownEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        protected override void Awake()
        {
            base.Awake();
            // Unity's editor wires the caption child it makes, "Label"; objects made here have no editor.
            if (m_CaptionText == null)
            {
                var t = transform.Find("Label");
                if (t != null)
                    m_CaptionText = t.GetComponent<Text>();
            }
        }

        public int value
        {
            get { return m_Value; }
            set
            {
                if (value == m_Value || m_Options.Count == 0)
                    return;
                m_Value = Mathf.Clamp(value, 0, m_Options.Count - 1);
                RefreshShownValue();
                m_OnValueChanged.Invoke(m_Value);
            }
        }

        public void RefreshShownValue()
        {
            if (m_CaptionText == null)
                return;
            // An index past the end, as after options is set to a shorter list, gives an empty
            // caption here; Unity's clamps the index and shows the last option.
            m_CaptionText.text = m_Value >= 0 && m_Value < m_Options.Count && m_Options[m_Value].text != null ? m_Options[m_Value].text : string.Empty;
        }

        /// <summary>
        /// Only the OptionData overload is here; Unity's Dropdown also adds lists of strings or
        /// sprites.
        /// </summary>
        public void AddOptions(List<OptionData> options)
        {
            m_Options.AddRange(options);
            RefreshShownValue();
        }

        public void ClearOptions()
        {
            m_Options.Clear();
            m_Value = 0;
            RefreshShownValue();
        }
    }
}
