namespace Assets.Scripts.lib.publicTools
{
    /// <summary>
    /// Kinds of diamond spending reported through PhpCountManager.DiamondCost, which takes them as
    /// plain ints.
    /// </summary>
    public static class DiamondSumType
    {
        public const int Shop_BuyBasic = 1;
        public const int Shop_BuyHigh = 2;
        public const int Shop_GroceryRefreash = 3;
        public const int Shop_ArenaRefreash = 4;
        public const int Shop_ClimbTowerRefreash = 5;
        public const int Shop_ClubRefreash = 6;
        public const int Shop_MysteriousRefreash = 7;
        public const int Shop_ClubWorRefresh = 8;
    }
}
