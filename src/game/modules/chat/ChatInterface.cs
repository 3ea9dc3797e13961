/*
 * Static entry points for chat: opening the chat, private-chat and player-detail panels, and
 * sending normal or index messages. Outgoing messages are packed into a list of strings by
 * ChatMessageDataOperater.PackMessage and passed to ChatDataManager.ReqChatMethod. Private actions
 * first resolve a ChatExtraInfo for the other player in GetPrivateExtraInfo. It reuses the info
 * from an existing private conversation, or else requests player detail and copies fields from
 * NowPlayerDetailInfo. The detail panel is tracked in the static isOpen and playerIdOld fields.
 */
using System;
using DG.Tweening;
using jalvonia.game.common.ui;
using game.common;
using game.common.manager;
using game.modules.friend;
using game.modules.guild;
using game.modules.TeamCustoms;
using MsgPb;
using jalvonia.game.modules.battle.pvp;
using jalvonia.game.common.manager;

namespace game.modules.chat
{
    public class ChatInterface
    {
        /// <summary>
        /// Set true once the detail panel has been opened here. While it is true,
        /// OpenChatDetailView only replaces the panel when a different player is asked for.
        /// </summary>
        public static bool isOpen = false;
        /// <summary>
        /// ID of the player whose detail panel was opened last; it is compared against the next
        /// request.
        /// </summary>
        private static ulong playerIdOld = 0;

        /// <summary>
        /// open chat view
        /// </summary>
        public static void OpenChatView(ChatChannelType chatChannelType = ChatChannelType.CHAT_CHANNEL_WORLD)
        {
            var model = new ChatModel();
            model.defaultChatChannelType = chatChannelType;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.chatView, model);
        }

        /// <summary>
        /// open chat private view
        /// </summary>
        /// <param name="otherId"> private message other id </param>
        public static void OpenChatPrivateView(ulong otherId)
        {
            // A blacklisted player gets an alert and no panel, and no detail request is made.
            if (FriendTools.IsBlackList(otherId))
            {
                AlertPup.Instance().AlertOfTextID("Tips_friend_allreadblacklist");
                return;
            }

            var otherIdTemp = otherId;

            // The callback is built once and kept in a static field. It captures nothing but its
            // argument, so every later call reuses it.
            if (openChatPrivateViewCallback == null)
            {
                openChatPrivateViewCallback = extraInfo =>
                {
                    var model = new ChatPrivateModel();
                    model.chatExtraInfo = extraInfo;
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.chatPrivateView, model);
                };
            }
            GetPrivateExtraInfo(otherIdTemp, openChatPrivateViewCallback);
        }

        /// <summary>
        /// open chat detail view
        /// </summary>
        /// <param name="playerId"></param>
        public static void OpenChatDetailView(ulong playerId)
        {
            // First open: request the detail and, when it arrives, open the panel and record the
            // player. The same player again does nothing; a different player plays the close
            // sound, closes the current panel and reopens it after a new request, and isOpen stays
            // true.
            if (!isOpen)
            {
                ChatDataManager.Instance.ReqPlayerDetailMethod(playerId, () =>
                {
                    var model = new ChatPlayerDetailModel();
                    model.playerId = playerId;
                    playerIdOld = playerId;
                    isOpen = true;
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.chatPlayerDetailView, model);
                });
            }
            else
            {
                if (playerIdOld != playerId)
                {
                    SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                    DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.chatPlayerDetailView);
                    ChatDataManager.Instance.ReqPlayerDetailMethod(playerId, () =>
                    {
                        var model = new ChatPlayerDetailModel();
                        model.playerId = playerId;
                        playerIdOld = playerId;
                        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.chatPlayerDetailView, model);
                    });
                }
            }
        }

        /// <summary>
        /// send normal message
        /// </summary>
        /// <param name="content"> message content </param>
        /// <param name="channelType"> game.common.ChatChannelType </param>
        /// <param name="privateOtherId"> when channelType is ChatChannelType.CHAT_CHANNEL_PRIVATE, privateOtherId not is 0,otherwise is 0 </param>
        /// <param name="succeedCallback"> call back when send message succeed </param>
        public static void SendNormalMessage(string content, ChatChannelType channelType, ulong privateOtherId = 0,
                                             Action succeedCallback = null)
        {
            var normalMessage = new ChatNormalMessage(content);
            var chatData = ChatMessageDataOperater.PackMessage(normalMessage);
            SendMessage(chatData, channelType, privateOtherId, succeedCallback);
        }

        /// <summary>
        /// send index message
        /// </summary>
        /// <param name="indexMessage"> game.modules.chat.ChatIndexMessage </param>
        /// <param name="channelType"> game.common.ChatChannelType </param>
        /// <param name="privateOtherId"> when channelType is ChatChannelType.CHAT_CHANNEL_PRIVATE, privateOtherId not is 0,otherwise is 0 </param>
        /// <param name="succeedCallback"> call back when send message succeed </param>
        public static void SendIndexMessage(ChatIndexMessage indexMessage, ChatChannelType channelType,
                                            ulong privateOtherId = 0, Action succeedCallback = null)
        {
            var chatData = ChatMessageDataOperater.PackMessage(indexMessage);
            SendMessage(chatData, channelType, privateOtherId, succeedCallback);
        }

        /// <summary>
        /// send message
        /// </summary>
        /// <param name="chatData"> ChatMessageDataOperater.PackMessage </param>
        /// <param name="channelType"> game.common.ChatChannelType </param>
        /// <param name="privateOtherId"> when channelType is ChatChannelType.CHAT_CHANNEL_PRIVATE, privateOtherId not is 0,otherwise is 0 </param>
        /// <param name="succeedCallback"> call back when send message succeed </param>
        private static void SendMessage(System.Collections.Generic.List<string> chatData, ChatChannelType channelType,
                                        ulong privateOtherId = 0, Action succeedCallback = null)
        {
            // Non-private channels send at once with null extra info. The private channel sends
            // only after GetPrivateExtraInfo calls back, which may wait on a detail request.
            if (channelType != ChatChannelType.CHAT_CHANNEL_PRIVATE)
            {
                ChatDataManager.Instance.ReqChatMethod(chatData, channelType, null, succeedCallback);
            }
            else
            {
                GetPrivateExtraInfo(privateOtherId, extraInfo =>
                {
                    ChatDataManager.Instance.ReqChatMethod(chatData, channelType, extraInfo, succeedCallback);
                });
            }
        }

        /// <summary>
        /// Cached by OpenChatPrivateView; it opens the private view with the resolved extra info.
        /// </summary>
        private static Action<ChatExtraInfo> openChatPrivateViewCallback;

        private static void GetPrivateExtraInfo(ulong otherId, Action<ChatExtraInfo> callback)
        {
            // An existing private conversation supplies the stored extra info at once, with no
            // request.
            var conversationData = ChatDataManager.Instance.GetConversationDataNew(ChatChannelType.CHAT_CHANNEL_PRIVATE,
                                                                                   otherId);
            if (conversationData != null)
            {
                callback(conversationData.channelInfo.private_extra_param);
            }
            else
            {
                // The callback reads NowPlayerDetailInfo, so it relies on that holding the player
                // just requested; five fields are copied into a new ChatExtraInfo.
                ChatDataManager.Instance.ReqPlayerDetailMethod(otherId, () =>
                {
                    var extraInfo = new ChatExtraInfo();
                    extraInfo.role_id = ChatDataManager.Instance.NowPlayerDetailInfo.role_id;
                    extraInfo.role_name = ChatDataManager.Instance.NowPlayerDetailInfo.role_name;
                    extraInfo.icon = ChatDataManager.Instance.NowPlayerDetailInfo.icon;
                    extraInfo.vip = ChatDataManager.Instance.NowPlayerDetailInfo.vip;
                    extraInfo.title_id = ChatDataManager.Instance.NowPlayerDetailInfo.title_id;
                    callback(extraInfo);
                });
            }
        }
    }
}
