/*
 * Daily dice-gain ways, numbered 1 to 5, so the default value 0 matches no member.
 */
using UnityEngine;

namespace game.modules.operateactivity.oabeachfestival.model
{
    /// <summary>
    /// 每日获取骰子子类型（类型）
    /// </summary>
    public enum GetDiceWay
    {
        TotalPay = 1,
        CostDiamond = 2,
        QualityUp = 3,
        LevelUp = 4,
        DrainFatigue = 5,
    }

}
