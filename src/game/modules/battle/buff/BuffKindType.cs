namespace game.modules.battle.buff
{
    /// <summary>
    /// BuffObj.buff_type (BUFF_HALO, BUFF_TALENT) and buff_subType (BUFF_ABSORB_DAMAGE) values compared as numbers: the numbers HeroData and BaseRoleData compare (halo 2, talent 3, absorb-damage subtype 17); MsgPb.BUFF_TYPE uses the same halo and talent numbers.
    /// </summary>
    public static class BuffKindType
    {
        public const int BUFF_HALO = 2;
        public const int BUFF_TALENT = 3;
        public const int BUFF_ABSORB_DAMAGE = 17;
    }
}
