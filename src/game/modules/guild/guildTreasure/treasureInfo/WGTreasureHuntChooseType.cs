/*
 * A widget for choosing hunt duration and income level. The tab indices are kept and forwarded
 * together through OnReqTreasure whenever either tab changes. A time change also rewrites the
 * three income labels from the patrol config grouped under that time.
 */
namespace game.modules.guild.guildTreasure.treasureInfo
{
    using System;
    using System.Collections.Generic;
    using jalvonia.game.common.ui.tabButton;
    using UnityEngine;
    using UnityEngine.UI;
    using game.modules.guild.common;

    public class WGTreasureHuntChooseType : MonoBehaviour
    {
        /// <summary>
        /// Receives (time index, income index); the info view uses them to build the patrol id
        /// time*10+income.
        /// </summary>
        public Action<int, int> OnReqTreasure;

        [UIChild("hour_tab_controller")]
        private TabController m_timeTabController;

        //三个收获界别暂时使用同一个按钮了
        [UIChild("level_tab_controller")]
        private TabController m_incomeLevelTabController;

        [UIChild("Text_30m")]
        private Text m_textPrimary;
        [UIChild("Text_20m")]
        private Text m_textMiddle;
        [UIChild("Text_10m")]
        private Text m_textAdvanced;

        /// <summary>
        /// The labels and format strings are paired by index, so both lists must stay the same
        /// length and order.
        /// </summary>
        private List<Text> m_listShowTexts = new List<Text>();
        private List<string> m_listShowStrings = new List<string>();

        private int m_currentChooseTime = 1;
        private int m_currentChooseInCome = 1;

        /// <summary>
        /// Showing the widget resets both tab controllers, so each new setup starts from their
        /// default tabs.
        /// </summary>
        public void SetActive(bool isActive)
        {
            if (isActive)
            {
                gameObject.SetActive(true);
                m_timeTabController.Reset();
                m_incomeLevelTabController.Reset();
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        private void Awake()
        {
            this.InitAllChildren();
            m_timeTabController.OnButtonClicked += TimeChooseCallback;
            m_incomeLevelTabController.OnButtonClicked += IncomeLevelChooseCallback;

            m_listShowStrings.Add(GuildTextConst.TreasureHuntChooseText1);
            m_listShowStrings.Add(GuildTextConst.TreasureHuntChooseText2);
            m_listShowStrings.Add(GuildTextConst.TreasureHuntChooseText3);

            m_listShowTexts.Add(m_textPrimary);
            m_listShowTexts.Add(m_textMiddle);
            m_listShowTexts.Add(m_textAdvanced);
        }

        private void TimeChooseCallback(int index)
        {
            GuildDebug.LogClientNomal("时间选择：" + index);
            m_currentChooseTime = index;
            // The time index is scaled by 4 to form the config group key; for example, tab 2 reads
            // the entries grouped under 8.
            RefreshShowText(index * 4);
            RefreshMoney();
        }

        /// <summary>
        /// An income change only refreshes the cost; the labels depend on the time choice alone.
        /// </summary>
        private void IncomeLevelChooseCallback(int index)
        {
            GuildDebug.LogClientNomal("收益选择：" + index);
            m_currentChooseInCome = index;
            RefreshMoney();
        }

        private void RefreshShowText(int index)
        {
            List<SocietyTreasureAreaPatrolObj> datalist = StaticConfig.dictWithType[index];
            // Three entries are needed to fill the three labels; extra entries are ignored with a
            // warning.
            if (datalist.Count < 3)
            {
                GuildDebug.LogError(string.Format("配置表类型填写错误：{0}类型少于三种，无法表现！", index));
                return;
            }

            if (datalist.Count > 3)
            {
                GuildDebug.LogWarning(string.Format("配置表类型填写错误：{0}类型大于三种，超出部分无法显示！", index));
            }

            for (int i = 0; i < m_listShowTexts.Count; i++)
            {
                GuildDebug.LogClientNomal(datalist[i].award_cd);
                // award_cd is divided by 60 using integer division; for example, 1800 becomes 30,
                // which is placed into the matching format string.
                m_listShowTexts[i].text = string.Format(m_listShowStrings[i], datalist[i].award_cd / 60);
            }
        }

        private void RefreshMoney()
        {
            if (OnReqTreasure != null)
            {
                OnReqTreasure(m_currentChooseTime, m_currentChooseInCome);
            }
        }
    }
}
