/*
 * Confirmation popup for buying an extra arena challenge with diamonds. Open takes an
 * ArenaBuyNumData and reads the price from the challenge-times table. Confirm either sends the
 * player to the charge view when the balance is short or sends the buy request. On success it
 * records the cost, dispatches AddFightNum, runs the caller's optional action and closes. The
 * close button, the cancel button and a background click all close the alert.
 */
using jalvonia.game.common.ui;
using game.common.info.data;
using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.publicTools;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using game.common;
using game.modules.phpcount;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.eventBus;
using game.common.ui.events;
using MsgPb;
using jalvonia.game.common.ui.model;

namespace Assets.Scripts.game.modules.Arena.Main{
	public class UIArenaBuyNumView:ViewBase{		

		private Text _dimondNum;
		/// <summary>
		/// Model passed to Open; BuyNum is the number already bought and action is the optional
		/// success callback.
		/// </summary>
		private ArenaBuyNumData _data;

		private GameObject _CloseBtn;
		private GameObject _cancelBtn;
		private GameObject _confirmBtn;
		private GameObject _panelDiamond;
		private Text _iscostText1;
		private Text _iscostText2;
		private GameObject _bgClickObj;

		/// <summary>
		/// Current price, kept so the confirm check and the recorded cost use the same value that
		/// is displayed.
		/// </summary>
		private int _diammonNum;

		public UIArenaBuyNumView(){

		}

		void Awake(){
			//初始化容器
			_dimondNum = PublicTools.FindChild (this.gameObject, "Text_diamond_num").GetComponent<Text> ();

			_CloseBtn = PublicTools.FindChild (this.gameObject, "btn_close");
			UIEventListener.Get (_CloseBtn).onClick = this.OnCloseBtnClick;

			_cancelBtn = PublicTools.FindChild (this.gameObject, "btn_qx");
			UIEventListener.Get (_cancelBtn).onClick = this.OnCloseBtnClick;

			_confirmBtn = PublicTools.FindChild (this.gameObject, "btn_qd");
			UIEventListener.Get (_confirmBtn).onClick = this.OnConfirmBtnClick;

			_panelDiamond = PublicTools.FindChild (this.gameObject, "Panel_diamond");

			_iscostText1 = PublicTools.FindChild (this.gameObject, "Text_caption1").GetComponent<Text>();
			_iscostText1.text = TextCsv.Load ("UI_pvp_buychallenge1");
			_iscostText2 = PublicTools.FindChild (this.gameObject, "Text_caption2").GetComponent<Text>();
			_iscostText2.text = TextCsv.Load ("UI_pvp_buychallenge2");

			_bgClickObj = PublicTools.FindChild (this.gameObject, "Panel_Click");
			UIEventListener.Get (_bgClickObj).onClick = this.OnCloseBtnClick;
		}

		void Start(){
		}

		void Update(){
		}

		public override void Open(PanelModelBase model)
		{
			_data = model as ArenaBuyNumData;
			InitView ();
			base.Open(model);
		}

		public override void Close(){
			base.Close ();
		}

		private void InitView(){		
			//获得当前的价钱
			int FreeTime = StaticData.GetData<CommonObj> (1).pvp_free_challenge;
			// The row key counts past the free challenges: with 5 free and 2 bought, the price
			// comes from row 8.
			_diammonNum = StaticData.GetData<PvpChallengeTimesObj> (FreeTime + 1 + _data.BuyNum).challenge_cost;
			_dimondNum.text = _diammonNum.ToString();
		}


		private void OnCloseBtnClick(GameObject go)
		{
			SoundPlay.Instance.PlayEffectByID (52);
			DOAUIPanelManager.Instance.CloseAlert (ModuleVoAssemble.arenaBuyNum);
		}

		private void OnConfirmBtnClick(GameObject go)
		{
			SoundPlay.Instance.PlayEffectByID (51);
			// No request is sent when the ticket balance is below the shown price.
			if (UserManager.Instance.UserInfo.ticket < _diammonNum) { //钻石不足
				WrapViewManager.Instance.WrapView (EFuncUnlockType.JChargeView, new object[] { true });
				return;
			}
			rq_buy_chg _message = new rq_buy_chg ();
			DOAService.Instance.CallRemote (Command.REQ_AREA_BUYCHG, _message, Command.RET_AREA_BUYCHG, RetFromtData);	
		}

		private void RetFromtData (byte[] msg){
			ret_buy_chg _retMessage = ProtobufHelper.DeSerialize<ret_buy_chg> (msg);
			if (_retMessage.retcode == 0) {
				// The cost is recorded only after the server confirms the purchase.
				PhpCountManager.Instance.DiamondCost (19, _diammonNum);
				EventBus.Instance.Dispatch (ArenaEvent.AddFightNum);
				if (_data.action != null)
				{
					_data.action();
				}
				DOAUIPanelManager.Instance.CloseAlert (ModuleVoAssemble.arenaBuyNum);
			}else if(_retMessage.retcode == 1) {				
				SuperDebug.Log ("钻石不足");
			}else if(_retMessage.retcode == 2) {
				SuperDebug.Log ("次数不够");
			}
		}
	}
}
