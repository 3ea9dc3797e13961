/*
 * Shows a popup with one guild member's or applicant's details, built from a GuildIntrantInfoModel
 * that carries ApplyMBRData. Awake clones the hero item template six times into a row, and each
 * Open passes the data to Setup. Setup fills the shared info widget, shows only as many hero items
 * as the data holds, and hides the add friend and private chat buttons when the data is the
 * player's own character. The close button and the background image both close the popup through
 * Back.
 */
using UnityEngine;
using game.common.ui.events;
using game.modules.chat;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.manager;
using System.Collections.Generic;
using AssemblyCSharp;
using jalvonia.game.common.ui.tabButton;
using game.common;
using MsgPb;
using System;
using game.common.info;
using game.common.info.data;

namespace game.modules.guild.guildInfo
{
    public class GuildIntrantInfoModel : PanelModelBase
    {

        public ApplyMBRData GuildMBRData { get; set; }
    }

    public class GuildIntrantInfoView : ViewBase
    {
        /// <summary>
        /// Kept from the last Setup so the add friend and private chat handlers use the member
        /// currently shown.
        /// </summary>
        private ApplyMBRData m_guildMBRData;
        [UIChild("btn_close")]
        private GameObject m_btnClose;
        [UIChild("btn_addfriend")]
        private GameObject m_btnAddFriend;
        [UIChild("btn_private_chat")]
        private GameObject m_btnPrivateChat;
        [UIChild("this")]
        private UIGuildMBRData m_uiGuildMBRData;
        [UIChild("hero_model")]
        private GuildHeroItem m_modelHeroItem;
        [UIChild("Image_back")]
        private GameObject m_imgBack;

        private GuildIntrantInfoModel m_model;
        private List<GuildHeroItem> m_heroList = new List<GuildHeroItem>();

        /// <summary>
        /// Horizontal spacing between the cloned hero items, in local units; it can be set in the
        /// inspector.
        /// </summary>
        [SerializeField]
        private int Interval = 120;


        private void Setup(ApplyMBRData guildMBRData)
        {
            this.m_guildMBRData = guildMBRData;
            this.m_uiGuildMBRData.SetInfo(guildMBRData);
            // Both buttons are hidden when the ID equals the player's own charid, so players
            // cannot befriend or message themselves.
            this.m_btnAddFriend.SetActive(guildMBRData.ID != UserManager.Instance.UserInfo.charid);
            this.m_btnPrivateChat.SetActive(guildMBRData.ID != UserManager.Instance.UserInfo.charid);
            // Loops over the six clones. An entry past the sixth in MBRHeroItemContainer is not
            // shown, and clones beyond the data's count are hidden.
            for (int i = 0; i < m_heroList.Count; i++)
            {
                if (i < guildMBRData.MBRHeroItemContainer.Count)
                {
                    m_heroList[i].gameObject.SetActive(true);
                    m_heroList[i].SetWithGuildData(guildMBRData.MBRHeroItemContainer[i]);
                }
                else
                {
                    m_heroList[i].gameObject.SetActive(false);
                }
            }
        }

        void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_btnClose).onClick = OnBtnCloseClicked;
            UIEventListener.Get(m_imgBack).onClick = OnBtnCloseClicked;
            UIEventListener.Get(m_btnAddFriend).onClick = OnBtnAddFriendClicked;
            UIEventListener.Get(m_btnPrivateChat).onClick = OnBtnPrivateChatClicked;
            // The template is hidden and only its clones are shown; it serves as their layout
            // reference.
            m_modelHeroItem.gameObject.SetActive(false);
            InitItems();
        }


        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            m_model = model as GuildIntrantInfoModel;
            // Open expects a GuildIntrantInfoModel whose GuildMBRData is set.
            Setup(m_model.GuildMBRData);
        }

        private void InitItems()
        {
            // Six clones are made, sharing the template's parent, position and scale.
            for (int i = 0; i < 6; i++)
            {
                GuildHeroItem tempItem = Instantiate(m_modelHeroItem);
                tempItem.transform.SetParent(m_modelHeroItem.transform.parent);
                tempItem.transform.localPosition = m_modelHeroItem.transform.localPosition;
                tempItem.transform.localScale = m_modelHeroItem.transform.localScale;
                tempItem.gameObject.SetActive(true);
                m_heroList.Add(tempItem);
            }
            for (int i = 0; i < m_heroList.Count; i++)
            {
                Vector3 pos = m_heroList[i].transform.localPosition;
                // Each clone is shifted right by Interval times its index. With the default 120,
                // the offsets are 0, 120, 240, 360, 480 and 600.
                m_heroList[i].transform.localPosition = new Vector3(pos.x + Interval * i, pos.y, pos.z);
            }
        }

        private void OnBtnCloseClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            this.Back();
        }

        private void OnBtnAddFriendClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            GuildAddFriendModel model = new GuildAddFriendModel();
            model.Name = m_guildMBRData.Name;
            model.ID = m_guildMBRData.ID;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.addFriendTips, model);
        }

        private void OnBtnPrivateChatClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            ChatInterface.OpenChatPrivateView(m_guildMBRData.ID);
        }
    }
}
