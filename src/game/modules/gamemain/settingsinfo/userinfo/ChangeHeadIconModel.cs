/*
 * Panel model whose optional callback WidgetChangeHeadIcon invokes with the newly set icon id.
 */
using jalvonia.game.common.ui.model;

namespace game.modules.gamemain.settingsinfo.userinfo
{
	public class ChangeHeadIconModel : PanelModelBase
	{
		public System.Action<int> OnChangeHeadIconSuccess = null;
	}
}
