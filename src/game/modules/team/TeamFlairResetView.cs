/*
 * Confirmation popup for a talent reset at a price shown as 500. Open fills in the title, the
 * price, the total of TrainManager's three talent state values and TrainManager's gold expend
 * figure. Confirming closes the popup and sends the reset request. The reply's retcode then
 * chooses between running the model callback with a spend report and showing one of three alerts.
 * Close and cancel only dismiss the popup.
 */
using System;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.manager;
using game.common.ui.events;
using game.modules;
using game.modules.phpcount;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.team
{
	public class TeamFlairResetView : ViewBase
	{
		public const int RESET_PRICE = 500;

		[UIChild("Text_title_gjjdz")]
		private Text Text_title_gjjdz;

		[UIChild("Text_chongzhi1")]
		private Text Text_chongzhi1;

		[UIChild("Text_chongzhi1_number")]
		private Text Text_chongzhi1_number;

		[UIChild("Text_qnd")]
		private Text Text_qnd;

		[UIChild("Text_money")]
		private Text Text_money;

		[UIChild("Btn_close")]
		private GameObject Btn_close;

		[UIChild("Btn_qd")]
		private GameObject Btn_qd;

		[UIChild("Btn_qx")]
		private GameObject Btn_qx;

		private TeamFlairResetViewModel resetModel;

		private void Awake()
		{
			this.InitAllChildren();
			UIEventListener.Get(this.Btn_close).onClick = delegate(GameObject param0)
			{
				this.OnCloseClick(param0);
			};
			UIEventListener.Get(this.Btn_qd).onClick = delegate(GameObject param0)
			{
				this.OnConfirmClick(param0);
			};
			UIEventListener.Get(this.Btn_qx).onClick = delegate(GameObject param0)
			{
				this.OnCancelClick(param0);
			};
		}

		private void OnCloseClick(GameObject gameObject)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
			DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.teamFlairResetView);
		}

		/// <summary>
		/// The popup closes before the request is sent, so the reply is handled after it is gone.
		/// The user gets feedback only through sounds, alerts and the model callback.
		/// </summary>
		private void OnConfirmClick(GameObject gameObject)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.teamFlairResetView);
			ReqResetTl reqResetTl = new ReqResetTl();
			DOAService.Instance.CallRemote<ReqResetTl>(Command.REQ_TALRESET, reqResetTl, Command.RET_TALRESET, new Action<byte[]>(this.RetTalReset));
		}

		private void RetTalReset(byte[] obj)
		{
			// The reply is decoded with the same RetTlup message type that the level-up view uses.
			RetTlup retTlup = ProtobufHelper.DeSerialize<RetTlup>(obj);
			switch (retTlup.retcode)
			{
			// On success the owner's callback runs first, then the 500 spend is reported to
			// PhpCountManager.
			case 0:
				SoundPlay.Instance.PlayEffectByID(41);
				this.resetModel.CallBack();
				PhpCountManager.Instance.DiamondCost(3, 500);
				break;
			// Codes 1 to 3 each show their own alert. Any other code gives no feedback.
			case 1:
				SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
				AlertPup.Instance().AlertOfTextID("Tips_clone_19");
				break;
			case 2:
				SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
				AlertPup.Instance().Alert(TextCsv.Load("UI_team_talent_czqn01"));
				break;
			case 3:
				SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
				AlertPup.Instance().AlertOfTextID("UI_hero_smallquality_system");
				break;
			}
		}

		private void OnCancelClick(GameObject gameObject)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
			DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.teamFlairResetView);
		}

		public override void Open(PanelModelBase model)
		{
			base.Open(model);
			// The model must be a TeamFlairResetViewModel, because a successful reply invokes its
			// CallBack.
			this.resetModel = (model as TeamFlairResetViewModel);
			this.Text_title_gjjdz.text = TextCsv.Load("UI_team_talent_reset_title");
			this.Text_chongzhi1.text = TextCsv.Load("UI_team_talent_reset1");
			this.Text_chongzhi1_number.text = 500.ToString();
			// Shows the sum of the three state values held in TlInfo.
			this.Text_qnd.text = (TrainManager.Instance.TlInfo.state1 + TrainManager.Instance.TlInfo.state2 + TrainManager.Instance.TlInfo.state3).ToString();
			this.Text_money.text = TrainManager.Instance.GetExpendGold().ToString();
		}
	}
}
