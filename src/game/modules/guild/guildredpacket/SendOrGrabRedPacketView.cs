/*
 * Shows either the guild's red packet sending ranking or its grabbing ranking, as chosen by
 * SendOrGrabRedPacketRankModel.IsSend. Open picks one of two request methods. Each method sets the
 * title and the count column label, then asks GuildManager for the ranking. On success it fills
 * the viewer's own row and passes rank_list to the super list for the other rows. The two methods
 * differ only in the request they send and the labels they set.
 */
using MsgPb;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.ui;

/// <summary>
/// 发送或者抢夺红包
/// </summary>
namespace game.modules.guild.guildredpacket
{
    public class SendOrGrabRedPacketView : ViewBase
    {
        [UIChild("Btn_close")]
        GameObject m_btnClose;

        [UIChild("Panel_cell")]
        GameObject m_cellModel;

        [UIChild("Text_rank_num")]
        Text m_textRank;

        [UIChild("Text_user_name")]
        Text m_textUserName;

        [UIChild("Text_geshu_num")]
        Text m_textSendCount;

        [UIChild("Text_get_num")]
        Text m_textGetCount;
        
        [UIChild("Panel_range")]
        Assets.Scripts.lib.superList.SuperList m_superList;

        [UIChild("Image_head_icon")]
        GameObject m_imgHead;

        SendOrGrabRedPacketRankModel m_model;

        [UIChild("Text_ph")]
        Text m_textTitle;

        [UIChild("Text_geshu")]
        Text m_textCountType;
        
        /// <summary>
        /// The own-row texts start empty and stay empty until a successful response fills them.
        /// </summary>
        private void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);

            m_textRank.text = string.Empty;
            m_textGetCount.text = string.Empty;
            m_textSendCount.text = string.Empty;
            m_textUserName.text = string.Empty;
            UIEventListener.Get(m_btnClose).onClick = OnBtnCloseClicked;
        }

        void OnBtnCloseClicked(GameObject obj)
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

            // Open expects a SendOrGrabRedPacketRankModel. IsSend true requests the sending
            // ranking, and false requests the grabbing ranking.
            m_model = model as SendOrGrabRedPacketRankModel;
            if (m_model.IsSend)
            {
                ReqSendRankList();
            }
            else
            {
                ReqGrabRankList();
            }
        }
        
        void ReqSendRankList()
        {
            m_textTitle.text = GuildTextConst.GuildRedPacketText9;
            // The middle column gets a different label in each mode, but both modes fill it from
            // hongbao_num.
            m_textCountType.text = GuildTextConst.GuildRedPacketText11;
            // Asynchronous: the labels set above show at once, and the own row and the list fill
            // in only when the response arrives with retcode 0. Any other code shows a generic
            // alert and leaves them as they were.
            GuildManager.Instance.ReqSendGuildRedPacketRank(retCallback =>
            {
                if (retCallback.retcode != 0)
                {
                    AlertPup.Instance().AlertOfTextID("UI_common_abnormal_1");
                    return;
                }

                m_textUserName.text = retCallback.rank_self.user_name;
                // A rank of 0 is shown as GuildRedPacketText14 instead of a number.
                m_textRank.text = (retCallback.rank_self.rank != 0) ? retCallback.rank_self.rank.ToString() : GuildTextConst.GuildRedPacketText14;
                var headObj = StaticData.GetData<UserHeadObj>(retCallback.rank_self.user_icon);
                // Without a UserHeadObj for user_icon the head image is left unchanged.
                if (headObj != null)
                {
                    TextureUtil.SetImageWithPng(m_imgHead, headObj.user_head_icon, GameUIPath.GoodsIcon);
                }
                m_textSendCount.text = retCallback.rank_self.hongbao_num.ToString();
                m_textGetCount.text = retCallback.rank_self.hongbao_value.ToString();

                m_superList.SetData(retCallback.rank_list);
            });
        }

        void ReqGrabRankList()
        {
            m_textTitle.text = GuildTextConst.GuildRedPacketText10;
            // Apart from the request and these labels, the callback body is the same as the one in
            // ReqSendRankList, so a change to how the own row is filled has to be made in both
            // places.
            m_textCountType.text = GuildTextConst.GuildRedPacketText12;
            GuildManager.Instance.ReqGrabGuildRedPacketRank(retCallback =>
            {
                if (retCallback.retcode != 0)
                {
                    AlertPup.Instance().AlertOfTextID("UI_common_abnormal_1");
                    return;
                }

                m_textUserName.text = retCallback.rank_self.user_name;
                m_textRank.text = (retCallback.rank_self.rank != 0) ? retCallback.rank_self.rank.ToString() : GuildTextConst.GuildRedPacketText14;
                var headObj = StaticData.GetData<UserHeadObj>(retCallback.rank_self.user_icon);
                if (headObj != null)
                {
                    TextureUtil.SetImageWithPng(m_imgHead, headObj.user_head_icon, GameUIPath.GoodsIcon);
                }
                m_textSendCount.text = retCallback.rank_self.hongbao_num.ToString();
                m_textGetCount.text = retCallback.rank_self.hongbao_value.ToString();

                m_superList.SetData(retCallback.rank_list);
            });
        }
    }

    /// <summary>
    /// 发送或者抢夺红包的排名
    /// </summary>
    public class SendOrGrabRedPacketRankModel : PanelModelBase
    {
        /// <summary>
        /// 发送:是否是发送，false是抢夺
        /// </summary>
        public bool IsSend { get; set; }
    }
}
