/*
 * Button kind shown on a chat message; None is zero and the default, and the others are numbered 1
 * to 4.
 */
namespace game.modules.chat
{
    public enum ChatMessageBtnType
    {
        ChatMessageBtnType_None = 0,
        ChatMessageBtnType_Review = 1,
        ChatMessageBtnType_Team_Private = 2, //公会私聊
        ChatMessageBtnType_Team_WGT = 3, //公会WGT
        ChatMessageBtnType_Guild_System = 4, //公会SYSTE
    }
}
