/*
 * Subclasses PanelModelBase with only a parameterless constructor that calls the base one.
 */
namespace game.modules.gamemain
{
	using UnityEngine;
	using jalvonia.game.common.ui.model;
	using jalvonia.game.common.manager;

	public class MainGamePanelModel : PanelModelBase {
	
		public MainGamePanelModel() : base()
		{
		}
	}
}
