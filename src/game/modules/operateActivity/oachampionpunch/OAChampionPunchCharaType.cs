/*
 * The two enemy members share the value 0, so they compare equal and cannot be told apart at run
 * time.
 */
using game.data;

namespace game.modules.operateactivity.oachampionpunch
{
    /// <summary>
    /// 拳击角色类型
    /// </summary>
    public enum OAChampionPunchCharaType
    {
        ENUM_TYPE_GOLD_ENEMY = 0,
        ENUM_TYPE_DIAMOND_ENEMY = 0,
        ENUM_TYPE_FRIENDLY = 1,
        ENUM_TYPE_PLAYER = 2,
    }
}
