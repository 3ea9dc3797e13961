/*
 * Panel model that carries a guild's data, its rank entry and its overall ranking position.
 */
using jalvonia.game.common.ui.model;

namespace game.modules.guild.guildList
{
    public class GuildDetailsModel : PanelModelBase
    {
        public GuildData GuildData { get; set; }
        public MsgPb.RankConsortiaBriefInfo GuildRankData { get; set; }
        public int RankInTotalRanking { get; set; }
    }
}
