using System;
using System.Collections.Generic;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using game.common.timer;
using game.modules.chat;
using game.modules.gamemain;
using game.modules.guild;
using MsgPb;
using Assets.Scripts.lib.eventBus;

namespace game.common.manager
{
    /// <summary>
    /// Client-side chat state: one conversation per channel (and per other player for private
    /// chat) with its send cooldown, the messages shown on the main view, and the last player
    /// details asked for. Channels come from REQ_CHAT_CHANNEL_INFO after login; messages arrive
    /// as NTF_CHAT pushes (INFORM_HAVE_NEW_MESSAGE, data: channel type as int, dst value,
    /// ChatInfo); system messages also go to the broadcast list.
    /// </summary>
    public class ChatDataManager
    {
        private static ChatDataManager _instance;

        private readonly Dictionary<ChatChannelType, Dictionary<ulong, ChatConversationData>> _conversationDic = new Dictionary<ChatChannelType, Dictionary<ulong, ChatConversationData>>();
        /// <summary>
        /// Messages of the channels the main view shows, newest first.
        /// </summary>
        private readonly List<ChatInfo> _mainFloatChatInfoList = new List<ChatInfo>();
        private RetPlayerDetail _nowPlayerDetailInfo;
        private bool _haveNewPrivateMessage;

        /// <summary>
        /// Hash of the last text sent to the world (team world) channel, so the same text is not
        /// sent twice in a row.
        /// </summary>
        public int lastWorldContentHashCode;
        public int lastTeamWorldContentHashCode;

        public static ChatDataManager Instance
        {
            get { return _instance ?? (_instance = new ChatDataManager()); }
        }

        /// <summary>
        /// The details of the player last asked for with ReqPlayerDetailMethod.
        /// </summary>
        public RetPlayerDetail NowPlayerDetailInfo
        {
            get { return _nowPlayerDetailInfo; }
        }

        public void Reset()
        {
            _conversationDic.Clear();
            _mainFloatChatInfoList.Clear();
            _nowPlayerDetailInfo = null;
            _haveNewPrivateMessage = false;
            lastWorldContentHashCode = 0;
            lastTeamWorldContentHashCode = 0;
        }

        public void InitEvent()
        {
            // The send cooldowns count down here once a second; the input part only reads them.
            TimerManager.Instance.RegisterNotPause(CountDownCD, 1, true, false);
        }

        private void CountDownCD()
        {
            foreach (var channel in _conversationDic.Values)
            {
                foreach (var conversation in channel.Values)
                {
                    if (conversation.channelInfo.left_cd_time > 0)
                    {
                        conversation.channelInfo.left_cd_time--;
                    }
                }
            }
        }

        public void RegisterServerPush()
        {
            NetService.Instance().RegisterFeedback(Command.NTF_CHAT, NtfChatMethod);
            ChatBroadcastDataManager.Instance.RegisterServerPush();
        }

        private void NtfChatMethod(byte[] bytes)
        {
            var msg = ProtobufHelper.DeSerialize<NtfChat>(bytes);
            ChatInfo chatInfo = msg.chat_info;
            if (chatInfo == null || chatInfo.content == null)
            {
                return;
            }
            ChatChannelType channelType = (ChatChannelType)chatInfo.content.type;
            ulong dstValue = channelType == ChatChannelType.CHAT_CHANNEL_PRIVATE ? chatInfo.dst_value : 0;
            if (channelType == ChatChannelType.CHAT_CHANNEL_SYSTEM)
            {
                ChatBroadcastDataManager.Instance.AddMessage(chatInfo);
            }

            ChatConversationData conversation = GetOrAddConversation(channelType, dstValue);
            conversation.chatInfoList.Add(chatInfo);
            if (conversation.chatInfoList.Count > ChatConst.chatInfoLimit)
            {
                conversation.chatInfoList.RemoveAt(0);
            }

            if (channelType == ChatChannelType.CHAT_CHANNEL_PRIVATE)
            {
                _haveNewPrivateMessage = true;
                UpdateMainRedState();
            }
            else
            {
                _mainFloatChatInfoList.Insert(0, chatInfo);
                if (_mainFloatChatInfoList.Count > ChatConst.mainFloatChatInfoLimit)
                {
                    _mainFloatChatInfoList.RemoveAt(_mainFloatChatInfoList.Count - 1);
                }
            }

            var se = new SimpleEvent(ChatConst.INFORM_HAVE_NEW_MESSAGE);
            se.data = new object[] { (int)channelType, dstValue, chatInfo };
            EventBus.Instance.Dispatch(se);
        }

        private ChatConversationData GetOrAddConversation(ChatChannelType channelType, ulong dstValue)
        {
            Dictionary<ulong, ChatConversationData> channel;
            if (!_conversationDic.TryGetValue(channelType, out channel))
            {
                channel = new Dictionary<ulong, ChatConversationData>();
                _conversationDic[channelType] = channel;
            }
            ChatConversationData conversation;
            if (!channel.TryGetValue(dstValue, out conversation))
            {
                conversation = new ChatConversationData();
                conversation.channelInfo.channel_type = (int)channelType;
                conversation.channelInfo.dst_value = dstValue;
                channel[dstValue] = conversation;
            }
            return conversation;
        }

        /// <summary>
        /// Null when there is no conversation for the channel and other player yet.
        /// </summary>
        public ChatConversationData GetConversationDataNew(ChatChannelType channelType, ulong dstValue)
        {
            Dictionary<ulong, ChatConversationData> channel;
            ChatConversationData conversation;
            if (_conversationDic.TryGetValue(channelType, out channel) && channel.TryGetValue(dstValue, out conversation))
            {
                return conversation;
            }
            return null;
        }

        /// <summary>
        /// The main view's messages from start on, at most count of them, newest first.
        /// </summary>
        public List<ChatInfo> MainFloatGetChatInfo(int start, int count)
        {
            var result = new List<ChatInfo>();
            for (int i = start; i < _mainFloatChatInfoList.Count && result.Count < count; i++)
            {
                result.Add(_mainFloatChatInfoList[i]);
            }
            return result;
        }

        /// <summary>
        /// Loads the player's channels; the callback runs once the reply is in, whatever its code.
        /// </summary>
        public void ReqChatChannelInfoMethod(Action callback)
        {
            DOAService.Instance.CallRemote(Command.REQ_CHAT_CHANNEL_INFO, new ReqChatChannelInfo(), Command.RET_CHAT_CHANNEL_INFO, (bytes) =>
            {
                var msg = ProtobufHelper.DeSerialize<RetChatChannelInfo>(bytes);
                for (int i = 0; i < msg.channel_infos.Count; i++)
                {
                    ChatChannelInfo info = msg.channel_infos[i];
                    GetOrAddConversation((ChatChannelType)info.channel_type, info.dst_value).channelInfo = info;
                }
                if (callback != null)
                {
                    callback();
                }
            });
        }

        /// <summary>
        /// Sends a packed message; on success the channel's cooldown is the server's and the
        /// callback runs.
        /// </summary>
        public void ReqChatMethod(List<string> chatData, ChatChannelType channelType, ChatExtraInfo extraInfo, Action succeedCallback)
        {
            var req = new ReqChat();
            req.channel_type = (int)channelType;
            req.dst_value = extraInfo != null ? extraInfo.role_id : 0;
            req.@params.AddRange(chatData);
            req.extra_info = extraInfo;
            DOAService.Instance.CallRemote(Command.REQ_CHAT, req, Command.RET_CHAT, (bytes) =>
            {
                var msg = ProtobufHelper.DeSerialize<RetChat>(bytes);
                if (msg.ret_code != 0)
                {
                    SuperDebug.LogWarningFormat("聊天发送失败 ret_code:{0}", msg.ret_code);
                    return;
                }
                ChatConversationData conversation = GetOrAddConversation(channelType, req.dst_value);
                conversation.channelInfo.left_cd_time = msg.left_cd_time;
                if (extraInfo != null)
                {
                    conversation.channelInfo.private_extra_param = extraInfo;
                }
                if (succeedCallback != null)
                {
                    succeedCallback();
                }
            });
        }

        public void ReqPlayerDetailMethod(ulong playerId, Action callback)
        {
            var req = new ReqPlayerDetail();
            req.role_id = playerId;
            DOAService.Instance.CallRemote(Command.REQ_PLAYER_DETAIL, req, Command.RET_PLAYER_DETAIL, (bytes) =>
            {
                _nowPlayerDetailInfo = ProtobufHelper.DeSerialize<RetPlayerDetail>(bytes);
                if (callback != null)
                {
                    callback();
                }
            });
        }

        public bool CheckIsCanSend(ChatChannelType channelType, ulong dstValue)
        {
            string msg;
            return CheckIsCanSend(channelType, out msg, dstValue);
        }

        /// <summary>
        /// The local send rules: nobody speaks in the system channel, the world channels need the
        /// speaking level, the guild channel a guild, and a channel must be off its cooldown.
        /// msg is the tip to show when sending is refused.
        /// </summary>
        public bool CheckIsCanSend(ChatChannelType channelType, out string msg, ulong dstValue = 0)
        {
            msg = string.Empty;
            if (channelType == ChatChannelType.CHAT_CHANNEL_SYSTEM)
            {
                msg = TextCsv.Load(ChatConst.SystemChannelTips);
                return false;
            }
            if (channelType == ChatChannelType.CHAT_CHANNEL_WORLD || channelType == ChatChannelType.CHAT_CHANNEL_TEAM_WORLD)
            {
                int speakLv = StaticData.GetData<CommonObj>(1).speak_lv;
                if (UserManager.Instance.UserInfo.level < speakLv)
                {
                    msg = TextCsv.Load(ChatConst.ChatSpeakLevelLimitTips, speakLv);
                    return false;
                }
            }
            if (channelType == ChatChannelType.CHAT_CHANNEL_CONSORTIA && !GuildManager.Instance.HasGuild)
            {
                msg = TextCsv.Load(ChatConst.GuildChannelTips);
                return false;
            }
            ChatConversationData conversation = GetConversationDataNew(channelType, dstValue);
            if (conversation != null && conversation.channelInfo.left_cd_time > 0)
            {
                msg = conversation.channelInfo.left_cd_time + "s";
                return false;
            }
            return true;
        }

        /// <summary>
        /// The private messages were seen (the private chat panel is open).
        /// </summary>
        public void ClearPrivateRedState()
        {
            _haveNewPrivateMessage = false;
            UpdateMainRedState();
        }

        /// <summary>
        /// The main view's chat button is red after a private message came in, until the private
        /// chat panel shows it.
        /// </summary>
        public void UpdateMainRedState()
        {
            var mainViewRedStateChange = new SimpleEvent(GameMainViewEvent.MAIN_VIEW_RED_DOT_STATE_CHANGE);
            mainViewRedStateChange.data = new object[2] { MainViewRedDotType.ChatlRedDot, _haveNewPrivateMessage };
            EventBus.Instance.Dispatch(mainViewRedStateChange);
        }
    }
}
