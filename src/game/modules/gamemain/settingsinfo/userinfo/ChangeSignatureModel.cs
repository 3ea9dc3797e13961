/*
 * Panel model holding an optional no-argument callback for a successful signature change.
 */
using jalvonia.game.common.ui.model;

namespace game.modules.gamemain.settingsinfo.userinfo
{
	public class ChangeSignatureModel : PanelModelBase
	{
		public System.Action OnChangeSignatureSuccessCallback = null;
	}
}
