namespace game.common
{
    /// <summary>
    /// None is 0, so an unset value carries no meaning.
    /// </summary>
    public enum TournamentGameType
    {
        None = 0, // 无意义
        Rebirth = 1, // 重生
        PowerInherit = 2, // 强者传承
        King = 3,   // 王者试炼
        Gene = 4    // 基因强化
    }
}
