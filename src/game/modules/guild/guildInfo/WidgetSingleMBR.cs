/*
 * A single member row: Setup stores the member and fills its info widget, and a click on the row
 * raises OnSingleMBRClicked with that stored member.
 */
using UnityEngine;
using game.common.ui;
using game.modules.share;

// 单个成员时显示界面

namespace game.modules.guild.guildInfo
{
    public class WidgetSingleMBR : MonoBehaviour
    {
        public delegate void DOnSingleMBRClicked(GuildMBRData data);
        public event DOnSingleMBRClicked OnSingleMBRClicked;

        [UIChild("this")]
        UIGuildMBRData m_uiGuildMBRData;

        [UIChild("this")]
        GameObject m_widgetName;

        GuildMBRData m_guildMBRData;

        public void Setup(GuildMBRData data)
        {
            m_guildMBRData = data;
            m_uiGuildMBRData.SetInfo(data);
        }

        void Awake()
        {
            this.InitAllChildren();
            // The click component is added in code at Awake. A click before Setup raises the event
            // with a null member.
            m_widgetName.AddComponent<PointerClickComponent>().OnClick = OnBtnSelfClicked;
        }

        void OnBtnSelfClicked(GameObject obj)
        {
            if (OnSingleMBRClicked != null)
            {
                OnSingleMBRClicked(m_guildMBRData);
            }
        }
    }
}
