namespace game.modules.ranking
{
    /// <summary>
    /// Power rank kinds sent as ReqRankList.rank_type. The sources give no values: numbered from 1 in one order.
    /// </summary>
    public enum ENUM_RANK_TYPE
    {
        ENUM_RANK_TYPE_TOTAL_POWER = 1,
        ENUM_RANK_TYPE_FORMAT_POWER,
        ENUM_RANK_TYPE_HERO_POWER,
    }
}
