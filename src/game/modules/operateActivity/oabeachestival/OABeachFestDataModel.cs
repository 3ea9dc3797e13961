using game.data;
using game.modules.task;
using MsgPb;
using System.Xml.Serialization;

namespace game.modules.operateactivity.oabeachestival
{
    /// <summary>
    /// 每日奖励类型
    /// </summary>
    public enum EAwardDiceType
    {
        /// <summary>
        /// ComsumeGold is pinned to 0 and the rest follow implicitly (1 to 5), so an insertion
        /// shifts every later value.
        /// </summary>
        ComsumeGold = 0,//消耗银币（奖励骰子）
        CommonMiss,//扫荡普通副本（奖励骰子）
        EliteMiss,//扫荡精英副本（奖励骰子）
        BuyPhy,//购买体力（奖励骰子）
        ConsumeTicket,//消耗扫荡令（奖励骰子）
        TotalRecharge,//消费的钻石（奖励骰子）
    }

    /// <summary>
    /// 格子事件类型
    /// </summary>
    public enum EGridEventType
    {
        /// <summary>
        /// Board tile events, numbered from 1 so that 0 means no event; the numbers come from data
        /// and must stay fixed.
        /// </summary>
        Start = 1,//开始
        SmallCoin = 2,//少量金币
        BigCoin = 3,//很多金币
        SmallDiamond = 4,//少量钻石
        DeductCoin = 5,//扣金币
        Dice = 6,//骰子
        Battle = 7,//战
        SmallGame = 8,//小游戏
        Teleport = 9,//传送门
        // Kinds the sources name without a value; they follow the others.
        AnswerCorrectly = 10,
        BigDiamond = 11,
    }
}
