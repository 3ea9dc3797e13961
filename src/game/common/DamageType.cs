namespace game.common
{
    /// <summary>
    /// Values start at 1; the same kinds appear in PvpDamageType with different numbers, so the two
    /// can't be cast into each other.
    /// </summary>
    public enum DamageType
    {
        Normal = 1, //普通
        Hold = 2,   //格挡
        ReDamage = 3,   //反弹
        OutBlood = 4,   //出血
        BackBlood = 5,   //回血
        Skill = 6,   // damage of a skill hit (HitCommand); the sources give no value
    }
}
