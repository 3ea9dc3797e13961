/*
 * Shows a list of ids from the tournament model in an alert that its close button dismisses;
 * opening the alert clears the model's HasNew flag.
 */
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common.ui.events;
using jalvonia.game.common.ui.model;
using UnityEngine;



namespace game.modules.battle.tournament.view
{
	public class UITournamentNewHeroView : ViewBase
	{
		[UIChild("Btn_close")]
		private GameObject Btn_close;

		[UIChild("Panel_list")]
		private SuperList Panel_list;

		public UITournamentNewHeroView()
		{

		}

		private void Awake()
		{
			this.InitAllChildren ();
			UIEventListener.Get(Btn_close).onClick = CloseHandler;
		}

		private void CloseHandler(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
			DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.UITournamentNewHero);
		}
			
		public override void Open(PanelModelBase model)
		{
			base.Open(model);
			// Expects a UITournamentMainModel; HasNew is cleared before the list is filled with
			// its Ids.
			UITournamentMainModel _Model = model as UITournamentMainModel;
			_Model.HasNew = false;
			Panel_list.SetData(_Model.Ids);
		}

	}
}
