/*
 * Guild halo skills numbered 1 to 4: attack, defence, HP, treasure.
 */
namespace game.modules.guild
{
    /// <summary>
    /// 工会技能类型
    /// </summary>
    public enum EGuildSkillType
    {
        Attack_Halo = 1,
        Deffence_Halo = 2,
        Hp_Halo = 3,
        Treasure_Halo = 4,
    }
}
