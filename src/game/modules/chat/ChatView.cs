/*
 * Shows the public chat channels, one tab per entry of Channels. Each tab click runs
 * SelectChannel, which records the channel, points the input part at it, and refills the message
 * list from that channel's stored conversation. While the panel is open, the new-message event
 * appends messages of the channel currently shown. Close removes that handler and disposes the
 * list.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using game.common;
using game.common.manager;
using game.modules.share;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using MsgPb;
using UnityEngine;

namespace game.modules.chat
{
    /// <summary>
    /// The chat panel (ModuleVoAssemble.chatView): one tab per public channel (world, guild, team
    /// world, system), the messages of the selected channel, newest at the bottom, and the input
    /// part that sends to it. New messages of the channel shown are added as they come.
    /// </summary>
    public class ChatView : ViewBase
    {
        /// <summary>
        /// The tab channels by index: button i of m_channelBtns selects Channels[i].
        /// </summary>
        private static readonly ChatChannelType[] Channels =
        {
            ChatChannelType.CHAT_CHANNEL_WORLD,
            ChatChannelType.CHAT_CHANNEL_CONSORTIA,
            ChatChannelType.CHAT_CHANNEL_TEAM_WORLD,
            ChatChannelType.CHAT_CHANNEL_SYSTEM,
        };

        [UIList("Btn_channel_", 1, 4)]
        private List<GameObject> m_channelBtns;
        [UIChild("Panel_chat_messageList")]
        private ChatMessageList m_messageList;
        [UIChild("Panel_chat_input")]
        private ChatInputPart m_inputPart;
        [UIChild("Btn_close")]
        private GameObject m_btnClose;

        private ChatChannelType m_channelType = ChatChannelType.CHAT_CHANNEL_WORLD;

        private void Awake()
        {
            this.InitAllChildren();
            // Bounded by both lengths, so an extra button or an extra channel is left unbound
            // instead of raising an index error.
            for (int i = 0; i < m_channelBtns.Count && i < Channels.Length; i++)
            {
                // Copied into a local inside the loop so each click handler captures its own
                // channel. Capturing i would give every handler the loop's final value.
                ChatChannelType channelType = Channels[i];
                PointerClickComponent.Get(m_channelBtns[i]).OnClick = go =>
                {
                    SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                    SelectChannel(channelType);
                };
            }
            PointerClickComponent.Get(m_btnClose).OnClick = go =>
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                Back();
            };
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            EventBus.Instance.Add(ChatConst.INFORM_HAVE_NEW_MESSAGE, OnHaveNewMessage);
            var chatModel = model as ChatModel;
            // Any model that is not a ChatModel, or a null model, opens the world channel.
            SelectChannel(chatModel != null ? chatModel.defaultChatChannelType : ChatChannelType.CHAT_CHANNEL_WORLD);
        }

        public override void Close()
        {
            EventBus.Instance.Remove(ChatConst.INFORM_HAVE_NEW_MESSAGE, OnHaveNewMessage);
            m_messageList.Dispose();
            base.Close();
        }

        private void SelectChannel(ChatChannelType channelType)
        {
            // Stored first so that OnHaveNewMessage filters by the channel now shown.
            m_channelType = channelType;
            // Public channels use 0 as the target id, both here and in the conversation lookup
            // below. The private view passes the other player's id instead.
            m_inputPart.Init(channelType, 0);
            var items = new List<ChatMessageItemData>();
            ChatConversationData conversation = ChatDataManager.Instance.GetConversationDataNew(channelType, 0);
            if (conversation != null)
            {
                // Reversed as in the private view: the first item is the conversation's last
                // entry, the end that AddDataAtFirst adds to.
                for (int i = conversation.chatInfoList.Count - 1; i >= 0; i--)
                {
                    items.Add(PackData(conversation.chatInfoList[i]));
                }
            }
            // Called again on every tab switch, each time with the newly selected channel's items.
            m_messageList.Init(items, ChatConst.chatInfoLimit, false, ChatMessageList.MessageSortType.BottomToTop);
        }

        private static ChatMessageItemData PackData(ChatInfo chatInfo)
        {
            var item = new ChatMessageItemData();
            item.prefabType = ChatMessagePrefabType.MessagePrefab_MainView_Item;
            item.chatInfo = chatInfo;
            return item;
        }

        /// <summary>
        /// data: channel type as int, dst value, ChatInfo.
        /// </summary>
        private void OnHaveNewMessage(SimpleEvent se)
        {
            // Only the channel is compared and data[1] is not read, so every message of the shown
            // channel is added.
            if ((ChatChannelType)(int)se.data[0] == m_channelType)
            {
                m_messageList.AddDataAtFirst(PackData(se.data[2] as ChatInfo));
            }
        }
    }
}
