/*
 * Builds one row of the guild boss kill ranking. BeClearRankData wraps a server rank item and
 * copies its rank. BeClearRankCell.SetData pushes that rank through a setter that shows a special
 * image for the top three and a number otherwise, resolves the guild badge through static data and
 * formats the pass time. GuildBossBeClearRankModel carries the boss level ID the ranking view
 * requests.
 */
using UnityEngine;
using utils;
using Assets.Scripts.lib.superList;
using game.common.ui.events;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;

namespace game.modules.guild.guildbosslevel
{
    /// <summary>
    /// Boss层击杀排行界面中的单个Cell
    /// </summary>
    public partial class BeClearRankCell : SuperListCell
    {
        /// <summary>
        /// 排名值
        /// </summary>
        [UIChildAttribute("Image_ranking_num_image")]
        private GameObject m_imgRank = null;

        /// <summary>
        /// 排行
        /// </summary>
        [UIChildAttribute("Text_ranking_num_text")]
        private UnityEngine.UI.Text m_textRank = null;

        /// <summary>
        /// 军团名称
        /// </summary>
        [UIChildAttribute("Text_ranking_name")]
        private UnityEngine.UI.Text m_textGuildName = null;

        /// <summary>
        /// 军团图标
        /// </summary>
        [UIChildAttribute("Image_icon")]
        private GameObject m_imageGuildIcon = null;

        /// <summary>
        /// 军团击杀时间
        /// </summary>
        [UIChildAttribute("Text_ranking_time")]
        private UnityEngine.UI.Text m_textClearTime = null;

        /// <summary>
        /// UI 数据
        /// </summary>
        private BeClearRankData m_data;
        #region 设置界面信息
        /// <summary>
        /// 设置数据
        /// </summary>
        /// <returns><c>true</c>, if data was set, <c>false</c> otherwise.</returns>
        /// <param name="_data">Data.</param>
        public override bool SetData(object _data)
        {
            m_data = _data as BeClearRankData;
            // Data of another type leaves the previous display as it was, while base.SetData is
            // still called.
            if (m_data != null)
            {
                Rank = m_data.Rank;
                Icon = m_data.MsgData.icon;
                m_textGuildName.text = m_data.MsgData.name;
                m_textClearTime.text = m_data.MsgData.pass_time.GetTimeWithCommonUse_5();
            }
            return base.SetData(_data);
        }

        /// <summary>
        /// 排名
        /// </summary>
        /// <value>The rank.</value>
        private int Rank
        {
            set
            {
                // Ranks arrive zero-based. Values below 3 show the image chosen by casting the
                // value to ESpecialRankType; for example 0 gives the first-place image, while 5
                // hides the image and shows the text 6.
                m_imgRank.SetActive(value < 3);
                m_textRank.gameObject.SetActive(value >= 3);
                if (value < 3)
                {
                    TextureUtil.SetImageWithPng(m_imgRank, GuildCommonUse.GetSpecialRankImgPath((ESpecialRankType)value), GameUIPath.Common);
                }
                else
                {
                    m_textRank.text = (value + 1).ToString();   // 排名在前三是用的为0，1，2表示，但是实际排名应该为1，2，3
                }
            }
        }

        /// <summary>
        /// 军团图标
        /// </summary>
        /// <value>The icon.</value>
        private int Icon
        {
            set
            {
                // The badge ID is resolved through SocietyBadgeObj static data to get the icon
                // name.
                var badageObj = StaticData.GetData<SocietyBadgeObj>(value);
                TextureUtil.SetImageWithPng(m_imageGuildIcon, badageObj.badge_icon, GameUIPath.GoodsIcon);
            }
        }
        #endregion

        #region Monobehaviour Functions
        private void Awake()
        {
            this.InitAllChildren();
        }

        #endregion
    }

    /// <summary>
    /// Mdoel被击杀排行榜数据
    /// </summary>
    public class GuildBossBeClearRankModel : PanelModelBase
    {
        public int GuildBossLevelID { get; set; }
    }

    /// <summary>
    /// UI 被击杀排行数据
    /// </summary>
    public class BeClearRankData
    {
        public BeClearRankData(MsgPb.ConsortiaBossPassRankItem data)
        {
            MsgData = data;
            // The rank is copied at construction and stays zero-based; the cell's Rank setter adds
            // one for display.
            Rank = data.rank;
        }

        /// <summary>
        /// 排行数据
        /// </summary>
        /// <value>The message data.</value>
        public MsgPb.ConsortiaBossPassRankItem MsgData { get; private set; }

        /// <summary>
        /// 排名
        /// </summary>
        /// <value>The rank.</value>
        public int Rank { get; private set; }
    }
}
