/*
 * Panel model holding a ChatExtraInfo for the private chat panel.
 */
using MsgPb;
using jalvonia.game.common.ui.model;
namespace game.modules.chat{
	public class ChatPrivateModel : PanelModelBase {
		public ChatExtraInfo chatExtraInfo;
	}
}
