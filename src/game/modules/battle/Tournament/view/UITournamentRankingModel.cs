/*
 * Panel model for the ranking view, holding the starting tab, rank positions and the ranking
 * reply.
 */
using jalvonia.game.common.ui.model;
using MsgPb;

namespace game.modules.battle.tournament.view
{
    public class UITournamentRankingModel : PanelModelBase
    {
        /// <summary>
        /// Tab that UITournamentRankingView.Open selects first.
        /// </summary>
        public AwardTab TabType = AwardTab.Personal;
        public int ownerRanking;
        public int guildRanking;
        public RetRoomScoreRank rsr;
    }
}
