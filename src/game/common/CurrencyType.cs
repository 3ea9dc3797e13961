using System.Security.Cryptography;

namespace game.common
{
    /// <summary>
    /// Values 11, 12 and 16 to 18 are skipped, so these enum values can't serve as dense array
    /// indices.
    /// </summary>
    public enum CurrencyType
    {
        CT_GOLD = 0,		// 金币
        CT_TICKET = 1,		// 钻石
        CT_TOWER_COIN = 2,      // 爬塔积分
        CT_BIND_TICKET = 3,     // 绑定钻石
        CT_ARENA_COIN = 4,      // 竞技场积分
        CT_CONSORTIA_COIN = 5,  // 公会积分
        CT_MYSTERY_SHOP_POINT = 6,  // 神秘商店积分
        CT_TALENT_POINT = 7,        // 天赋点数
        CT_FATE_POINT = 8,          // 宿命点数
        CT_MARTIALART_POINT = 9,    // 武功点数
        CT_COMMONT_SKILL_POINT = 10,    // 普通技能点
        CT_GUILD_FEAT_COIN = 13,         // 公会功勋币
        CT_GENE = 14,                 //基因汇总
        CT_GUILD_EXCHAGNE_COIN = 15,    // 公会兑换币
        /// <summary>
        /// The points and the scraps are separate currencies with adjacent values.
        /// </summary>
        CT_STAR_STONE_POINT = 19,         //星石积分，赚取星石所得
        CT_STAR_STONE_POINT_SCRAP = 20,         //星石碎片
        CT_CROSS_SERVER = 21,         //跨服赛积分
    }

}
