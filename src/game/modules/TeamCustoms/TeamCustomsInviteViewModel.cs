/*
 * Selects the invite channel: 1 for team world, otherwise consortia.
 */
using jalvonia.game.common.ui.model;

namespace game.modules.TeamCustoms
{
	public class TeamCustomsInviteViewModel : PanelModelBase
	{
		public int InviteTarget;
		public TeamCustomsInviteViewModel ()
		{
		}
	}
}
