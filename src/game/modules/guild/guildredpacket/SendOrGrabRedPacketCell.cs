/*
 * Draws one row of a red packet ranking from a RankConsortiaHongbaoUnit: a rank badge or number,
 * the head icon, the name, the packet count and the amount. As a SuperListCell it is driven
 * through SetData, and any item of another type is rejected before a field is touched.
 */
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 发送或者抢夺红包
/// </summary>
namespace game.modules.guild.guildredpacket
{
    /// <summary>
    ///发送或者抢夺红包排名Cell
    /// </summary>
    public class SendOrGrabRedPacketCell : Assets.Scripts.lib.superList.SuperListCell
    {
        [UIChild("Image_rank")] Image m_imgRank;

        [UIChild("Text_rank_num")] Text m_textRank;

        [UIChild("Image_head_icon")] GameObject m_imgUserHead;

        [UIChild("Text_name")] Text m_textName;

        [UIChild("Text_geshu_num")] Text m_textSendCount;

        [UIChild("Text_get_num")] Text m_textGetCount;

        RankConsortiaHongbaoUnit m_data;

        public override bool SetData(object _data)
        {
            m_data = _data as RankConsortiaHongbaoUnit;
            // Anything that isn't a RankConsortiaHongbaoUnit leaves the row untouched.
            if (m_data == null)
            {
                return false ;
            }

            //1 设置排行
            SetRank(m_data.rank);
            //2设置用户头像
            var headObj = StaticData.GetData<UserHeadObj>(m_data.user_icon);
            if (headObj != null)
            {
                TextureUtil.SetImageWithPng(m_imgUserHead, headObj.user_head_icon, GameUIPath.GoodsIcon);
            }
            //3设置用户名字
            m_textName.text = m_data.user_name;
            //4设置发送的红包数
            m_textSendCount.text = m_data.hongbao_num.ToString();
            //5设置获取的金额
            m_textGetCount.text = m_data.hongbao_value.ToString();

            return false;
        }

        private void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);

            // SetRank ignores ranks of 0 or below, so this call leaves the rank widgets as they
            // are; only the texts are cleared.
            SetRank(0);
            m_textName.text = string.Empty;
            m_textSendCount.text = string.Empty;
            m_textGetCount.text = string.Empty;
        }

        /// <summary>
        /// 设置红包的排名
        /// </summary>
        /// <param name="rank"></param>
        void SetRank(int rank)
        {
            if (rank <= 0)
            {
                return;
            }

            // Ranks 1 to 3 use a badge image and 4 and above the plain number. Both widgets are
            // toggled, so only one of them shows.
            m_textRank.gameObject.SetActive(rank > 3); //4名之后为数字
            m_imgRank.gameObject.SetActive(rank <= 3); //1-3为图片

            if (rank <= 3)
            {
                // Rank 1 maps to ESpecialRankType value 0, and so on. The image is resized to its
                // native size in the callback, after the PNG has loaded.
                TextureUtil.SetImageWithPng(m_imgRank.gameObject, GuildCommonUse.GetSpecialRankImgPath((ESpecialRankType)(rank - 1)), GameUIPath.Common, () =>
                {
                    m_imgRank.SetNativeSize();
                });
            }
            else
            {
                m_textRank.text = rank.ToString();
            }
        }
    }
}
