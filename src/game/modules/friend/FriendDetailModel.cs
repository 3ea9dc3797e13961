/*
 * Panel model that carries one friend row's data to the detail panel.
 */
namespace game.modules.friend
{
	using jalvonia.game.common.ui.model;

	public class FriendDetailModel : PanelModelBase
	{
		public FriendCellData friendCellData;
	}
}
