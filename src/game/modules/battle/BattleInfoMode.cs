namespace game.modules.battle
{
    /// <summary>
    /// Battle info display mode, kept in PlayerPrefs "battle_info_mode". The sources give no values: numbered in one order.
    /// </summary>
    public enum BattleInfoMode
    {
        Clean,
        Dirty,
    }
}
