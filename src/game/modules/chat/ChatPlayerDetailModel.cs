/*
 * Panel model carrying the ID of the player whose details are shown.
 */
using jalvonia.game.common.ui.model;
namespace game.modules.chat{
	public class ChatPlayerDetailModel : PanelModelBase {
		public ulong playerId = 0;
	}
}
