/*
 * Holds one channel's state: its ChatChannelInfo, its ChatInfo list, and a flag isNoMoreChatInfo.
 * Both objects start non-null.
 */
using System.Collections.Generic;
using MsgPb;

namespace game.modules.chat
{
    /// <summary>
    /// 一个ChatConversationData存储的是同一个聊天频道的数据
    /// 一条消息同时出现在世界和工会中会被存储两次
    /// </summary>
    public class ChatConversationData
    {
        public ChatChannelInfo channelInfo = new ChatChannelInfo();
        public bool isNoMoreChatInfo;
        public List<ChatInfo> chatInfoList = new List<ChatInfo>();
    }
}
