/*
 * Fills one row of the list of players who took money from a packet: a rank medal or number, a
 * head icon, the name and the amount received. SetData casts its argument to the rank unit. Any
 * other type, or null, leaves the row as it was, and the method returns false either way. Awake
 * clears the texts before any data arrives.
 */
using game.common.info.data;
using game.common.ui.events;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.superList;

namespace game.modules.guild.guildredpacket
{
    /// <summary>
    /// 领取红包的玩家排行榜单元
    /// </summary>
    public class PlayerRedPacketCell : SuperListCell
    {
        /// <summary>
        /// 每个抢了玩家的单元
        /// </summary>
        private MsgPb.RankConsortiaHongbaoUnit m_data;

        #region 配置playeny

        /// <summary>
        /// 领取的数量
        /// </summary>
        [UIChild("Text_num")]
        private Text m_textGetNum;

        /// <summary>
        /// 玩家名字
        /// </summary>
        [UIChild("Text_name")]
        private Text m_textUserName;

        /// <summary>
        /// 玩家头像
        /// </summary>
        [UIChild("Image_head_icon")]
        private GameObject m_imgUserHead;

        /// <summary>
        /// 排名数量
        /// </summary>
        [UIChild("Text_rank_num")]
        private Text m_textRank;

        /// <summary>
        /// 特殊排名图片
        /// </summary>
        [UIChild("Image_rank")]
        private Image m_imgRank;

        #endregion


        public override bool SetData(object _data)
        {
            // The as-cast yields null for any other type, and that is handled just below.
            m_data = _data as MsgPb.RankConsortiaHongbaoUnit;

            if (m_data == null)
            {
                return false;
            }

            SetRank(m_data.rank);

            // 设置头像
            UserHeadObj userHeadObj = StaticData.GetData<UserHeadObj>(m_data.user_icon);
            if (userHeadObj != null)
            {
                TextureUtil.SetImageWithPng(m_imgUserHead, userHeadObj.user_head_icon, GameUIPath.GoodsIcon, null);
            }
            m_textUserName.text = m_data.user_name;
            m_textGetNum.text = m_data.hongbao_value.ToString();

            // Returns false whether or not the data was applied.
            return false;
        }

        private void Awake()
        {
            this.InitAllChildren();
            // SetRank(0) returns immediately, so the rank visuals keep their prefab state until
            // real data comes.
            SetRank(0);
            m_textUserName.text = string.Empty;
            m_textGetNum.text = string.Empty;
        }

        /// <summary>
        /// 设置排名
        /// </summary>
        /// <param name="rank"></param>
        private void SetRank(int rank)
        {
            // A rank of zero or below changes neither the rank text nor the medal image.
            if (rank <= 0)
            {
                return;
            }

            // Ranks 1 to 3 show a medal image and ranks above 3 show the number. Example: rank 2
            // loads the Second medal and hides the text, while rank 7 hides the image and shows
            // "7".
            m_textRank.gameObject.SetActive(rank > 3);
            m_imgRank.gameObject.SetActive(rank <= 3);
            switch (rank)
            {
                case 1:
                    TextureUtil.SetImageWithPng(m_imgRank.gameObject, GuildCommonUse.GetSpecialRankImgPath(ESpecialRankType.First), GameUIPath.Common, () =>
                    {   
                        m_imgRank.SetNativeSize();
                    });
                    break;
                case 2:
                    TextureUtil.SetImageWithPng(m_imgRank.gameObject, GuildCommonUse.GetSpecialRankImgPath(ESpecialRankType.Second), GameUIPath.Common, () =>
                    { 
                        m_imgRank.SetNativeSize();
                    });
                    break;
                case 3:
                    TextureUtil.SetImageWithPng(m_imgRank.gameObject, GuildCommonUse.GetSpecialRankImgPath(ESpecialRankType.Third), GameUIPath.Common, () =>
                    { 
                        m_imgRank.SetNativeSize();
                    });
                    break;
                default:
                    m_textRank.text = rank.ToString();
                    break;
            }
        
        }
    }
}
