/*
 * Message payload classes that share a ChatContentType tag. ChatNormalMessage sets TEXT_NORMAL and
 * keeps the shown text. ChatIndexMessage sets TEXT_INDEX and keeps a model type, insert texts,
 * player input and extra strings. The binary and show-use classes set no tag, so contentType keeps
 * its default unless a caller assigns it.
 */
using MsgPb;

namespace game.modules.chat
{
    public class ChatMessageBase
    {
        public ChatContentType contentType;
    }

    /// <summary>
    /// normal text message data
    /// </summary>
    public class ChatNormalMessage : ChatMessageBase
    {
        public string showContent;

        public ChatNormalMessage(string showContent)
        {
            this.contentType = ChatContentType.TEXT_NORMAL;
            this.showContent = showContent;
        }
    }

    /// <summary>
    /// index type message data
    /// </summary>
    public class ChatIndexMessage : ChatMessageBase
    {
        /// <summary>
        /// game.modules.chat.ChatModelType
        /// </summary>
        public ChatModelType modelType;

        /// <summary>
        /// insert content
        /// </summary>
        public string[] insertTextDatas;

        /// <summary>
        /// player input content
        /// </summary>
        public string playerInputContent;

        /// <summary>
        /// Extra string data carried with the message; it is null when the constructor gets no
        /// value.
        /// </summary>
        public string[] selfUseDatas;

        /// <summary>
        /// The arrays are stored as given, not copied; arguments left out stay null.
        /// </summary>
        public ChatIndexMessage(ChatModelType modelType, string[] insertTextDatas = null,
                                string playerInputContent = null, string[] selfUseDatas = null)
        {
            this.contentType = ChatContentType.TEXT_INDEX;
            this.modelType = modelType;
            this.insertTextDatas = insertTextDatas;
            this.playerInputContent = playerInputContent;
            this.selfUseDatas = selfUseDatas;
        }
    }

    public class ChatBinaryMessage : ChatMessageBase
    {
        public byte[] data;
    }

    public class ChatShowUseMessage : ChatMessageBase
    {
        public ChatModelObj modelObj;
        public string showContent;
        public ChatMessageBtnType messageBtnType;
        public string[] selfUseDatas;
    }
}
