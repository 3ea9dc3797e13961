/*
 * Unit roles, hero 1 and monster 2, with NONE 0 for events acting on no unit.
 */
namespace game.common
{
    public enum RoleType {
        //比如关卡胜利，领取战报等，NPC角色不会产生作用
        NONE = 0,
        HERO = 1,
        MONSTER = 2
    }
}
