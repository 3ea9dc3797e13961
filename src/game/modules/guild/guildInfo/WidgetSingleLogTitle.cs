/*
 * Shows one day's date heading in the guild log, formatted from the entry's time by a shared
 * time-format helper.
 */
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildInfo
{
    public class WidgetSingleLogTitle : MonoBehaviour
    {
        [UIChild("text_date")] private Text m_textDate;

        public MsgPb.FormatText FormatText { get; set; }

        private void Awake()
        {
            this.InitAllChildren();
        }

        public void Setup(MsgPb.FormatText text)
        {
            this.FormatText = text;
            m_textDate.text = text.time.GetTimeWithCommonUse_3();
        }
    }
}
