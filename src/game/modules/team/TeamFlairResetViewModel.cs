/*
 * Carries the callback the reset view runs after a successful reset.
 */
using System;
using jalvonia.game.common.ui.model;

namespace game.modules.team
{
	public class TeamFlairResetViewModel : PanelModelBase
	{
		public Action CallBack;
	}
}
