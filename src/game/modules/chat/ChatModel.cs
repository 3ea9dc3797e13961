/*
 * Panel model carrying one chat channel type for the chat panel.
 */
using jalvonia.game.common.ui.model;
using game.common;
namespace game.modules.chat{
	public class ChatModel : PanelModelBase {
		public ChatChannelType defaultChatChannelType;
	}
}
