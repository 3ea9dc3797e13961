namespace game.modules.bag
{
    public enum ResouceTypeObserveType
    {
        /// <summary>
        /// These numbers do not line up with CurrencyType; for example, Gold is 1 here but 0 there.
        /// </summary>
        Default = 0,//默认
        Gold = 1,//金币
        Diamond = 2,//钻石
        TowerCoin = 3,//爬塔积分
        BingDiamond = 4,//绑定钻石
        PVPCoin = 5,//PVP积分
        GuildCoin = 6,//公会
        MysteriousShopIntegral = 7,//神秘商店积分
        TeamModifyTp = 8,//布阵修改tp
        BoxDestinyIntegral = 9, //卡盒宿命积分
        ResearchPoints = 10, //科研点
        CommonSkillPoints = 11, //通用技能点
        GuildFeats = 12,//工会功勋
        GenePoints = 13,//基因点
        GuildEXCoin = 14,//工会兑换币
        Phy = 15,//体力
        Exp = 16,//经验
        VIPExp = 17,//VIP经验
        /// <summary>
        /// Value 18 is not used; 19 to 21 line up with the CurrencyType values for the same
        /// resources.
        /// </summary>
        StarStone = 19,// 星石
        StarStoneScrap = 20,// 星石碎片
        TournamentCurrency = 21,//跨服赛积分
    }

}
