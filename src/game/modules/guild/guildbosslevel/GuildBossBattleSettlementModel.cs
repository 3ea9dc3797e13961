/*
 * Panel model carrying boss battle results to the settlement view: reward items, damage figures
 * and a close callback.
 */
namespace game.modules.guild.guildbosslevel
{
    using jalvonia.game.common.ui.model;
    using game.common.info.data;
    using System;
    using System.Collections.Generic;

    public class GuildBossBattleSettlementModel : PanelModelBase
    {
        public List<ItemData> Awards = new List<ItemData>();

        public int Damage { get; set; }

        public long TotalHP { get; set; }

        public double DamagePercent { get; set; }

        public GuildBossLevelData Data { get; set; }

        /// <summary>
        /// Optional; the close button invokes it with false.
        /// </summary>
        public Action<bool> ClickClose { get; set; }
    }
}
