namespace game.common
{
    /// <summary>
    /// Chapter difficulty; cast from CustomeLevelObj.level_type. The sources give no values: numbered in one order.
    /// </summary>
    public enum ChapterDiffType
    {
        Null,
        NormalDiff,
        HardDiff,
        NightMareDiff,
    }
}
