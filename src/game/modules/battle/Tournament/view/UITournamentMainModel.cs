/*
 * Plain data holder derived from PanelModelBase, with two flags, two level numbers and a list of
 * integer ids.
 */
using System.Collections.Generic;
using jalvonia.game.common.ui.model;

namespace game.modules.battle.tournament.view {
	public class UITournamentMainModel : PanelModelBase {
		public bool IsLift;
		public int OldLevel;
		public int OldSmallLevel;
		public bool HasNew;
		public List<int> Ids;
	}
}
