/*
 * Relation kinds for adding another player: friend (1) or blacklist (2).
 */
namespace game.common
{
    public enum FriendAddRelationType
    {

        AddFriend = 1,//加好友

        GoBlacklist = 2,  //黑名单
    }

}
