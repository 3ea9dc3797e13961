/*
 * Maps a message button type to whether the button shows and what a click does. Review and both
 * team buttons always show. The guild system button shows only while the player has no guild, and
 * any other type shows too. Clicks read positional strings from messageBtnData, and the types
 * without a case do nothing.
 */
using game.common;
using game.modules.guild;
using jalvonia.game.modules.battle.pvp;
using game.modules.TeamCustoms;
using MsgPb;
using jalvonia.game.common.manager;

namespace game.modules.chat
{
    public class ChatMessageBtnMethod
    {
        /// <summary>
        /// 消息框按钮是否显示
        /// </summary>
        /// <param name="messageBtnType"></param>
        /// <param name="messageBtnData"></param>
        /// <returns></returns>
        public static bool MessageBtnIsShow(ChatMessageBtnType messageBtnType, params string[] messageBtnData)
        {
            switch (messageBtnType)
            {
                case ChatMessageBtnType.ChatMessageBtnType_Review:
                    return true;
                case ChatMessageBtnType.ChatMessageBtnType_Team_WGT:
                    return true;
                case ChatMessageBtnType.ChatMessageBtnType_Team_Private:
                    return true;
                case ChatMessageBtnType.ChatMessageBtnType_Guild_System:
                {
                    if (GuildManager.Instance.HasGuild)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            return true;
        }

        public static void MessageBtnClicked(ChatMessageBtnType messageBtnType, params string[] messageBtnData)
        {
            switch (messageBtnType)
            {
                case ChatMessageBtnType.ChatMessageBtnType_Review:
                    // Needs at least three entries; fewer throw IndexOutOfRangeException before
                    // the replay starts.
                    PvpManager.Instance.PlayFriendFightReview(messageBtnData[0], messageBtnData[1], messageBtnData[2]);
                    break;
                case ChatMessageBtnType.ChatMessageBtnType_Team_WGT:
                    // The first entry must be an integer string for AcceptAddInvite; text that is
                    // not a number makes int.Parse throw FormatException.
                    TeamCustomsManager.Instance.AcceptAddInvite(int.Parse(messageBtnData[0]));
                    break;
                case ChatMessageBtnType.ChatMessageBtnType_Team_Private:
                    TeamCustomsManager.Instance.AcceptAddInvite(int.Parse(messageBtnData[0]));
                    break;
                case ChatMessageBtnType.ChatMessageBtnType_Guild_System:
                    // The first entry is parsed as an unsigned 64-bit guild ID, and the join
                    // request is sent with a null callback.
                    GuildManager.Instance.ReqJoinGuildCallback(ulong.Parse(messageBtnData[0]), null);
                    break;
            }
        }
    }
}
