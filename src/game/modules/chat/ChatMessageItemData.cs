using MsgPb;

namespace game.modules.chat
{
    /// <summary>
    /// One entry of a ChatMessageList: the message and the kind of item that shows it.
    /// </summary>
    public class ChatMessageItemData
    {
        public ChatInfo chatInfo;
        public ChatMessagePrefabType prefabType;
    }
}
