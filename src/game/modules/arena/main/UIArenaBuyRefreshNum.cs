/*
 * Confirmation popup for spending diamonds to refresh the arena. Unlike the challenge popup, the
 * model's BuyNum is the price itself and is shown as is. Confirm checks the ticket balance and
 * shows an alert when it is short. Otherwise it records the cost and hands control to the caller's
 * action.
 */
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.common.ui.events;
using jalvonia.game.common.ui.model;
using game.common;
using game.modules.phpcount;
using MsgPb;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.arena.main{
	public class UIArenaBuyRefreshNum : ViewBase {		

		private Text _dimondNum;
		private ArenaBuyNumData _data;

		private GameObject _CloseBtn;
		private GameObject _cancelBtn;
		private GameObject _confirmBtn;
		private GameObject _bgClickObj;

		private int _diammonNum;

		public UIArenaBuyRefreshNum(){

		}

		void Awake(){
			//初始化容器
			this.InitAllChildren ();
			_dimondNum = Assets.Scripts.lib.publicTools.PublicTools.FindChild (this.gameObject, "Text_diamond_num").GetComponent<Text> ();

			_CloseBtn = Assets.Scripts.lib.publicTools.PublicTools.FindChild (this.gameObject, "Btn_close");
			UIEventListener.Get (_CloseBtn).onClick = this.OnCloseBtnClick;

			_cancelBtn = Assets.Scripts.lib.publicTools.PublicTools.FindChild (this.gameObject, "btn_qx");
			UIEventListener.Get (_cancelBtn).onClick = this.OnCloseBtnClick;

			_confirmBtn = Assets.Scripts.lib.publicTools.PublicTools.FindChild (this.gameObject, "btn_qd");
			UIEventListener.Get (_confirmBtn).onClick = this.OnConfirmBtnClick;

			_bgClickObj = Assets.Scripts.lib.publicTools.PublicTools.FindChild (this.gameObject, "Panel_Click");
			UIEventListener.Get (_bgClickObj).onClick = this.OnCloseBtnClick;

			List<PvpRefreshTimesObj> data = StaticData.GetList<PvpRefreshTimesObj> ();

		}



		public override void Open(PanelModelBase model)
		{
			_data = model as ArenaBuyNumData;
			InitView ();
			base.Open(model);
		}		

		private void InitView(){		
			//获得当前的价钱

			_dimondNum.text = _data.BuyNum.ToString();
		}

		private void OnCloseBtnClick(GameObject go)
		{
			SoundPlay.Instance.PlayEffectByID (52);
			DOAUIPanelManager.Instance.CloseAlert (ModuleVoAssemble.arenafreshNum);
		}

		private void OnConfirmBtnClick(GameObject go)
		{
			SoundPlay.Instance.PlayEffectByID (51);
			// Compares against BuyNum itself; nothing is recorded or called when the balance is
			// short.
			if (UserManager.Instance.UserInfo.ticket < _data.BuyNum) { //钻石不足
				AlertPup.Instance ().AlertOfTextID("Tips_clone_19");
				return;
			}
			// This view sends no request itself; any server work happens inside _data.action,
			// which runs after the cost is recorded.
			PhpCountManager.Instance.DiamondCost (20, _data.BuyNum);
			if (_data.action != null)
			{
				_data.action();
				DOAUIPanelManager.Instance.CloseAlert (ModuleVoAssemble.arenafreshNum);
			}

		}

	}
}
