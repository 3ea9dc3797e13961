/*
 * Holds chat-wide constants: page sizes and count limits, a broadcast priority, event names that
 * views use to notify each other, and language-pack keys for tip texts. As const values they are
 * compiled into every place that uses them.
 */
namespace game.modules.chat
{
    public class ChatConst
    {
        /// <summary>
        /// These values are counts of messages, conversations or characters, named by their use.
        /// </summary>
        public const int chatInfoCountPerPage = 25;
        public const int privateConversationLimit = 6;
        public const int chatInfoLimit = 50;
        public const int SystemTriInfoLimit = 200;
        public const int GMInfoLimit = 100;
        public const int mainFloatChatInfoLimit = 50;
        public const int showMessageCountPerPage = 10;
        public const int inputMessageCharLimit = 60;

        #region 广播优先级

        public const int SystemBroadcastPriority = 0; // 系统预警播报优先级

        #endregion

        #region 界面刷新通知message

        /// <summary>
        /// Each event string equals its constant's name except INFORM_PRIVATE_CONVERSATION_REMOVED,
        /// whose value is "INFORM_REMOVE_PRIVATE_CONVERSATION". A listener registered with a
        /// literal string must use that value.
        /// </summary>
        public const string INFORM_REFRESH_PRIVATE_VIEW = "INFORM_REFRESH_PRIVATE_VIEW";
        public const string INFORM_HAVE_NEW_MESSAGE = "INFORM_HAVE_NEW_MESSAGE";
        public const string INFORM_PRIVATE_CONVERSATION_CLICKED = "INFORM_PRIVATE_CONVERSATION_CLICKED";
        public const string INFORM_PRIVATE_CONVERSATION_REMOVED = "INFORM_REMOVE_PRIVATE_CONVERSATION";

        public const string SET_CHAT_CHANNEL_TAB_BUTTON_RED_DOT_STATE = "SET_CHAT_CHANNEL_TAB_BUTTON_RED_DOT_STATE";
        public const string SET_CHAT_PRIVATE_LIST_ITEM_RED_DOT_STATE = "SET_CHAT_PRIVATE_LIST_ITEM_RED_DOT_STATE";
        public const string SET_CHAT_PRIVATE_VIEW_TAB_RED_DOT_STATE = "SET_CHAT_PRIVATE_VIEW_TAB_RED_DOT_STATE";
        public const string HAVE_NEW_BROADCAST_MESSAGE = "HAVE_NEW_BROADCAST_MESSAGE";
        public const string GM_BROADCAST_MESSAGE_BE_DELETE = "GM_BROADCAST_MESSAGE_BE_DELETE";
        public const string RET_VALID_CHAT_LOG = "RET_VALID_CHAT_LOG";
        public const string RESET_MAIN_FLOAT_CHAT_LIST = "RESET_MAIN_FLOAT_CHAT_LIST";

        #endregion

        #region 聊天提示静态文本语言包

        /// <summary>
        /// These are keys looked up in a language pack, not the text shown to the player.
        /// </summary>
        public const string SystemChannelTips = "Tips_chat_16";
        public const string PrivateChannelTips = "Tips_chat_15";
        public const string TeamChannelTips = "Tips_chat_14";
        public const string GuildChannelTips = "Tips_chat_13";
        public const string TeamWorldChannelTips = "Tips_chat_20";
        public const string ChatSpeakLevelLimitTips = "Tips_chat_8";
        public const string BroadcastChannelTips = "Tips_chat_19";
        public const string RepeatContent = "Tips_chat_3";

        #endregion
    }
}
