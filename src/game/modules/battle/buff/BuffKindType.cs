namespace game.modules.battle.buff
{
    /// <summary>
    /// BuffObj.buff_type (BUFF_HALO, BUFF_TALENT) and buff_subType (BUFF_ABSORB_DAMAGE) values compared as numbers. The sources give no values: numbered in one order (MsgPb.BUFF_TYPE uses the same halo and talent numbers).
    /// </summary>
    public static class BuffKindType
    {
        public const int BUFF_HALO = 1;
        public const int BUFF_TALENT = 2;
        public const int BUFF_ABSORB_DAMAGE = 3;
    }
}
