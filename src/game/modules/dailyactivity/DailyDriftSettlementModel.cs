/*
 * Carries the player's drift points and the reward tiers to the settlement view, which compares
 * them tier by tier.
 */
using System.Collections.Generic;
using jalvonia.game.common.ui.model;
using game.CsvObj;

namespace game.modules.DailyActivity
{
    /// <summary>
    /// 漂流活动结算界面
    /// </summary>
    public class DailyDriftSettlementModel : PanelModelBase
    {
        public int Integral { get; set; }

        public List<DailyDriftAwardObj> DriftAwardDatas = new List<DailyDriftAwardObj>();

    }
}
