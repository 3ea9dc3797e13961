/*
 * Carries a boss fight's results into the result view: damage, remaining HP percentage, guild coin
 * and award items.
 */
using System.Collections.Generic;
using jalvonia.game.common.ui.model;
using game.common.info.data;
namespace game.modules.guild.guildTreasure
{
    public class TreasureBossWinModel : PanelModelBase
    {
        public int Damage { get; set; }
        public int SurplusHP { get; set; }
        public int GuildCoin { get; set; }
        public List<ItemData> Awards { get; set; }
    }
}
