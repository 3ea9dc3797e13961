/*
 * Loads its UI children in Awake and adds no other behaviour.
 */
using jalvonia.game.common.ui;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.battle.tournament.view {
	public class UITournamentFriendBattleView : ViewBase {
		private void Awake() {
			this.InitAllChildren();
		}
	}
}
