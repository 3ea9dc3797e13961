/*
 * Carries the two player ids a friend sparring view loads details for.
 */
using jalvonia.game.common.ui.model;

namespace game.modules.friend
{
    public class FriendFightModel : PanelModelBase
    {
        public ulong myUserId; //玩家自己的Id
        public ulong friendUserId; //被切磋好友的UserId
        public bool _isFirstSee = true;
    }
}
