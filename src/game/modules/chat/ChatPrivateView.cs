/*
 * Shows one private conversation. Open reads the other player's id and name from the
 * ChatPrivateModel's extra info, fills the message list from the stored conversation, and points
 * the input part at that id. While the panel is open, the new-message event adds messages that
 * match both channel and player. Close removes that handler and disposes the list.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using game.common;
using game.common.manager;
using game.modules.share;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.chat
{
    /// <summary>
    /// The private chat panel (ModuleVoAssemble.chatPrivateView) with the player of the model's
    /// extra info: his name, the messages between the two, newest at the bottom, and the input
    /// part that sends to him. Opening it clears the main view's chat red point.
    /// </summary>
    public class ChatPrivateView : ViewBase
    {
        [UIChild("Text_chat_name")]
        private Text m_textName;
        [UIChild("Panel_chat_messageList")]
        private ChatMessageList m_messageList;
        [UIChild("Panel_chat_input")]
        private ChatInputPart m_inputPart;
        [UIChild("Btn_close")]
        private GameObject m_btnClose;

        /// <summary>
        /// Set in Open. OnHaveNewMessage compares the event's second value with this id, so
        /// messages of other private conversations are skipped.
        /// </summary>
        private ulong m_otherId;

        private void Awake()
        {
            this.InitAllChildren();
            PointerClickComponent.Get(m_btnClose).OnClick = go =>
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                Back();
            };
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            // Paired with the Remove in Close; the handler stays registered only between the two
            // calls.
            EventBus.Instance.Add(ChatConst.INFORM_HAVE_NEW_MESSAGE, OnHaveNewMessage);
            ChatExtraInfo extraInfo = (model as ChatPrivateModel).chatExtraInfo;
            m_otherId = extraInfo.role_id;
            m_textName.text = extraInfo.role_name;
            m_inputPart.Init(ChatChannelType.CHAT_CHANNEL_PRIVATE, m_otherId, extraInfo);
            var items = new List<ChatMessageItemData>();
            ChatConversationData conversation = ChatDataManager.Instance.GetConversationDataNew(ChatChannelType.CHAT_CHANNEL_PRIVATE, m_otherId);
            if (conversation != null)
            {
                // Walks chatInfoList backwards, so the first item handed to the list is the
                // conversation's last entry. AddDataAtFirst later adds new messages at that same
                // front end.
                for (int i = conversation.chatInfoList.Count - 1; i >= 0; i--)
                {
                    items.Add(PackData(conversation.chatInfoList[i]));
                }
            }
            m_messageList.Init(items, ChatConst.chatInfoLimit, false, ChatMessageList.MessageSortType.BottomToTop);
            // Cleared on open and again for each matching message that arrives, so the red point
            // stays off while this panel is shown.
            ChatDataManager.Instance.ClearPrivateRedState();
        }

        public override void Close()
        {
            EventBus.Instance.Remove(ChatConst.INFORM_HAVE_NEW_MESSAGE, OnHaveNewMessage);
            m_messageList.Dispose();
            base.Close();
        }

        private static ChatMessageItemData PackData(ChatInfo chatInfo)
        {
            var item = new ChatMessageItemData();
            item.prefabType = ChatMessagePrefabType.MessagePrefab_MainView_Item;
            item.chatInfo = chatInfo;
            return item;
        }

        private void OnHaveNewMessage(SimpleEvent se)
        {
            // data[0] is the channel boxed as an int and data[1] the conversation's id. Both must
            // match, so private messages with other players are ignored here.
            if ((ChatChannelType)(int)se.data[0] == ChatChannelType.CHAT_CHANNEL_PRIVATE && (ulong)se.data[1] == m_otherId)
            {
                m_messageList.AddDataAtFirst(PackData(se.data[2] as ChatInfo));
                ChatDataManager.Instance.ClearPrivateRedState();
            }
        }
    }
}
