/*
 * Shows the red packet ranking for one player's packet, identified by the user ID and packet ID in
 * PlayerRedPacketRankModel. Open formats the title with the user name and sends
 * ReqRankListConsortiaHongbaoList through GuildManager. The response fills the viewer's own row
 * and hands rank_list to the super list for the other rows. The own-row texts are blanked in
 * Awake, so they stay empty until a successful response arrives.
 */
using DG.Tweening;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 个人发放或抢夺红包(记录)
/// </summary>
namespace game.modules.guild.guildredpacket
{
    /// <summary>
    /// 玩家红包的排名界面
    /// </summary>
    public class PlayerRedPacketRankView : ViewBase
    {
        [UIChild("Btn_close")]
        GameObject m_btnClose;

        [UIChild("Text_rank_num")]
        Text m_textRank;

        [UIChild("Text_user_name")]
        Text m_textName;

        [UIChild("Text_user_get_num")]
        Text m_textGetNum;

        [UIChild("Image_head_icon")]
        GameObject m_imgHead;

        [UIChild("Panel_range")]
        Assets.Scripts.lib.superList.SuperList m_superList;

        [UIChild("Panel_cell")]
        GameObject m_cellModel;

        [UIChild("Text_ph")]
        Text m_textTitle;

        PlayerRedPacketRankModel m_model;

        private void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);

            UIEventListener.Get(m_btnClose).onClick = OnBtnCloseCallback;
            m_textRank.text = string.Empty;
            m_textName.text = string.Empty;
            m_textGetNum.text = string.Empty;
        }

        void OnBtnCloseCallback(GameObject obj)
        {
            this.Back();
        }

        private void Start()
        {
            m_cellModel.SetActive(false);
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            m_model = model as PlayerRedPacketRankModel;

            // GuildRedPacketText13 is formatted with the user name as its one argument.
            m_textTitle.text = string.Format(GuildTextConst.GuildRedPacketText13, m_model.UserName);

            var req = new ReqRankListConsortiaHongbaoList();
            req.send_char_id = m_model.UserId;
            req.hongbao_id = m_model.RedPacketId;
            // The request is asynchronous. On a non-zero retcode only a generic alert is shown,
            // and the blank own row and the list stay unchanged.
            GuildManager.Instance.ReqSingleGuildRedPacketRank(req, retCallback =>
            {
                if (retCallback.retcode != 0)
                {
                    AlertPup.Instance().AlertOfTextID("UI_common_abnormal_1");
                    return;
                }

                // A rank of 0 is shown as the text GuildRedPacketText14 instead of the digit.
                m_textRank.text = (retCallback.rank_self.rank != 0) ? retCallback.rank_self.rank.ToString() : GuildTextConst.GuildRedPacketText14;
                var headObj = StaticData.GetData<UserHeadObj>(retCallback.rank_self.user_icon);
                // The head icon is only set when user_icon maps to a UserHeadObj row; otherwise
                // the current image stays.
                if (headObj != null)
                {
                    TextureUtil.SetImageWithPng(m_imgHead, headObj.user_head_icon, GameUIPath.GoodsIcon);
                }
                m_textName.text = retCallback.rank_self.user_name;
                m_textGetNum.text = retCallback.rank_self.hongbao_value.ToString();
                m_superList.SetData(retCallback.rank_list);
                
            });
        }
    }

    /// <summary>
    /// 玩家红包的排名数据
    /// </summary>
    public class PlayerRedPacketRankModel : PanelModelBase
    {
        /// <summary>
        /// 用户Id
        /// </summary>
        public int UserId { get; set; }

        /// <summary>
        /// 用户名字
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 红包Id
        /// </summary>
        public int RedPacketId { get; set; }
    }
}
