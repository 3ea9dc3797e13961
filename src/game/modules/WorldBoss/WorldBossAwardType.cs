/*
 * Values are implicit from zero, so inserting a member shifts every later value.
 */
namespace game.modules.WorldBoss
{
    //奖励类型
    public enum WorldBossAwardType
    {
        PersonalDamageAward,//| 0 |   伤害奖励
        PersonalRankAward,//| 1 |   个人排名奖励
        GuildRankAward,//| 2 |   家族排名奖励 


    }
}
