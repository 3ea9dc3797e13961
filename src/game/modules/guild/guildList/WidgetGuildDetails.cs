/*
 * Shows one guild's details, filled either from a list GuildData or from a ranking entry, based on
 * the model given to Open. In list mode, the add-friend and private-chat buttons link to the guild
 * leader. Add-friend is hidden when the leader is the player or already a friend, and chat is
 * hidden when the leader is the player. In ranking mode m_guildData is null and both buttons are
 * hidden, so their click handlers can only run in list mode.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using UnityEngine;

namespace game.modules.guild.guildList
{
    public class WidgetGuildDetails : ViewBase
    {
        /// <summary>
        /// Null in ranking mode; the button handlers read it.
        /// </summary>
        private GuildData m_guildData;

        [UIChild("this")]
        private UIGuildData m_uiGuldData;

        [UIChild("btn_close")]
        private GameObject m_btnClose;

        [UIChild("btn_add_friend")]
        private GameObject m_btnAddFriend;

        [UIChild("btn_private_chat")]
        private GameObject m_btnPrivateChat;

        public void Setup(GuildData guildData)
        {
            m_guildData = guildData;
            m_uiGuldData.SetInfo(guildData);
            m_btnAddFriend.SetActive((guildData.LeaderId != UserManager.Instance.UserInfo.charid) && (!game.modules.friend.FriendTools.IsFriend(guildData.LeaderId)));
            m_btnPrivateChat.SetActive(!(guildData.LeaderId == UserManager.Instance.UserInfo.charid));
        }

        public void Setup(MsgPb.RankConsortiaBriefInfo guildData, int rank)
        {
            m_guildData = null;
            m_uiGuldData.SetInfo(guildData, rank);
            m_btnAddFriend.SetActive(false);
            m_btnPrivateChat.SetActive(false);
        }

        private void Awake() {
            this.InitAllChildren();
            UIEventListener.Get(m_btnClose).onClick = OnBtnCloseClicked;
            UIEventListener.Get(m_btnAddFriend).onClick = OnBtnAddFriendClicked;
            UIEventListener.Get(m_btnPrivateChat).onClick = OnBtnPrivateChatClicked;
        }

        public override void Open(PanelModelBase model) {
            base.Open(model);
            // Expects a GuildDetailsModel. A null GuildData selects the ranking-mode Setup with
            // the rank fields.
            GuildDetailsModel guildDetailesModel = model as GuildDetailsModel;
            if (guildDetailesModel.GuildData == null)
            {
                Setup(guildDetailesModel.GuildRankData, guildDetailesModel.RankInTotalRanking);
            }
            else
            {
                Setup(guildDetailesModel.GuildData);
            }


        }

        private void OnBtnCloseClicked(GameObject obj) {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            Back();
        }

        private void OnBtnAddFriendClicked(GameObject obj) {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            GuildAddFriendModel addModel 		= new GuildAddFriendModel();
            // The cast needs m_guildData to be a ListGuildData at runtime, or it throws
            // InvalidCastException.
            addModel.Name = ((ListGuildData)m_guildData).LeaderName;
            addModel.ID = ((ListGuildData)m_guildData).LeaderId;

            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.addFriendTips, addModel);
        }

        private void OnBtnPrivateChatClicked(GameObject obj) {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            chat.ChatInterface.OpenChatPrivateView(m_guildData.LeaderId);
        }
    }
}
