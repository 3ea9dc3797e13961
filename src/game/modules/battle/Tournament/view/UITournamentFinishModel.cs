/*
 * Holds the winner's and loser's settlement info, which the finish view reads on Open, plus a
 * flag.
 */
using jalvonia.game.common.ui.model;
using MsgPb;

namespace game.modules.battle.tournament.view
{
	public class UITournamentFinishModel : PanelModelBase
	{
		public SettlementInfo WinInfo;
		public SettlementInfo LostInfo;
		public bool IsWin;
	}
}
