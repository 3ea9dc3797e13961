/*
 * Carries the server's invite list response into TeamCustomsFriendView.
 */
using jalvonia.game.common.ui.model;
using MsgPb;

namespace game.modules.teamcustoms
{
	public class TeamCustomsFriendViewModel : PanelModelBase
	{
		public retTeamInvList tril;
		public TeamCustomsFriendViewModel ()
		{
		}
	}
}
