/*
 * Shows one log entry as its hour and minute, plus a localized message. The message is chosen from
 * static data by the entry type and filled with the entry's parameters.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;
using game.modules;

namespace game.modules.guild.guildInfo
{
    public class WidgetSingleLogText : MonoBehaviour
    {
        [UIChild("Text_time")] private Text m_textTime;
        [UIChild("Text_miaoshu")] private Text m_textContent;

        public MsgPb.FormatText FormatText { get; set; }

        private void Awake()
        {
            this.InitAllChildren();
        }

        public void Setup(MsgPb.FormatText text)
        {
            this.FormatText = text;
            // Without the bound content text, the entry is stored but nothing is displayed.
            if (m_textContent == null)
            {
                return;
            }

            m_textTime.text = text.time.GetTime().ToString("HH:mm");

            var csv = StaticData.GetData<SocietyLogMessageObj>(text.type);
            m_textContent.text = TextCsv.Load(csv.log_text, text.@params.ToArray());
        }
    }
}
